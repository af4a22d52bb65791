/*
 * A paged picker for materials: choosing a category node in treeViewCatalog loads its child
 * categories, counts its materials and shows page 1 in listViewMateri. The Previous and Next
 * buttons move between pages. Selecting a row fills the property tree. The select button stores
 * that row in MateViewItem and closes the dialog with Yes.
 */
using System;
using System.Windows.Forms;
using zallaNo.ProjBussiness;

namespace zallaNo.ProjForm
{
    public partial class FormMaterielQuery : Form
    {
        public FormMaterielQuery()
        {
            InitializeComponent();
        }

        private const int nPageRows = 50; //每页行数,同CMaterielQuery
        private int nPage = 1; //当前页
        private int nPageCount = 0; //总页数
        private TreeNode SeleCatalogNode = null; //选择的物料类别节点
        /// <summary>
        /// 选择的物料
        /// </summary>
        public ListViewItem MateViewItem { get; set; }

        private void FormMaterielQuery_Load(object sender, EventArgs e)
        {
            CMaterielQuery.InitTreeViewRoot(treeViewCatalog);
        }

        private void treeViewCatalog_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SeleCatalogNode = e.Node;
            CMaterielQuery.AddItemCatalog_TreeView(treeViewCatalog, e.Node);
            // Ceiling division with a floor of one page. For example, 120 materials give (120 +
            // 49) / 50 = 3 pages, and 0 materials still give 1 page.
            nPageCount = Math.Max(1, (CMaterielQuery.GetCount(e.Node.Tag.ToString()) + nPageRows - 1) / nPageRows);
            ShowPage(1);
        }

        private void ShowPage(int page)
        {
            nPage = page;
            // Lists the current page of the selected category's materials.
            CMaterielQuery.AddMaterile_ListView(SeleCatalogNode, listViewMateri, null, nPage, true);
            // Clears the properties of the previous selection so they are not shown next to rows
            // from another page.
            treeListViewProperty.Items.Clear();
            toolLabelPage.Text = "第" + nPage + "/" + nPageCount + "页";
        }

        private void toolButPrev_Click(object sender, EventArgs e)
        {
            if (SeleCatalogNode != null && nPage > 1) ShowPage(nPage - 1);
        }

        private void toolButNext_Click(object sender, EventArgs e)
        {
            // Needs no null check: before any category is picked nPageCount is 0, so 1 < 0 fails
            // and nothing happens.
            if (nPage < nPageCount) ShowPage(nPage + 1);
        }

        private void listViewMateri_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewMateri.SelectedItems.Count == 0) return;
            CMaterielQuery.AddMaterileProperty_TreeListView(treeListViewProperty, listViewMateri.SelectedItems[0]);
            treeListViewProperty.ExpandAll();
        }

        private void toolButSeleMateri_Click(object sender, EventArgs e)
        {
            if (listViewMateri.SelectedItems.Count == 0) return;
            MateViewItem = listViewMateri.SelectedItems[0];
            // Setting DialogResult closes a modal dialog, and the caller then reads MateViewItem.
            this.DialogResult = DialogResult.Yes;
        }
    }
}
