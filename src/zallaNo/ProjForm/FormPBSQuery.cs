/*
 * Shows one project's PBS data in three linked trees and lets the user edit, add and delete
 * materials in it. InitForm fills treeListViewPBS with the project's top materials and selects the
 * first one, which loads its child materials into treeListViewMaterile. It then follows the node
 * path of SPBSSpaceNumber down that tree. Selecting a material runs AddChildMateriels, which sets
 * SeleTreeTopChildItem and, for equipment rows, fills treeListViewBPSPropery with property groups.
 * The edit, add, delete and save handlers all act on that shared selection, so a material must be
 * selected before any of them is used. Each successful change is written through CPBSQueryModify,
 * then ComDocXML.SaveXmlDocument persists it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using zallaNo.CommClass;
using zallaNo.ProjBussiness;

namespace zallaNo.ProjForm
{
    public partial class FormPBSQuery : Form
    {
        private const bool isInterfice = true;
        public FormPBSQuery()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs first. The project
        /// number drives the left tree in InitForm, and the space number picks the node path that
        /// InitForm expands.
        /// </summary>
        public FormPBSQuery(string projectNumber, string pbsPlaceNumber)
            : this()
        {
            SProjectNumber = projectNumber;
            SPBSSpaceNumber = pbsPlaceNumber;
        }
        #region  变量属性
        /// <summary>
        /// Set by treeListViewBPSPropery_MouseDown. _textBox_KeyUp writes into it, so it must point
        /// at the row being edited.
        /// </summary>
        private TreeListViewItem SelePropTreeItem = null; //每一个属性值,对应的节点
        /// <summary>
        /// Set by AddChildMateriels. It is the row that the quantity, property, add, delete and
        /// query handlers act on.
        /// </summary>
        private TreeListViewItem SeleTreeTopChildItem = null; //选择的PBS节点对象
        /// <summary>
        /// Cleared at the start of every selection change in treeListViewPBS and set again only
        /// when an item is selected. While it is null, delete and query do nothing.
        /// </summary>
        private TreeListViewItem SeleTopTreeItem = null;//选择的顶层物料节点

        /// <summary>
        /// Gives outside code read and write access to the current material row.
        /// </summary>
        public TreeListViewItem _SeleTreeTopChildItem
        {
            get { return SeleTreeTopChildItem; }
            set { SeleTreeTopChildItem = value; }
        }

        private string _sProjectNumber = null; //当前选择的项目编号
        public string SProjectNumber
        {
            get { return _sProjectNumber; }
            set { _sProjectNumber = value; }
        }
        private string _spbsSpaceNumber = null; //当前选择的空间编号
        public string SPBSSpaceNumber
        {
            get { return _spbsSpaceNumber; }
            set { _spbsSpaceNumber = value; }
        }
        /// <summary>
        /// 是否为非标设备
        /// </summary>
        private bool _isSB = false;

        /// <summary>
        /// AddChildMateriels sets this to true only when the row's type text is exactly "非标设备". It
        /// gates quantity editing and is passed to SaveBPSProperyValue_XML.
        /// </summary>
        public bool IsFBSB
        {
            get { return _isSB; }
            set { _isSB = value; }
        }
        #endregion
        #region 窗体

        private void FormPBSQuery_Load(object sender, EventArgs e)
        {
            InitForm();
        }

        private void InitForm()
        {
            // Save stays disabled until AddChildMateriels finds a non-standard equipment row.
            skinEngine1.SkinFile = zallaNo.CommClass.TDBOperate.GetSkinAllPath;
            skinEngine1.Active = true;
            toolStripBut_Save.Enabled = false;
            ArrayList al = new ArrayList();     //绑定源
            // The empty first entry leaves both combos blank at start, and RePBSQuery rejects a
            // blank choice. Each entry's _ID is pasted into the query fragment as a column name or
            // operator.
            al.Add(new ComboxDataBind("", ""));
            al.Add(new ComboxDataBind("item_number", "物料名称"));
            al.Add(new ComboxDataBind("ITEM_TYPE", "用户物料类型"));
            this.comboField.DataSource = al;
            this.comboField.DisplayMember = "_Name";
            this.comboField.ValueMember = "_ID";

            ArrayList al2 = new ArrayList();     //绑定源
            al2.Add(new ComboxDataBind("", ""));
            al2.Add(new ComboxDataBind("=", "等于"));
            al2.Add(new ComboxDataBind("<>", "不等于"));
            al2.Add(new ComboxDataBind("like", "包含于"));
            al2.Add(new ComboxDataBind(">", "大于"));
            al2.Add(new ComboxDataBind("<", "小于"));
            this.comboCondtion.DataSource = al2;
            this.comboCondtion.DisplayMember = "_Name";
            this.comboCondtion.ValueMember = "_ID";
            TreeListViewItem topMateri;
            // topMateri comes back through the out parameter. When it is null, nothing else is
            // loaded and the no-match label stays hidden.
            ProjBussiness.CPBSQueryModify.InitTopMateri_TreeListView(this.treeListViewPBS, this.SProjectNumber, out topMateri);
            if (topMateri != null)
            {
                // This loads treeListViewMaterile only if topMateri is at level 1. The path walk
                // below searches that list.
                this.OnPBSTreeListViewItemSelected(topMateri);
                List<CPBSRecordData> pbsSupTreeNodes = ProjBussiness.CPBSQueryModify.GetPBSSubTreeBySpaceNumber(SPBSSpaceNumber);
                if (pbsSupTreeNodes != null && pbsSupTreeNodes.Count > 0)
                {
                    this.PlacePBSMaterielNode(pbsSupTreeNodes, this.treeListViewMaterile.Items);
                }
                else
                {
                    // This shows both when the space number yields a null list and when it yields
                    // an empty one.
                    labelNoMatchMsg.Visible = true; //没有子节点，显示信息。
                }
            }
            return;
        }

        /// <summary>
        /// Walks down the material tree one level at a time. At each level it looks for the first
        /// item whose Tag record has the same sNodeGuid as any remaining record. On a match it
        /// removes that record, loads the item's children, and recurses into them. Example: records
        /// for nodes A, B and C, where B is under A and C is under B. Matching A leaves 2 records,
        /// B leaves 1, C leaves 0, and C is shaded Lavender. If a level has no match, the walk
        /// stops and nothing is shaded.
        /// </summary>
        private void PlacePBSMaterielNode(List<CPBSRecordData> pbsSupTreeNodes, TreeListViewItemCollection items)
        {
            foreach (TreeListViewItem item in items)
            {
                CPBSRecordData tempMateriData = item.Tag as CPBSRecordData;
                foreach (CPBSRecordData p in pbsSupTreeNodes)
                {
                    if (!string.IsNullOrEmpty(p.sNodeGuid) && p.sNodeGuid.Equals(tempMateriData.sNodeGuid))
                    {
                        // Removing from the list inside its own foreach is allowed here only
                        // because the method returns right after it.
                        pbsSupTreeNodes.Remove(p);
                        // This also makes the matched item the current row, so after the walk the
                        // deepest match is the selection.
                        this.AddChildMateriels(item); //添加子件，的属性数据，并显示。
                        if (pbsSupTreeNodes.Count > 0)
                        {
                            PlacePBSMaterielNode(pbsSupTreeNodes, item.Items);
                        }
                        else  //递归添加完子件数据后应该改变颜色了。
                        {
                            foreach (ListViewItem.ListViewSubItem sitem in item.SubItems)
                            {
                                sitem.BackColor = Color.Lavender;
                            }
                        }
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// 增加查询数据
        /// </summary>
        private void RePBSQuery()
        {
            string strWhere;
            if (string.IsNullOrEmpty(comboField.Text))
            {
                MessageBox.Show("提示：请选择需要查询的字段！");
                return;
            }
            if (string.IsNullOrEmpty(comboCondtion.Text))
            {
                MessageBox.Show("提示：请选择查询条件！");
                return;
            }
            if (string.IsNullOrEmpty(textBoxValue.Text))
            {
                MessageBox.Show("提示：请输入查询值！");
                return;
            }

            // Single quotes are doubled before the value goes into the quoted literal.
            string queryValue = textBoxValue.Text.Replace("'", "''");
            // Example for field item_number and value AB. Here "like" gives " and  item_number
            // like'AB%' ", a prefix match. "=" gives " and  item_number='AB' ".
            if (comboCondtion.SelectedValue.ToString() == "like")
            {
                strWhere = " and  " + comboField.SelectedValue + " like'" + queryValue + "%' ";
            }
            else
            {
                strWhere = " and  " + comboField.SelectedValue + comboCondtion.SelectedValue + "'" + queryValue + "' ";
            }
            // The Tag is set only when a level-1 PBS item has been selected, so the query needs a
            // current top material, and a PBS item that is still selected.
            if (this.treeListViewMaterile.Tag == null || SeleTopTreeItem == null) return;
            // The current material row is the parent, so the query results are placed under
            // SeleTreeTopChildItem.
            ProjBussiness.CPBSQueryModify.AddChildPBS_MaterileData(SeleTopTreeItem.Tag as zallaNo.ProjBussiness.CPBSRecordData, this.treeListViewMaterile, SeleTreeTopChildItem, null, strWhere);
        }
        #endregion
        #region 保存属性值到XML
        private void textBoxValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the value box runs the query.
            if (e.KeyCode == Keys.Enter)
            {
                this.RePBSQuery();
            }
        }
        #endregion
        #region treeListview 事件

        /// <summary>
        /// Image 1 and image 2 are swapped on expand and collapse, so a group row's icon follows
        /// its open state.
        /// </summary>
        private void treeListViewlistViewBPSPropery_BeforeExpand(object sender, TreeListViewCancelEventArgs e)
        {
            if (e.Item.ImageIndex == 1)
                e.Item.ImageIndex = 2;
        }

        private void treeListViewlistViewBPSPropery_BeforeCollapse(object sender, TreeListViewCancelEventArgs e)
        {
            if (e.Item.ImageIndex == 2)
                e.Item.ImageIndex = 1;
        }

        /// <summary>
        /// Only column 2, the value column, gets the custom editor. Rows with fewer than 4 subitems
        /// are left with the default behaviour.
        /// </summary>
        private void treeListViewlistViewBPSPropery_BeforeLabelEdit(object sender, TreeListViewBeforeLabelEditEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                if (e.Item.SubItems.Count < 4)
                    return;
                TextBox _textBox = new TextBox();
                _textBox.BackColor = Color.LemonChiffon;
                _textBox.Text = e.Item.SubItems[2].Text;
                // The editor writes back on every key release, not only when editing ends.
                _textBox.KeyUp += new KeyEventHandler(_textBox_KeyUp);
                e.Editor = _textBox;
            }
        }

        /// <summary>
        /// 保存属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _textBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Subitem 2 is the value column and subitem 9 is the hidden IsModify column. A changed
            // value sets the flag to "1" for the later save.
            if (SelePropTreeItem.SubItems[2].Text.Trim() != (sender as TextBox).Text)
            {
                SelePropTreeItem.SubItems[2].Text = (sender as TextBox).Text;
                SelePropTreeItem.SubItems[9].Text = "1";
            }
        }
        private void treeListViewMaterile_MouseDown(object sender, MouseEventArgs e)
        {
            int Column;
            // Column 1 is the quantity column. Label editing is switched on only there, and only
            // while IsFBSB is true.
            Column = treeListViewMaterile.GetColumnAt(new Point(e.X, e.Y));//获取指定坐标的某个项的列号
            if (Column == 1 && IsFBSB == true)
            {
                this.treeListViewMaterile.LabelEdit = true;
            }
            else
            {
                this.treeListViewMaterile.LabelEdit = false;
            }
        }

        private void treeViewPBS_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.StateImageIndex == 2)
                e.Node.StateImageIndex = 1;
        }

        private void treeViewPBS_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.StateImageIndex == 1)
                e.Node.StateImageIndex = 2;
        }

        private void treeListViewMaterile_BeforeLabelEdit(object sender, TreeListViewBeforeLabelEditEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                TextBox NumtextBox = new TextBox();     // 数字
                NumtextBox.BackColor = Color.LemonChiffon;
                NumtextBox.Text = e.Item.SubItems[1].Text;
                // The IME is turned off so input arrives as plain key presses, which
                // NumtextBox_KeyPress then filters.
                NumtextBox.ImeMode = ImeMode.Off;

                NumtextBox.Leave += new EventHandler(NumtextBox_Leave);
                NumtextBox.KeyPress += new KeyPressEventHandler(NumtextBox_KeyPress);
                e.Editor = NumtextBox;


            }
        }
        /// <summary>
        /// 保存工程量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumtextBox_Leave(object sender, EventArgs e)
        {
            // This writes to SeleTreeTopChildItem, not to the edited item, so the edited row must
            // be the selected one. ComDocXML.SaveXmlDocument runs only if SaveBPSQuantity reports
            // success.
            if (SeleTreeTopChildItem.SubItems[1].Text.Trim() != (sender as TextBox).Text)
            {
                SeleTreeTopChildItem.SubItems[1].Text = (sender as TextBox).Text;

                CPBSRecordData SelePBSData = SeleTreeTopChildItem.Tag as CPBSRecordData;
                if (CPBSQueryModify.SaveBPSQuantity(SelePBSData, SeleTreeTopChildItem.SubItems[1].Text))
                {
                    ComDocXML.SaveXmlDocument();
                }
            }
        }

        private void NumtextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key whose character is not a digit or Backspace is swallowed, so the quantity
            // editor holds digits only.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
        private void treeListViewBPSPropery_MouseDown(object sender, MouseEventArgs e)
        {
            // Recorded before any other check, so the value editor always targets the row under
            // the cursor.
            SelePropTreeItem = this.treeListViewBPSPropery.GetItemAt(new Point(e.X, e.Y));
            if (SelePropTreeItem == null) return;
            int Column = this.treeListViewBPSPropery.GetColumnAt(new Point(e.X, e.Y));//获取指定坐标的某个项的列号
            if (SeleTreeTopChildItem == null) return;
            // Subitem 15 of the material row must be "1" before LabelEdit is toggled. Otherwise it
            // keeps whatever AddChildMateriels set.
            if (SeleTreeTopChildItem.SubItems[15].Text.Trim() == "1")//是否为非标设备
            {
                if (Column == 2)
                {
                    this.treeListViewBPSPropery.LabelEdit = true;
                }
                else
                {
                    this.treeListViewBPSPropery.LabelEdit = false;
                }
            }
        }

        private void LToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void NToolStripButton_Click(object sender, EventArgs e)
        {
            RePBSQuery();
        }

        private void treeListViewPBS_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Cleared before the selected/deselected check. A deselect event therefore leaves it
            // null, and the deselected row's cells go back to White.
            SeleTopTreeItem = null;
            if (!e.IsSelected)
            {
                foreach (ListViewItem.ListViewSubItem sitem in e.Item.SubItems)
                {
                    sitem.BackColor = Color.White;
                }
            }
            else
                this.OnPBSTreeListViewItemSelected(e.Item as TreeListViewItem);
        }

        /// <summary>
        /// Items at any level become SeleTopTreeItem. Only level-1 items load materials and set the
        /// list's Tag, and RePBSQuery needs that Tag.
        /// </summary>
        private void OnPBSTreeListViewItemSelected(TreeListViewItem PBSTreeList)
        {
            if (PBSTreeList == null)
                return;
            SeleTopTreeItem = PBSTreeList;
            if (SeleTopTreeItem.Level == 1) //物料结构名称节点;
            {
                this.treeListViewMaterile.Tag = SeleTopTreeItem.Tag;
                ProjBussiness.CPBSQueryModify.AddChildPBS_MaterileData(SeleTopTreeItem.Tag as zallaNo.ProjBussiness.CPBSRecordData, this.treeListViewMaterile, null, SeleTopTreeItem, null);
                SeleTopTreeItem.Expand();
            }
        }
        /// <summary>
        /// 选择非标设备时，工程量可修改，属性栏设置为可修改值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListViewMaterile_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Deselect events are ignored, so the previous row stays current until another one is
            // selected.
            if (!e.IsSelected)
                return;
            this.AddChildMateriels(e.Item as TreeListViewItem);
        }

        private void AddChildMateriels(TreeListViewItem currentItem)
        {
            SeleTreeTopChildItem = currentItem;
            // A row that already has children is only made current. Its property list is not
            // refreshed and keeps what it showed before.
            if (SeleTreeTopChildItem.Items.Count > 0)
                return;
            ProjBussiness.CPBSQueryModify.AddChildPBS_MaterileData(SeleTreeTopChildItem.Tag as zallaNo.ProjBussiness.CPBSRecordData, this.treeListViewMaterile, SeleTreeTopChildItem, null, null);
            // Subitem 3 holds the material type text that decides the property panel mode below.
            string seleTypeMC = this.SeleTreeTopChildItem.SubItems[3].Text.Trim();

            this.treeListViewBPSPropery.Items.Clear();
            // A type containing "设备" loads properties. Only the exact text "非标设备" also makes them
            // editable and enables Save.
            if (seleTypeMC.IndexOf("设备") > -1)
            {
                if (seleTypeMC == "非标设备")
                {
                    this.IsFBSB = true;
                    this.toolStripBut_Save.Enabled = true;
                    this.treeListViewBPSPropery.LabelEdit = true;
                }
                else
                {
                    this.treeListViewBPSPropery.LabelEdit = false;
                    this.IsFBSB = false;
                    this.toolStripBut_Save.Enabled = false;
                }
                zallaNo.ProjBussiness.CPBSQueryModify.AddPropertyGroup_TreeListView_XML(this.treeListViewBPSPropery, SeleTreeTopChildItem.Tag as zallaNo.ProjBussiness.CPBSRecordData, this.SeleTreeTopChildItem, SeleTreeTopChildItem.SubItems[17].Text);
            }
            else
            {
                this.IsFBSB = false;
                this.toolStripBut_Save.Enabled = false;
                this.treeListViewBPSPropery.Items.Clear();
            }
        }
        #endregion
        #region  PBS节点设备的查询
        private void toolStripMaterile_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatch uses the button Name, so renaming a button in the designer breaks this
            // switch.
            switch (e.ClickedItem.Name)
            {
                case "toolStripBut_Add":
                    InsertPBSMaterile();
                    break;
                case "toolStripBut_Del":
                    DeletePBSMaterile();
                    break;
            }
        }

        private void InsertPBSMaterile()
        {
            TreeListViewItem PBSTopItem = SeleTreeTopChildItem;
            if (PBSTopItem == null)
            {
                MessageBox.Show("提示：请选择需要添加的PBS节点！");
            }
            else
            {
                FormMaterielQuery formMateri = new FormMaterielQuery();
                formMateri.toolButSeleMateri.Visible = true; //显示添加按钮
                // Only a Yes result from the picker adds anything. InsertItem receives by ref
                // whatever AddMateriel_PBS_XML returns.
                if (DialogResult.Yes == formMateri.ShowDialog())
                {
                    TreeListViewItem InsertItem = new TreeListViewItem();
                    if (CPBSQueryModify.AddMateriel_PBS_XML(formMateri.MateViewItem, PBSTopItem, ref InsertItem))
                    {
                        zallaNo.CommClass.ComDocXML.SaveXmlDocument();
                        this.labelMeg.Text = "提示：物料数据添加成功！";
                    }
                    else
                    {
                        this.labelMeg.Text = "提示：物料数据添加失败，请稍后重试用！";
                    }
                }
            }
            return;
        }
        private void DeletePBSMaterile()
        {
            // With no item selected in the left tree, delete does nothing and shows no message.
            if (SeleTopTreeItem == null)
            {
                return;
            }
            if (SeleTreeTopChildItem == null)
            {
                MessageBox.Show("提示：请选择需要添加的物料节点！");
            }
            else
            {
                // Only rows with more than one child are refused. A row with zero or one child
                // goes on to delete.
                if (SeleTreeTopChildItem.Items.Count > 1)
                {
                    MessageBox.Show("提示：请选择最外层的设备节点删除！");
                }
                else
                {
                    if (CPBSQueryModify.DeleteMateriel_PBS(SeleTreeTopChildItem))
                    {
                        // The row leaves the tree only after DeleteMateriel_PBS reports success.
                        SeleTreeTopChildItem.Remove();
                        this.labelMeg.Text = "提示：物料数据删除成功！";
                    }
                    else
                    {
                        this.labelMeg.Text = "提示：物料数据删除失败，请稍后重试用！";
                    }
                }
            }
        }

        #endregion
        #region 修改添加物料属性的

        private void toolStripBPSPropery_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "toolStripBut_Modify":
                    // The Modify button is hidden in the designer, so this branch runs only if
                    // other code makes it visible.
                    this.treeListViewBPSPropery.LabelEdit = true;
                    break;
                case "toolStripBut_Save":
                    // SeleTreeTopChildItem must be set. The Save button is enabled only after
                    // AddChildMateriels has found a non-standard equipment row.
                    if (CPBSQueryModify.SaveBPSProperyValue_XML
                        (this.treeListViewBPSPropery, SeleTreeTopChildItem.Tag as zallaNo.ProjBussiness.CPBSRecordData, IsFBSB))
                    {
                        ComDocXML.SaveXmlDocument();
                        this.labelMeg.Text = "提示：属性值保存成功！";
                    }
                    else
                    {
                        this.labelMeg.Text = "提示：属性值保存失败，请稍后重试！";
                    }
                    break;
            }

        }



        #endregion
        private void toolButSeleMateri_Click(object sender, EventArgs e)
        {
            // When this form is shown modally, setting DialogResult closes it with Yes. The button
            // starts hidden and is shown only when the form is used as a picker.
            this.DialogResult = DialogResult.Yes;
        }

        private void toolStripBut_Save_Click(object sender, EventArgs e)
        {

        }

        private void labelMeg_Click(object sender, EventArgs e)
        {

        }

        private void textBoxValue_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void toolStripBut_Add_Click(object sender, EventArgs e)
        {

        }

        private void toolStripBut_Del_Click(object sender, EventArgs e)
        {

        }
    }
}
