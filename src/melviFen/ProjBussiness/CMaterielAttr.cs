/*
 * Holds one attribute value of a material, together with the attribute's name, display name and
 * group, and ties it back to the material and its material group by numeric ids. A string row id
 * labels the record, and the properties store and return values unchanged.
 */
using System;

namespace melviFen.ProjBussiness
{
    public class CMaterielAttr
    {
        private string m_rowId;

        public string RowId
        {
            get { return m_rowId; }
            set { m_rowId = value; }
        }
        /// <summary>
        /// Defaults to Int64.MaxValue, while MaterielGroupId below defaults to Int64.MinValue,
        /// which is the same value as CMaterielGroup.G_RootID.
        /// </summary>
        private long m_materielId = Int64.MaxValue;

        public long MaterielId
        {
            get { return m_materielId; }
            set { m_materielId = value; }
        }

        private long m_materielGroupId = Int64.MinValue;

        public long MaterielGroupId
        {
            get { return m_materielGroupId; }
            set { m_materielGroupId = value; }
        }

        private string m_attrName;

        public string AttrName
        {
            get { return m_attrName; }
            set { m_attrName = value; }
        }

        private long m_attrGroupId = Int64.MaxValue;

        public long AttrGroupId
        {
            get { return m_attrGroupId; }
            set { m_attrGroupId = value; }
        }
        private string m_attrDisplayName;

        public string AttrDisplayName
        {
            get { return m_attrDisplayName; }
            set { m_attrDisplayName = value; }
        }
        private string m_attrGroupName;

        public string AttrGroupName
        {
            get { return m_attrGroupName; }
            set { m_attrGroupName = value; }
        }
        /// <summary>
        /// Kept as a string whatever the attribute's kind, and no parsing or conversion happens
        /// here.
        /// </summary>
        private string m_attrValue;

        public string AttrValue
        {
            get { return m_attrValue; }
            set { m_attrValue = value; }
        }
        /// <summary>
        /// Defaults to DateTime.MaxValue until assigned, so an unset value is later than any real
        /// date.
        /// </summary>
        private DateTime m_lastUpdatedTime = DateTime.MaxValue;

        public DateTime LastUpdatedTime
        {
            get { return m_lastUpdatedTime; }
            set { m_lastUpdatedTime = value; }
        }
    }
}
