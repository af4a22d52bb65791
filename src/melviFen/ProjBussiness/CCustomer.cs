/*
 * Plain data holder for one customer: an id, a name and the project sets linked to it, all read
 * and written through pass-through properties with no checks.
 */
using System.Collections.Generic;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 客户
    /// </summary>
    public class CCustomer
    {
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
        /// Starts null, and CProject.GetCustomer leaves it unset.
        /// </summary>
        private List<CProjectSet> m_projectSetList;

        public List<CProjectSet> ProjectSetList
        {
            get { return m_projectSetList; }
            set { m_projectSetList = value; }
        }
    }
}
