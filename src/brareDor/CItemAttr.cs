/*
 * Holds one item attribute record: its group and attribute ids, its value, internal and
 * user-facing names, and audit data for creation and last update. Ids start at Int64.MaxValue,
 * strings start empty, the last-update time starts at DateTime.MaxValue, and the creation time is
 * taken when the object is built. Each exposed value is a plain get/set pair with no checks, so
 * any value, including null strings, is accepted.
 */
using System;

namespace brareDor
{
    class CItemAttr
    {
        /// <summary>
        /// Ids default to Int64.MaxValue rather than 0, so code that tests for 0 will not treat a
        /// fresh instance as having no id.
        /// </summary>
        private Int64 m_attrGroupId = Int64.MaxValue;
        private Int64 m_attrId=Int64.MaxValue;
        private String m_attrValue = string.Empty;
        private String m_attrName = string.Empty;
        private String m_userAttrName = string.Empty;
        private String m_userGroupName = string.Empty;

        // 最后更新时间
        private DateTime m_lastUpdatedTime = DateTime.MaxValue;

        /// <summary>
        /// Unlike the ids, the user fields are plain longs and start at 0.
        /// </summary>
        private long m_lastUpdatedBy;

        // 创建时间
        private DateTime m_createdTime = DateTime.Now;

        private long m_createdBy;

        private long m_lastUpdatedLogin;

        /// <summary>
        /// Having no access modifier, this field is private like the others; AttrActionId is its
        /// only accessor.
        /// </summary>
        Int64 m_attrActionId = Int64.MaxValue;

        private String m_attrCategory;

        public Int64 AttrGroupId
        {
            get { return m_attrGroupId; }
            set { m_attrGroupId = value; }
        }

        public Int64 AttrId
        {
            get { return m_attrId; }
            set { m_attrId = value; }
        }

        public String AttrValue
        {
            get { return m_attrValue; }
            set { m_attrValue = value; }
        }

        public String AttrName
        {
            get { return m_attrName; }
            set { m_attrName = value; }
        }

        public String UserAttrName
        {
            get { return m_userAttrName; }
            set { m_userAttrName = value; }
        }

        public String UserGroupName
        {
            get { return m_userGroupName; }
            set { m_userGroupName = value; }
        }

        /// <summary>
        /// Reads DateTime.MaxValue until a caller assigns a real time.
        /// </summary>
        public DateTime LastUpdatedTime
        {
            get { return m_lastUpdatedTime; }
            set { m_lastUpdatedTime = value; }
        }

        public long LastUpdatedBy
        {
            get
            {
                return m_lastUpdatedBy;
            }
            set
            {
                m_lastUpdatedBy = value;
            }
        }

        /// <summary>
        /// Unless overwritten, returns the local DateTime.Now value captured when this instance was
        /// constructed, not when it was saved.
        /// </summary>
        public DateTime CreatedTime
        {
            get
            {
                return m_createdTime;
            }
            set
            {
                m_createdTime = value;
            }
        }

        public long CreatedBy
        {
            get
            {
                return m_createdBy;
            }
            set
            {
                m_createdBy = value;
            }
        }

        public Int64 AttrActionId
        {
            get { return m_attrActionId; }
            set { m_attrActionId = value; }
        }
    }
}
