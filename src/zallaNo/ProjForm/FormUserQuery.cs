/*
 * Shows a department tree and a user list. On load it fills the tree through CUserQuery and shows
 * the select button only when IsGetPeopleInfo was set beforehand. Choosing a department fills the
 * list with that department's users. The button stores the first selected user item in SelUserItem
 * and ends a modal showing with DialogResult.Yes.
 */
using System;
using System.Windows.Forms;
using zallaNo.ProjBussiness;

namespace zallaNo.ProjForm
{
    public partial class FormUserQuery : Form
    {
        public FormUserQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否选择人员(显示选择按钮)
        /// </summary>
        public bool IsGetPeopleInfo { get; set; }
        /// <summary>
        /// 选择的人员
        /// </summary>
        public ListViewItem SelUserItem { get; set; }

        private void FormUserQuery_Load(object sender, EventArgs e)
        {
            toolButSele.Visible = IsGetPeopleInfo;
            CUserQuery.InitDeptData_treeView(treeViewDept);
        }

        private void treeViewDept_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CUserQuery.AddUsedData_ListView(e.Node.Tag as CDeptData, listViewUser, null, true);
        }

        private void toolButSele_Click(object sender, EventArgs e)
        {
            if (listViewUser.SelectedItems.Count == 0) return;
            SelUserItem = listViewUser.SelectedItems[0];
            this.DialogResult = DialogResult.Yes;
        }
    }
}
