/*
 * Holds one parent project and its child projects as plain properties with no logic. Id and
 * CustomerId start at long.MaxValue, while both names start as null.
 */
using System.Collections.Generic;

namespace melviFen.ProjBussiness
{
    public class CParentProject
    {
        #region 成员变量
        private long m_Id = long.MaxValue;

        private string m_name;

        private string m_projectSetName;

        private long m_customerId = long.MaxValue;

        private List<CProject> m_children;
        #endregion

        #region public 属性
        public long Id
        {
            set { m_Id = value; }
            get { return m_Id; }
        }

        public string Name
        {
            set { m_name = value; }
            get { return m_name; }
        }

        public string ProjectSetName
        {
            set { m_projectSetName = value; }
            get { return m_projectSetName; }
        }

        public long CustomerId
        {
            set { m_customerId = value; }
            get { return m_customerId; }
        }

        /// <summary>
        /// Children is null until a list is assigned, not an empty list.
        /// </summary>
        public List<CProject> Children
        {
            set { m_children = value; }
            get { return m_children; }
        }
        #endregion
    }
}
