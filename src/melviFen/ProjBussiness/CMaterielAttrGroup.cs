/*
 * Holds the data for one link between a material group and an attribute group: association id, the
 * two group ids, the attribute group's display name, type, name and classification meaning, its
 * last-update time and an enabled flag. It has only plain get/set properties with no checks.
 * Several fields start at sentinel values instead of zero, so code reading an instance can tell a
 * value that was never assigned.
 */
using System;

namespace melviFen.ProjBussiness
{
    public class CMaterielAttrGroup
    {
        #region 私有成员
        /// <summary>
        /// Defaults to 0; the string fields below default to null.
        /// </summary>
        private long m_associationId;
        private string m_attrGroupDisplayName;
        private string m_attrGroupType;
        private string m_attrGroupName;
        private string m_classficationMeaning;
        /// <summary>
        /// Starts at Int64.MinValue, and the attribute group id below starts at Int64.MaxValue.
        /// These are their values until a caller assigns real ids.
        /// </summary>
        private Int64 m_materielGroupId = Int64.MinValue;
        private Int64 m_attrGroupId = Int64.MaxValue;
        /// <summary>
        /// DateTime.MaxValue stands for "no time set" until a real update time is assigned.
        /// </summary>
        private DateTime m_lastUpdatedTime = DateTime.MaxValue;
        /// <summary>
        /// A new instance counts as enabled unless a caller sets false.
        /// </summary>
        private bool m_enabledFlag = true;
        #endregion

        #region 属性
        public long AssociationId
        {
            set
            {
                m_associationId = value;
            }
            get
            {
                return m_associationId;
            }
        }

        public Int64 MaterielGroupId
        {
            set
            {
                this.m_materielGroupId = value;
            }
            get
            {
                return this.m_materielGroupId;
            }
        }

        public Int64 AttrGroupId
        {
            set
            {
                this.m_attrGroupId = value;
            }
            get
            {
                return this.m_attrGroupId;
            }
        }

        public string AttrGroupDisplayName
        {
            set
            {
                this.m_attrGroupDisplayName = value;
            }
            get
            {
                return this.m_attrGroupDisplayName;
            }
        }

        public DateTime LastUpdatedTime
        {
            set
            {
                this.m_lastUpdatedTime = value;
            }
            get
            {
                return this.m_lastUpdatedTime;
            }
        }

        public bool EnabledFlag
        {
            set
            {
                this.m_enabledFlag = value;
            }
            get
            {
                return this.m_enabledFlag;
            }
        }
        #endregion

        public string AttrGroupType
        {
            set
            {
                m_attrGroupType = value;
            }
            get
            {
                return m_attrGroupType;
            }
        }

        public string AttrGroupName
        {
            set
            {
                m_attrGroupName = value;
            }
            get
            {
                return m_attrGroupName;
            }
        }
        public string ClassficationMeaning
        {
            set
            {
                m_classficationMeaning = value;
            }
            get
            {
                return m_classficationMeaning;
            }
        }
    }
}
