/*
 * Carries one material record with its identity, descriptive text, group and category links,
 * units, item type and three timestamps, all stored and returned unchanged by pass-through
 * properties with no validation. Several fields start at extreme values instead of zero or null,
 * and any check for an unassigned field has to compare against those exact values.
 */
using System;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 物料
    /// </summary>
    public class CMateriel
    {
        private Int64 m_id;

        public Int64 Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private string m_name;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private string m_description;

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        /// <summary>
        /// Defaults to Int64.MinValue, which equals CMaterielGroup.G_RootID, the constant marked as
        /// the root of the product-series tree, so an unassigned group id reads the same as the
        /// root id.
        /// </summary>
        private Int64 m_materielGroupId = Int64.MinValue;

        public Int64 MaterielGroupId
        {
            get { return m_materielGroupId; }
            set { m_materielGroupId = value; }
        }

        private string m_materielGroupName;

        public string MaterielGroupName
        {
            get { return m_materielGroupName; }
            set { m_materielGroupName = value; }
        }

        private string m_primaryUnit;

        public string PrimaryUnit
        {
            get { return m_primaryUnit; }
            set { m_primaryUnit = value; }
        }
        private string m_itemType;

        public string ItemType
        {
            get { return m_itemType; }
            set { m_itemType = value; }
        }


        /// <summary>
        /// Defaults to DateTime.MaxValue, as do LastUpdatedTime and EndTime, so an unset time sorts
        /// after every real date and passes any "later than" comparison.
        /// </summary>
        private DateTime m_activeTime = DateTime.MaxValue;

        public DateTime ActiveTime
        {
            get { return m_activeTime; }
            set { m_activeTime = value; }
        }

        private DateTime m_lastUpdatedTime = DateTime.MaxValue;

        public DateTime LastUpdatedTime
        {
            get { return m_lastUpdatedTime; }
            set { m_lastUpdatedTime = value; }
        }
        private DateTime m_endTime = DateTime.MaxValue;

        public DateTime EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        private string m_primaryUomCode;

        public string PrimaryUomCode
        {
            get { return m_primaryUomCode; }
            set { m_primaryUomCode = value; }
        }

        /// <summary>
        /// Unlike MaterielGroupId, this id defaults to Int64.MaxValue, so the two ids hold opposite
        /// extremes while unassigned.
        /// </summary>
        private Int64 m_categoryId = Int64.MaxValue;

        public Int64 CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        private string m_catalogCategory;

        public string CatalogCategory
        {
            get { return m_catalogCategory; }
            set { m_catalogCategory = value; }
        }
    }
}
