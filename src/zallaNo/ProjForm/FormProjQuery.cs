/*
 * Shows a customer → project set → parent project → project tree that loads each level when its
 * node is first expanded. Selecting a project node lists that project's deliverables in
 * listViewMap. When IsGetDLV is true, a select button stores the chosen row in SeleMapItem and
 * closes the dialog with Yes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using zallaNo.ProjBussiness;

namespace zallaNo.ProjForm
{
    public partial class FormProjQuery : Form
    {
        public FormProjQuery()
        {
            InitializeComponent();
        }

        private CProjectQuery projectQuery = new CProjectQuery();
        /// <summary>
        /// 是否选择交付物(显示选择按钮)
        /// </summary>
        public bool IsGetDLV { get; set; }
        /// <summary>
        /// 选择的交付物
        /// </summary>
        public ListViewItem SeleMapItem { get; set; }

        private void FormProjQuery_Load(object sender, EventArgs e)
        {
            // IsGetDLV must be set before the form is shown, because Load reads it only once.
            toolButSele.Visible = IsGetDLV;
            projectQuery.LoadProjects();
            projectQuery.LoaCustomerNodes(treeViewProj);
        }

        /// <summary>
        /// 客户下加载项目集;项目集下加载父项目,父项目下加载项目
        /// </summary>
        private void treeViewProj_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Expanding a customer node (level 0) loads its project sets. Expanding a project set
            // (level 1) loads its parent projects, and then the projects under each of them.
            if (e.Node.Level == 0)
            {
                projectQuery.LoadProjSetNodes(e.Node);
            }
            else if (e.Node.Level == 1)
            {
                projectQuery.LoadParProjectNodes(e.Node);
                foreach (TreeNode parNode in e.Node.Nodes)
                {
                    DataRow row = parNode.Tag as DataRow;
                    // Each parent-project node carries a DataRow whose customer, project set and
                    // parent project columns select its child projects.
                    foreach (CProjectRecordData proj in projectQuery.GetProjectRecordsForOrgTree(row["CUSTOMER_NUMBER"].ToString(), row["PROJECT_SET"].ToString(), row["PARENT_PROJECT_NUMBER"].ToString()))
                    {
                        // The project number is the node key, and the project record is the Tag
                        // that AfterSelect reads.
                        parNode.Nodes.Add(proj.sPROJECT_NUMBER, proj.sNAME).Tag = proj;
                    }
                }
            }
        }

        private void treeViewProj_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CProjectRecordData proj = e.Node.Tag as CProjectRecordData;
            // Nodes whose Tag is not a CProjectRecordData, such as the parent-project nodes
            // holding a DataRow, leave the list unchanged.
            if (proj != null)
                projectQuery.AddMapData_ListViewForProject(proj.sPROJECT_NUMBER, listViewMap);
        }

        private void toolButSele_Click(object sender, EventArgs e)
        {
            if (listViewMap.SelectedItems.Count == 0) return;
            SeleMapItem = listViewMap.SelectedItems[0];
            this.DialogResult = DialogResult.Yes;
        }
    }
}
