/*
 * Models one node of the material-group tree: an id, a name, a parent id, validity and update
 * timestamps, an enabled flag and a list of child groups. The tree is expressed both by ParentId
 * and by Children, and nothing in this class keeps the two consistent with each other.
 */
using System;
using System.Collections.Generic;

namespace melviFen.ProjBussiness
{
    public class CMaterielGroup
    {
        //定义产品系列中的树中的根节点
        public const Int64 G_RootID = Int64.MinValue;

        private long m_id;

        public long Id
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
        /// <summary>
        /// Defaults to G_RootID (Int64.MinValue), so a group whose parent is never assigned has
        /// ParentId equal to the root id.
        /// </summary>
        private long m_parentId = Int64.MinValue;

        public long ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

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
        private bool m_enabledFlag = true;

        public bool EnabledFlag
        {
            get { return m_enabledFlag; }
            set { m_enabledFlag = value; }
        }
        /// <summary>
        /// Defaults to DateTime.MinValue, the opposite extreme from the other timestamps here, so
        /// an unassigned value is earlier than any real date.
        /// </summary>
        private DateTime m_lastLoadedTime = DateTime.MinValue;

        public DateTime LastLoadedTime
        {
            get { return m_lastLoadedTime; }
            set { m_lastLoadedTime = value; }
        }

        /// <summary>
        /// Starts null, not empty, so iterating Children before it is assigned throws a
        /// NullReferenceException.
        /// </summary>
        private List<CMaterielGroup> m_children;

        public List<CMaterielGroup> Children
        {
            get { return m_children; }
            set { m_children = value; }
        }
    }
}
