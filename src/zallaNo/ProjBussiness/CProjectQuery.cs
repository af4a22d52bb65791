/*
 * Supplies the project hierarchy and deliverable lists that a WinForms UI shows, reading Oracle
 * views through TDBOperate. CProjectQuery first caches a five-column project table with
 * LoadProjects; LoaCustomerNodes, LoadProjSetNodes and LoadParProjectNodes then build a customer,
 * project set, parent project tree level by level from that cache, each node's Tag holding a row
 * whose key columns drive the next level's filter. Project details are queried straight into
 * CProjectRecordData objects and deliverables straight into ListView rows. Values placed inside
 * SQL or filter literals have their single quotes doubled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace zallaNo.ProjBussiness
{
    /// <summary>
    /// One row of the project view; string fields filled by GetProjectRecordsFromDB get empty text
    /// for database nulls, while the two ids stay 0 and the Region and English name fields keep
    /// String.Empty when their column is null.
    /// </summary>
    public class CProjectRecordData
    {
        public string Region
        {
            get { return m_region; }
            set { m_region = value; }
        }

        public string EnglishShortName
        {
            get { return m_englishShortName; }
            set { m_englishShortName = value;  }
        }

        public string EnglishLongName
        {
            get { return m_englishLongName; }
            set { m_englishLongName = value; }
        }

        public string sCUSTOMER_NUMBER
        {
            get { return _sCUSTOMER_NUMBER; }
            set { _sCUSTOMER_NUMBER = value; }
        }

        public string sCUSTOMER_NAME
        {
            get { return _sCUSTOMER_NAME; }
            set { _sCUSTOMER_NAME = value; }
        }

        public string sPROJECT_SET
        {
            get { return _sPROJECT_SET; }
            set { _sPROJECT_SET = value; }
        }

        public string sPARENT_PROJECT_NUMBER
        {
            get { return _sPARENT_PROJECT_NUMBER; }
            set { _sPARENT_PROJECT_NUMBER = value; }
        }

        public string sPARENT_PROJECT_NAME
        {
            get { return _sPARENT_PROJECT_NAME; }
            set { _sPARENT_PROJECT_NAME = value; }
        }

        public int nORG_ID
        {
            get { return _nORG_ID; }
            set { _nORG_ID = value; }
        }

        public int nPROJECT_ID
        {
            get { return _nPROJECT_ID; }
            set { _nPROJECT_ID = value; }
        }

        public string sPROJECT_NUMBER
        {
            get { return _sPROJECT_NUMBER; }
            set { _sPROJECT_NUMBER = value; }
        }

        public string sNAME
        {
            get { return _sNAME; }
            set { _sNAME = value; }
        }

        public string sLONG_NAMER
        {
            get { return _sLONG_NAMER; }
            set { _sLONG_NAMER = value; }
        }

        /// <summary>
        /// These three start as String.Empty because the reader assigns them only for non-null
        /// columns.
        /// </summary>
        private string m_region = String.Empty;
        private string m_englishShortName = String.Empty;
        private string m_englishLongName = String.Empty;

        string _sCUSTOMER_NUMBER;
        string _sCUSTOMER_NAME;
        string _sPROJECT_SET;
        string _sPARENT_PROJECT_NUMBER;
        string _sPARENT_PROJECT_NAME;
        int _nORG_ID;
        int _nPROJECT_ID;
        string _sPROJECT_NUMBER;
        string _sNAME;
        string _sLONG_NAMER;
    }
    public class CProjectQuery
    {
        public CProjectQuery()
        {
            // Starts with an empty table, so tree loaders called before LoadProjects add no nodes
            // instead of being skipped by their null check.
            dtCache = new DataTable();
        }
        public void LoadProjects()
        {
            // Only the five hierarchy columns are cached; project details come from
            // GetProjectRecordsFromDB per request.
            string sql = "select CUSTOMER_NUMBER,CUSTOMER_NAME,PROJECT_SET,PARENT_PROJECT_NUMBER,PARENT_PROJECT_NAME from CUX_CAD_PROJECTS_V";
            bool bl = CommClass.TDBOperate.FillDataTable(dtCache, sql);
            if (!bl)
            {
                MessageBox.Show("项目信息加载失败！", "示例公司", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // A null cache turns every later tree loader call into a no-op.
                dtCache = null;
            }
        }
        /// <summary>
        /// Rebuilds the top level: rows sorted by CUSTOMER_NAME, one node per distinct
        /// CUSTOMER_NUMBER, which is also the node Name that ContainsKey checks. The Tag keeps the
        /// first row met for that customer, which LoadProjSetNodes reads back.
        /// </summary>
        public void LoaCustomerNodes(TreeView treeView)
        {
            if (null != dtCache)
            {
                treeView.Nodes.Clear();
                DataRow[] arrayRows = dtCache.Select(string.Empty, "CUSTOMER_NAME");

                for (int i = 0; i < arrayRows.Length; ++i)
                {
                    if (null != arrayRows[i]["CUSTOMER_NUMBER"])
                    {
                        if (!treeView.Nodes.ContainsKey(arrayRows[i]["CUSTOMER_NUMBER"].ToString()))
                        {
                            TreeNode treeNode = new TreeNode();
                            // State image indices pick each level's icon from the tree's state
                            // image list: 0 here, 3 for project sets, 4 for parent projects.
                            treeNode.StateImageIndex = 0;
                            treeNode.Name = arrayRows[i]["CUSTOMER_NUMBER"].ToString();
                            treeNode.Tag = arrayRows[i];
                            treeNode.Text = arrayRows[i]["CUSTOMER_NAME"].ToString();
                            // An empty placeholder child gives the node an expand button before
                            // its children are loaded; LoadProjSetNodes clears it when it fills
                            // the real children.
                            treeNode.Nodes.Add(string.Empty);
                            treeView.Nodes.Add(treeNode);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Expects a node from LoaCustomerNodes: its Tag must be a DataRow, otherwise the as cast
        /// yields null and the indexer throws.
        /// </summary>
        public void LoadProjSetNodes(TreeNode customerNode)
        {
            if (null != dtCache)
            {
                // Clearing first drops the placeholder child and any earlier children, so calling
                // this again rebuilds the level without duplicates.
                customerNode.Nodes.Clear();
                string customerNumber = (customerNode.Tag as System.Data.DataRow)["CUSTOMER_NUMBER"].ToString();
                // Doubling quotes keeps the value inside the filter's quoted literal, e.g.
                // customer A'B gives CUSTOMER_NUMBER='A''B'.
                string filterExpression = string.Format("CUSTOMER_NUMBER='{0}'", customerNumber.Replace("'", "''"));
                DataRow[] arrayRows = dtCache.Select(filterExpression, "PROJECT_SET");
                for (int i = 0; i < arrayRows.Length; ++i)
                {
                    if (null != arrayRows[i]["PROJECT_SET"])
                    {
                        string sKey = arrayRows[i]["PROJECT_SET"].ToString();
                        // Rows sharing a project set collapse into one node keyed by its name; its
                        // Tag row carries both CUSTOMER_NUMBER and PROJECT_SET for the next level.
                        if (!customerNode.Nodes.ContainsKey(sKey))
                        {
                            TreeNode treeNode = new TreeNode();
                            treeNode.Name = sKey;
                            treeNode.StateImageIndex = 3;
                            treeNode.Tag = arrayRows[i];
                            treeNode.Text = sKey;
                            treeNode.Nodes.Add(string.Empty);
                            customerNode.Nodes.Add(treeNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the last level under a project-set node, filtering the cache by both keys read
        /// from that node's Tag row.
        /// </summary>
        public void LoadParProjectNodes(TreeNode projSetNode)
        {
            if (null != dtCache)
            {
                projSetNode.Nodes.Clear();
                string customerNumber = (projSetNode.Tag as System.Data.DataRow)["CUSTOMER_NUMBER"].ToString();
                string projSet = (projSetNode.Tag as System.Data.DataRow)["PROJECT_SET"].ToString();
                string filterExpression = string.Format("CUSTOMER_NUMBER='{0}' and PROJECT_SET = '{1}'", customerNumber.Replace("'", "''"),projSet.Replace("'", "''"));
                DataRow[] arrayRows = dtCache.Select(filterExpression, "PROJECT_SET");
                for (int i = 0; i < arrayRows.Length; ++i)
                {
                    if (null != arrayRows[i]["PARENT_PROJECT_NUMBER"])
                    {
                        string sKey = arrayRows[i]["PARENT_PROJECT_NUMBER"].ToString();
                        // One node per distinct PARENT_PROJECT_NUMBER, shown by its name; no
                        // placeholder child is added, so these nodes are leaves.
                        if (!projSetNode.Nodes.ContainsKey(sKey))
                        {
                            TreeNode treeNode = new TreeNode();
                            treeNode.Name = sKey;
                            treeNode.StateImageIndex = 4;
                            treeNode.Tag = arrayRows[i];
                            treeNode.Text = arrayRows[i]["PARENT_PROJECT_NAME"].ToString();
                            projSetNode.Nodes.Add(treeNode);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Feeds the three keys of a selected parent-project node to GetProjectRecordsFromDB; a
        /// null key becomes an empty literal, since EscapeSqlLiteral returns null and concatenation
        /// treats it as empty, e.g. a null project set gives PROJECT_SET=''.
        /// </summary>
        public List<CProjectRecordData> GetProjectRecordsForOrgTree(string customerNumber, string projectSet, string parProjectNumber)
        {
            string strSubSQL = "CUSTOMER_NUMBER='" + EscapeSqlLiteral(customerNumber) + "' and PROJECT_SET='" + EscapeSqlLiteral(projectSet) + "' and PARENT_PROJECT_NUMBER='" + EscapeSqlLiteral(parProjectNumber) + "'";

            return GetProjectRecordsFromDB(strSubSQL);
        }

        /// <summary>
        /// strSubSQL always follows a where, so callers must pass a non-empty condition on the
        /// view's columns. Nothing is caught here: the reader is closed and any error reaches the
        /// caller.
        /// </summary>
        public List<CProjectRecordData> GetProjectRecordsFromDB(string strSubSQL)
        {

            string sSQL = "select distinct " +
                            "CUSTOMER_NUMBER,CUSTOMER_NAME,PROJECT_SET,PARENT_PROJECT_NUMBER,PARENT_PROJECT_NAME,PROJECT_NUMBER, NAME,LONG_NAME,ORG_ID,PROJECT_ID,REGION,ENGLISH_SHORT_NAME,ENGLISH_LONG_NAME" +
                            " from " +
                            "CUX_CAD_PROJECTS_V" +
                            " where " +
                            strSubSQL+
                            " order by CUSTOMER_NUMBER ";

            OracleDataReader reader = null;
            List<CProjectRecordData> projRecords = new List<CProjectRecordData>();
            try
            {
                reader = CommClass.TDBOperate.CreateReader(sSQL);
                if (null != reader)
                {
                    while (reader.Read())
                    {
                        CProjectRecordData projRecordData = new CProjectRecordData();
                        // ToString turns a database null into empty text, so these fields are
                        // never null for a row that was read.
                        projRecordData.sCUSTOMER_NUMBER = reader["CUSTOMER_NUMBER"].ToString();
                        projRecordData.sCUSTOMER_NAME = reader["CUSTOMER_NAME"].ToString();
                        projRecordData.sLONG_NAMER = reader["LONG_NAME"].ToString();
                        projRecordData.sNAME = reader["NAME"].ToString();
                        projRecordData.sPARENT_PROJECT_NAME = reader["PARENT_PROJECT_NAME"].ToString();
                        projRecordData.sPARENT_PROJECT_NUMBER = reader["PARENT_PROJECT_NUMBER"].ToString();
                        projRecordData.sPROJECT_NUMBER = reader["PROJECT_NUMBER"].ToString();
                        // The ids and the three optional text columns are read only when non-null;
                        // otherwise the object keeps 0 or String.Empty.
                        int ordinal;
                        ordinal = reader.GetOrdinal("ORG_ID");
                        if (!reader.IsDBNull(ordinal))
                        {
                            projRecordData.nORG_ID = reader.GetInt32(ordinal);
                        }
                        ordinal = reader.GetOrdinal("PROJECT_ID");
                        if (!reader.IsDBNull(ordinal))
                        {
                            projRecordData.nPROJECT_ID = reader.GetInt32(ordinal);
                        }
                        ordinal = reader.GetOrdinal("REGION");
                        if (!reader.IsDBNull(ordinal))
                        {
                            projRecordData.Region = reader.GetString(ordinal);
                        }
                        ordinal = reader.GetOrdinal("ENGLISH_SHORT_NAME");
                        if (!reader.IsDBNull(ordinal))
                        {
                            projRecordData.EnglishShortName = reader.GetString(ordinal);
                        }
                        ordinal = reader.GetOrdinal("ENGLISH_LONG_NAME");
                        if (!reader.IsDBNull(ordinal))
                        {
                            projRecordData.EnglishLongName = reader.GetString(ordinal);
                        }
                        projRecordData.sPROJECT_SET = reader["PROJECT_SET"].ToString();
                        projRecords.Add(projRecordData);
                    }
                }
            }
            finally
            {
                if (null != reader)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }

            return projRecords;
        }

        /// <summary>
        /// Replaces the list's items with deliverables joined to their project on PROJECT_NUMBER,
        /// plus an optional condition added with and, sorted by DLV_NAME. The list is cleared
        /// before querying, so a failure leaves it empty or holding the rows added before the
        /// error, and the exception reaches the caller.
        /// </summary>
        public void AddMapData_ListView(ListView _ListView, string strSubSQL)
        {
            _ListView.Items.Clear();
            string sSQL =   "select distinct "+
                                "DLV_NUMBER,DLV_NAME,PROJ_ELEMENT_ID,ELEMENT_NUMBER,DLVR_TYPE_ID,TASK_TYPE,SPECIALITY_NAME,SPECIALITY_CODE,DEPT_NAME,DEPT_NUMBER,PBS_NUMBER,PBS_NAME,DOC_TYPE_CODE,DOC_TYPE,CUX_CAD_DELIVERABLES_V.LAST_UPDATE_DATE,CUX_CAD_DELIVERABLES_V.PROJECT_NUMBER,CUX_CAD_DELIVERABLES_V.PROJECT_NAME,CUX_CAD_DELIVERABLES_V.PROJECT_ID,cux_cad_projects_V.LONG_NAME,cux_cad_projects_V.REGION,cux_cad_projects_V.ENGLISH_SHORT_NAME,cux_cad_projects_V.ENGLISH_LONG_NAME,cux_cad_projects_V.CUSTOMER_NAME,cux_cad_projects_V.CUSTOMER_NUMBER"+
                                " from "+
                                "CUX_CAD_DELIVERABLES_V,CUX_CAD_PROJECTS_V";
            sSQL += " where " +
                    "CUX_CAD_DELIVERABLES_V.PROJECT_NUMBER = CUX_CAD_PROJECTS_V.PROJECT_NUMBER";
            if (!string.IsNullOrEmpty(strSubSQL))
            {
                sSQL += " and " + strSubSQL;
            }
            sSQL += " order by DLV_NAME";
            OracleDataReader reader = null;
            try
            {
                reader = CommClass.TDBOperate.CreateReader(sSQL);

                // Table-qualified select columns come back under their bare names, which the
                // indexer lookups below use.
                while (reader.Read())
                {
                    // Each item has DLV_NUMBER as its text and 23 subitems in this fixed order, 24
                    // columns in all; the order differs from the select list, so the ListView's
                    // column headers must follow the add order, not the query.
                    ListViewItem lviTemp = new ListViewItem();
                    lviTemp.Text = reader["DLV_NUMBER"].ToString();
                    lviTemp.SubItems.Add(reader["DLV_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["PROJ_ELEMENT_ID"].ToString());
                    lviTemp.SubItems.Add(reader["ELEMENT_NUMBER"].ToString());
                    lviTemp.SubItems.Add(reader["DLVR_TYPE_ID"].ToString());
                    lviTemp.SubItems.Add(reader["TASK_TYPE"].ToString());

                    lviTemp.SubItems.Add(reader["LAST_UPDATE_DATE"].ToString());
                    lviTemp.SubItems.Add(reader["PROJECT_NUMBER"].ToString());
                    lviTemp.SubItems.Add(reader["PROJECT_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["LONG_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["PROJECT_ID"].ToString());
                    lviTemp.SubItems.Add(reader["SPECIALITY_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["SPECIALITY_CODE"].ToString());
                    lviTemp.SubItems.Add(reader["DEPT_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["DEPT_NUMBER"].ToString());
                    lviTemp.SubItems.Add(reader["PBS_NUMBER"].ToString());
                    lviTemp.SubItems.Add(reader["PBS_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["DOC_TYPE_CODE"].ToString());
                    lviTemp.SubItems.Add(reader["DOC_TYPE"].ToString());
                    lviTemp.SubItems.Add(reader["REGION"].ToString());
                    lviTemp.SubItems.Add(reader["ENGLISH_SHORT_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["ENGLISH_LONG_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["CUSTOMER_NAME"].ToString());
                    lviTemp.SubItems.Add(reader["CUSTOMER_NUMBER"].ToString());

                    _ListView.Items.Add(lviTemp);
                }
            }
            finally
            {
                if (null != reader)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }


        //獲取子項目數據接口的預留方法
        public void AddMapData_ListViewForProject(string projectNumber, ListView _ListView)
        { 
            // AddMapData_ListView clears the list again before it queries.
            _ListView.Items.Clear();
            // Table-qualified because PROJECT_NUMBER exists in both joined views; quotes in the
            // number are doubled.
            string strSubSQL = "CUX_CAD_DELIVERABLES_V.Project_Number ='" + EscapeSqlLiteral(projectNumber) + "'";

            AddMapData_ListView(_ListView, strSubSQL);
        }

        /// <summary>
        /// Doubles each single quote so the value stays one SQL literal, e.g. A'B becomes A''B;
        /// null is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Shared by the three tree loaders; replaced by an empty table in the constructor and set
        /// to null when LoadProjects fails, which the loaders check.
        /// </summary>
        private DataTable dtCache = null;

    }
}
