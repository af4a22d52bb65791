/*
 * Holds a project's own data plus copies of its parent project's id and name, its project-set name
 * and its customer's id and name. It turns those copies into new CCustomer, CProjectSet and
 * CParentProject objects on request. Each Get method builds a fresh object from the current
 * property values on every call, so two calls return distinct instances.
 */
using System;
using System.Collections.Generic;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 项目
    /// </summary>
    public class CProject
    {
        /// <summary>
        /// Defaults to Int64.MaxValue, as do ParentId and CustomerId.
        /// </summary>
        private long m_id = Int64.MaxValue;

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
        private string m_number;

        public string Number
        {
            get { return m_number; }
            set { m_number = value; }
        }

        private long m_parentId = Int64.MaxValue;

        public long ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }
        private string m_parentName;

        public string ParentName
        {
            get { return m_parentName; }
            set { m_parentName = value; }
        }

        private string m_projectSet;

        public string ProjectSet
        {
            get { return m_projectSet; }
            set { m_projectSet = value; }
        }

        private Int64 m_customerId = Int64.MaxValue;

        public Int64 CustomerId
        {
            get { return m_customerId; }
            set { m_customerId = value; }
        }

        private string m_customerName;
        

        public string CustomerName
        {
            get { return m_customerName; }
            set { m_customerName = value; }
        }

        /// <summary>
        /// The returned customer's ProjectSetList is left null.
        /// </summary>
        public CCustomer GetCustomer()
        {
            CCustomer customer = new CCustomer();
            customer.Id = CustomerId;
            customer.Name = CustomerName;
            return customer;
        }

        /// <summary>
        /// The set is linked to the customer only through CustomerId, and its name is this
        /// project's ProjectSet string.
        /// </summary>
        public CProjectSet GetProjectSet()
        {
            CProjectSet projectSet = new CProjectSet();
            projectSet.CustomerId = CustomerId;
            projectSet.Name = ProjectSet;
            return projectSet;
        }

        /// <summary>
        /// If ParentId was never assigned, the parent's Id comes out as Int64.MaxValue.
        /// </summary>
        public CParentProject GetParentProject()
        {
            CParentProject parentProject = new CParentProject();
            parentProject.Id = ParentId;
            parentProject.Name = ParentName;
            parentProject.CustomerId = CustomerId;
            parentProject.ProjectSetName = ProjectSet;
            // The list starts empty, and this project is not added to its own parent's Children.
            parentProject.Children = new List<CProject>();
            return parentProject;
        }
    }
}
