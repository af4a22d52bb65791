namespace zallaNo.ProjForm
{
    partial class FormPBSQuery
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPBSQuery));
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer2 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer3 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolButSeleMateri = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel24 = new System.Windows.Forms.Panel();
            this.panel26 = new System.Windows.Forms.Panel();
            this.treeListViewBPSPropery = new System.Windows.Forms.TreeListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.imageListTreeList = new System.Windows.Forms.ImageList(this.components);
            this.panelProp1 = new System.Windows.Forms.Panel();
            this.labelMeg = new System.Windows.Forms.Label();
            this.toolStripBPSPropery = new System.Windows.Forms.ToolStrip();
            this.toolStripBut_Modify = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBut_Save = new System.Windows.Forms.ToolStripButton();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel23 = new System.Windows.Forms.Panel();
            this.treeListViewMaterile = new System.Windows.Forms.TreeListView();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
            this.panel22 = new System.Windows.Forms.Panel();
            this.labelNoMatchMsg = new System.Windows.Forms.Label();
            this.toolStripMaterile = new System.Windows.Forms.ToolStrip();
            this.toolStripBut_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBut_Del = new System.Windows.Forms.ToolStripButton();
            this.panel16 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboCondtion = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboField = new System.Windows.Forms.ComboBox();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel21 = new System.Windows.Forms.Panel();
            this.treeListViewPBS = new System.Windows.Forms.TreeListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.panel18 = new System.Windows.Forms.Panel();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel26.SuspendLayout();
            this.panelProp1.SuspendLayout();
            this.toolStripBPSPropery.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel23.SuspendLayout();
            this.panel22.SuspendLayout();
            this.toolStripMaterile.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel21.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(971, 25);
            this.panel1.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButSeleMateri,
            this.toolStripSeparator1,
            this.LToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(971, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolButSeleMateri
            // 
            this.toolButSeleMateri.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolButSeleMateri.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.toolButSeleMateri.Image = ((System.Drawing.Image)(resources.GetObject("toolButSeleMateri.Image")));
            this.toolButSeleMateri.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolButSeleMateri.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButSeleMateri.Name = "toolButSeleMateri";
            this.toolButSeleMateri.Size = new System.Drawing.Size(86, 22);
            this.toolButSeleMateri.Text = "[添加PBS]";
            this.toolButSeleMateri.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.toolButSeleMateri.ToolTipText = "[添加物料到PBS中]";
            this.toolButSeleMateri.Visible = false;
            this.toolButSeleMateri.Click += new System.EventHandler(this.toolButSeleMateri_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // LToolStripButton
            // 
            this.LToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("LToolStripButton.Image")));
            this.LToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LToolStripButton.Name = "LToolStripButton";
            this.LToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.LToolStripButton.Text = "退出";
            this.LToolStripButton.Click += new System.EventHandler(this.LToolStripButton_Click);
            // 
            // panel13
            // 
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel13.Controls.Add(this.panel15);
            this.panel13.Controls.Add(this.splitter4);
            this.panel13.Controls.Add(this.panel14);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(0, 25);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(971, 692);
            this.panel13.TabIndex = 5;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.splitter1);
            this.panel15.Controls.Add(this.panel24);
            this.panel15.Controls.Add(this.panel17);
            this.panel15.Controls.Add(this.panel16);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Location = new System.Drawing.Point(308, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(659, 688);
            this.panel15.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 354);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(659, 4);
            this.splitter1.TabIndex = 11;
            this.splitter1.TabStop = false;
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.panel26);
            this.panel24.Controls.Add(this.panelProp1);
            this.panel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel24.Location = new System.Drawing.Point(0, 354);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(659, 334);
            this.panel24.TabIndex = 10;
            // 
            // panel26
            // 
            this.panel26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel26.Controls.Add(this.treeListViewBPSPropery);
            this.panel26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel26.Location = new System.Drawing.Point(0, 27);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(659, 307);
            this.panel26.TabIndex = 1;
            // 
            // treeListViewBPSPropery
            // 
            this.treeListViewBPSPropery.AllowColumnReorder = true;
            this.treeListViewBPSPropery.AllowDrop = true;
            this.treeListViewBPSPropery.BackColor = System.Drawing.SystemColors.Window;
            this.treeListViewBPSPropery.BackgroundImageTiled = true;
            this.treeListViewBPSPropery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeListViewBPSPropery.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader7,
            this.columnHeader6,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader5,
            this.columnHeader12,
            this.columnHeader21,
            this.columnHeader26});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeListViewBPSPropery.Comparer = treeListViewItemCollectionComparer1;
            this.treeListViewBPSPropery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListViewBPSPropery.ExpandMethod = System.Windows.Forms.TreeListViewExpandMethod.IconDbleClick;
            this.treeListViewBPSPropery.Font = new System.Drawing.Font("SimSun", 8.830189F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeListViewBPSPropery.ForeColor = System.Drawing.SystemColors.WindowText;
            this.treeListViewBPSPropery.GridLines = true;
            this.treeListViewBPSPropery.HideSelection = false;
            this.treeListViewBPSPropery.Location = new System.Drawing.Point(0, 0);
            this.treeListViewBPSPropery.MultiSelect = false;
            this.treeListViewBPSPropery.Name = "treeListViewBPSPropery";
            this.treeListViewBPSPropery.PlusMinusLineColor = System.Drawing.Color.Gray;
            this.treeListViewBPSPropery.Size = new System.Drawing.Size(657, 305);
            this.treeListViewBPSPropery.SmallImageList = this.imageListTreeList;
            this.treeListViewBPSPropery.Sorting = System.Windows.Forms.SortOrder.None;
            this.treeListViewBPSPropery.TabIndex = 18;
            this.treeListViewBPSPropery.UseCompatibleStateImageBehavior = false;
            this.treeListViewBPSPropery.BeforeExpand += new System.Windows.Forms.TreeListViewCancelEventHandler(this.treeListViewlistViewBPSPropery_BeforeExpand);
            this.treeListViewBPSPropery.BeforeCollapse += new System.Windows.Forms.TreeListViewCancelEventHandler(this.treeListViewlistViewBPSPropery_BeforeCollapse);
            this.treeListViewBPSPropery.BeforeLabelEdit += new System.Windows.Forms.TreeListViewBeforeLabelEditEventHandler(this.treeListViewlistViewBPSPropery_BeforeLabelEdit);
            this.treeListViewBPSPropery.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListViewBPSPropery_MouseDown);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "\u3000  \u3000\u3000属性组|属性名称";
            this.columnHeader4.Width = 214;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "属性序号";
            this.columnHeader7.Width = 74;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "\u3000\u3000属于性值";
            this.columnHeader6.Width = 112;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "值类型";
            this.columnHeader8.Width = 98;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "最后更新日期";
            this.columnHeader9.Width = 127;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "INVENTORY_ITEM_ID";
            this.columnHeader10.Width = 0;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "ITEM_CATALOG_GROUP_ID";
            this.columnHeader11.Width = 0;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "ATTRIBUTE_GROUP_ID";
            this.columnHeader5.Width = 0;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "ATTRIBUTE_NAME";
            this.columnHeader12.Width = 0;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "IsModify";
            this.columnHeader21.Width = 0;
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "AttrID";
            this.columnHeader26.Width = 0;
            // 
            // imageListTreeList
            // 
            this.imageListTreeList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeList.ImageStream")));
            this.imageListTreeList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeList.Images.SetKeyName(0, "");
            this.imageListTreeList.Images.SetKeyName(1, "");
            this.imageListTreeList.Images.SetKeyName(2, "");
            this.imageListTreeList.Images.SetKeyName(3, "");
            this.imageListTreeList.Images.SetKeyName(4, "");
            this.imageListTreeList.Images.SetKeyName(5, "");
            this.imageListTreeList.Images.SetKeyName(6, "");
            this.imageListTreeList.Images.SetKeyName(7, "");
            this.imageListTreeList.Images.SetKeyName(8, "");
            this.imageListTreeList.Images.SetKeyName(9, "");
            this.imageListTreeList.Images.SetKeyName(10, "");
            // 
            // panelProp1
            // 
            this.panelProp1.Controls.Add(this.labelMeg);
            this.panelProp1.Controls.Add(this.toolStripBPSPropery);
            this.panelProp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProp1.Location = new System.Drawing.Point(0, 0);
            this.panelProp1.Name = "panelProp1";
            this.panelProp1.Size = new System.Drawing.Size(659, 27);
            this.panelProp1.TabIndex = 0;
            // 
            // labelMeg
            // 
            this.labelMeg.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelMeg.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelMeg.ForeColor = System.Drawing.Color.Maroon;
            this.labelMeg.Location = new System.Drawing.Point(107, 8);
            this.labelMeg.Name = "labelMeg";
            this.labelMeg.Size = new System.Drawing.Size(501, 16);
            this.labelMeg.TabIndex = 3;
            this.labelMeg.Click += new System.EventHandler(this.labelMeg_Click);
            // 
            // toolStripBPSPropery
            // 
            this.toolStripBPSPropery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBut_Modify,
            this.toolStripSeparator3,
            this.toolStripBut_Save});
            this.toolStripBPSPropery.Location = new System.Drawing.Point(0, 0);
            this.toolStripBPSPropery.Name = "toolStripBPSPropery";
            this.toolStripBPSPropery.Size = new System.Drawing.Size(659, 25);
            this.toolStripBPSPropery.TabIndex = 2;
            this.toolStripBPSPropery.Text = "toolStrip3";
            this.toolStripBPSPropery.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripBPSPropery_ItemClicked);
            // 
            // toolStripBut_Modify
            // 
            this.toolStripBut_Modify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBut_Modify.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_Modify.Image")));
            this.toolStripBut_Modify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBut_Modify.Name = "toolStripBut_Modify";
            this.toolStripBut_Modify.Size = new System.Drawing.Size(23, 22);
            this.toolStripBut_Modify.Text = "修改属性";
            this.toolStripBut_Modify.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBut_Save
            // 
            this.toolStripBut_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBut_Save.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_Save.Image")));
            this.toolStripBut_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBut_Save.Name = "toolStripBut_Save";
            this.toolStripBut_Save.Size = new System.Drawing.Size(23, 22);
            this.toolStripBut_Save.Text = "保存属性";
            this.toolStripBut_Save.Click += new System.EventHandler(this.toolStripBut_Save_Click);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.panel23);
            this.panel17.Controls.Add(this.panel22);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(0, 31);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(659, 323);
            this.panel17.TabIndex = 9;
            // 
            // panel23
            // 
            this.panel23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel23.Controls.Add(this.treeListViewMaterile);
            this.panel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel23.Location = new System.Drawing.Point(0, 26);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(659, 297);
            this.panel23.TabIndex = 4;
            // 
            // treeListViewMaterile
            // 
            this.treeListViewMaterile.AllowColumnReorder = true;
            this.treeListViewMaterile.AllowDrop = true;
            this.treeListViewMaterile.BackColor = System.Drawing.SystemColors.Window;
            this.treeListViewMaterile.BackgroundImageTiled = true;
            this.treeListViewMaterile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeListViewMaterile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader18,
            this.columnHeader23,
            this.columnHeader25,
            this.columnHeader27,
            this.columnHeader28,
            this.columnHeader29,
            this.columnHeader30,
            this.columnHeader31,
            this.columnHeader19,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader17,
            this.columnHeader20,
            this.columnHeader22,
            this.columnHeader24,
            this.columnHeader32,
            this.columnHeader33});
            treeListViewItemCollectionComparer2.Column = 0;
            treeListViewItemCollectionComparer2.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeListViewMaterile.Comparer = treeListViewItemCollectionComparer2;
            this.treeListViewMaterile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListViewMaterile.ExpandMethod = System.Windows.Forms.TreeListViewExpandMethod.IconDbleClick;
            this.treeListViewMaterile.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeListViewMaterile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.treeListViewMaterile.GridLines = true;
            this.treeListViewMaterile.HideSelection = false;
            this.treeListViewMaterile.Location = new System.Drawing.Point(0, 0);
            this.treeListViewMaterile.MultiSelect = false;
            this.treeListViewMaterile.Name = "treeListViewMaterile";
            this.treeListViewMaterile.PlusMinusLineColor = System.Drawing.Color.Gray;
            this.treeListViewMaterile.ShowItemToolTips = true;
            this.treeListViewMaterile.Size = new System.Drawing.Size(657, 295);
            this.treeListViewMaterile.SmallImageList = this.imageListTreeList;
            this.treeListViewMaterile.Sorting = System.Windows.Forms.SortOrder.None;
            this.treeListViewMaterile.TabIndex = 19;
            this.treeListViewMaterile.UseCompatibleStateImageBehavior = false;
            this.treeListViewMaterile.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.treeListViewMaterile_ItemSelectionChanged);
            this.treeListViewMaterile.BeforeLabelEdit += new System.Windows.Forms.TreeListViewBeforeLabelEditEventHandler(this.treeListViewMaterile_BeforeLabelEdit);
            this.treeListViewMaterile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListViewMaterile_MouseDown);
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "  \u3000  物料描述";
            this.columnHeader16.Width = 195;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "   数量";
            this.columnHeader18.Width = 91;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "物料单位";
            this.columnHeader23.Width = 83;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "用户物料类型";
            this.columnHeader25.Width = 97;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "ITEM_CATALOG_GROUP_ID";
            this.columnHeader27.Width = 0;
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = "物料类别";
            this.columnHeader28.Width = 77;
            // 
            // columnHeader29
            // 
            this.columnHeader29.Text = "最后更新日期";
            this.columnHeader29.Width = 113;
            // 
            // columnHeader30
            // 
            this.columnHeader30.Text = "物料GUID";
            this.columnHeader30.Width = 0;
            // 
            // columnHeader31
            // 
            this.columnHeader31.Text = "物料代码";
            this.columnHeader31.Width = 88;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "DEPARTMENT_CODE";
            this.columnHeader19.Width = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "节点GUId";
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "父物料的GUID";
            this.columnHeader2.Width = 0;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "结构类型名称";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "结构名称";
            this.columnHeader17.Width = 80;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "物料ID";
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "数据状态";
            this.columnHeader22.Width = 0;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "版本";
            // 
            // columnHeader32
            // 
            this.columnHeader32.Text = "非标物料原物料UGID";
            this.columnHeader32.Width = 0;
            // 
            // columnHeader33
            // 
            this.columnHeader33.Text = "非标物料原物料UGID";
            this.columnHeader33.Width = 0;
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.labelNoMatchMsg);
            this.panel22.Controls.Add(this.toolStripMaterile);
            this.panel22.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel22.Location = new System.Drawing.Point(0, 0);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(659, 26);
            this.panel22.TabIndex = 3;
            // 
            // labelNoMatchMsg
            // 
            this.labelNoMatchMsg.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelNoMatchMsg.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelNoMatchMsg.ForeColor = System.Drawing.Color.DarkRed;
            this.labelNoMatchMsg.Location = new System.Drawing.Point(106, 6);
            this.labelNoMatchMsg.Name = "labelNoMatchMsg";
            this.labelNoMatchMsg.Size = new System.Drawing.Size(501, 16);
            this.labelNoMatchMsg.TabIndex = 4;
            this.labelNoMatchMsg.Text = "*没有匹配的节点号";
            this.labelNoMatchMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelNoMatchMsg.Visible = false;
            // 
            // toolStripMaterile
            // 
            this.toolStripMaterile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBut_Add,
            this.toolStripSeparator2,
            this.toolStripBut_Del});
            this.toolStripMaterile.Location = new System.Drawing.Point(0, 0);
            this.toolStripMaterile.Name = "toolStripMaterile";
            this.toolStripMaterile.Size = new System.Drawing.Size(659, 25);
            this.toolStripMaterile.TabIndex = 1;
            this.toolStripMaterile.Text = "toolStrip2";
            this.toolStripMaterile.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMaterile_ItemClicked);
            // 
            // toolStripBut_Add
            // 
            this.toolStripBut_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBut_Add.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_Add.Image")));
            this.toolStripBut_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBut_Add.Name = "toolStripBut_Add";
            this.toolStripBut_Add.Size = new System.Drawing.Size(23, 22);
            this.toolStripBut_Add.Text = "增加设备";
            this.toolStripBut_Add.Click += new System.EventHandler(this.toolStripBut_Add_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBut_Del
            // 
            this.toolStripBut_Del.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBut_Del.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_Del.Image")));
            this.toolStripBut_Del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBut_Del.Name = "toolStripBut_Del";
            this.toolStripBut_Del.Size = new System.Drawing.Size(23, 22);
            this.toolStripBut_Del.Text = "删除设备";
            this.toolStripBut_Del.Click += new System.EventHandler(this.toolStripBut_Del_Click);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.label1);
            this.panel16.Controls.Add(this.textBoxValue);
            this.panel16.Controls.Add(this.label4);
            this.panel16.Controls.Add(this.comboCondtion);
            this.panel16.Controls.Add(this.label5);
            this.panel16.Controls.Add(this.label6);
            this.panel16.Controls.Add(this.comboField);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel16.Location = new System.Drawing.Point(0, 0);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(659, 31);
            this.panel16.TabIndex = 8;
            this.panel16.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Maroon;
            this.label1.Location = new System.Drawing.Point(14, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "查询设备";
            // 
            // textBoxValue
            // 
            this.textBoxValue.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxValue.Location = new System.Drawing.Point(483, 6);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(119, 21);
            this.textBoxValue.TabIndex = 5;
            this.textBoxValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxValue_KeyUp);
            this.textBoxValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxValue_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(274, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "查询条件:";
            // 
            // comboCondtion
            // 
            this.comboCondtion.FormattingEnabled = true;
            this.comboCondtion.Items.AddRange(new object[] {
            "等于",
            "包含于",
            "大于",
            "小于"});
            this.comboCondtion.Location = new System.Drawing.Point(336, 6);
            this.comboCondtion.Name = "comboCondtion";
            this.comboCondtion.Size = new System.Drawing.Size(81, 20);
            this.comboCondtion.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(437, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "查询值:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(80, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "查询字段:";
            // 
            // comboField
            // 
            this.comboField.FormattingEnabled = true;
            this.comboField.Items.AddRange(new object[] {
            "物料编码",
            "物料名称"});
            this.comboField.Location = new System.Drawing.Point(140, 6);
            this.comboField.Name = "comboField";
            this.comboField.Size = new System.Drawing.Size(115, 20);
            this.comboField.TabIndex = 0;
            // 
            // splitter4
            // 
            this.splitter4.Location = new System.Drawing.Point(305, 0);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(3, 688);
            this.splitter4.TabIndex = 2;
            this.splitter4.TabStop = false;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.panel21);
            this.panel14.Controls.Add(this.panel18);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(305, 688);
            this.panel14.TabIndex = 1;
            // 
            // panel21
            // 
            this.panel21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel21.Controls.Add(this.treeListViewPBS);
            this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel21.Location = new System.Drawing.Point(0, 2);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(305, 686);
            this.panel21.TabIndex = 7;
            // 
            // treeListViewPBS
            // 
            this.treeListViewPBS.AllowColumnReorder = true;
            this.treeListViewPBS.AllowDrop = true;
            this.treeListViewPBS.BackColor = System.Drawing.SystemColors.Window;
            this.treeListViewPBS.BackgroundImageTiled = true;
            this.treeListViewPBS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeListViewPBS.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15});
            treeListViewItemCollectionComparer3.Column = 0;
            treeListViewItemCollectionComparer3.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeListViewPBS.Comparer = treeListViewItemCollectionComparer3;
            this.treeListViewPBS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListViewPBS.ExpandMethod = System.Windows.Forms.TreeListViewExpandMethod.IconDbleClick;
            this.treeListViewPBS.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeListViewPBS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.treeListViewPBS.HideSelection = false;
            this.treeListViewPBS.Location = new System.Drawing.Point(0, 0);
            this.treeListViewPBS.MultiSelect = false;
            this.treeListViewPBS.Name = "treeListViewPBS";
            this.treeListViewPBS.PlusMinusLineColor = System.Drawing.Color.Gray;
            this.treeListViewPBS.ShowItemToolTips = true;
            this.treeListViewPBS.Size = new System.Drawing.Size(303, 684);
            this.treeListViewPBS.SmallImageList = this.imageListTreeList;
            this.treeListViewPBS.Sorting = System.Windows.Forms.SortOrder.None;
            this.treeListViewPBS.TabIndex = 20;
            this.treeListViewPBS.UseCompatibleStateImageBehavior = false;
            this.treeListViewPBS.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.treeListViewPBS_ItemSelectionChanged);
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "   项目名称|顶层物料";
            this.columnHeader13.Width = 142;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "结构类型";
            this.columnHeader14.Width = 73;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "结构名称";
            this.columnHeader15.Width = 71;
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.SystemColors.Window;
            this.panel18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel18.Location = new System.Drawing.Point(0, 0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(305, 2);
            this.panel18.TabIndex = 6;
            // 
            // skinEngine1
            // 
            this.skinEngine1.Active = false;
            this.skinEngine1.MenuFont = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinAllForm = false;
            this.skinEngine1.SkinDialogs = false;
            this.skinEngine1.SkinFile = "";
            // 
            // FormPBSQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 717);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.panel1);
            this.Name = "FormPBSQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PBS节点数据查询";
            this.Load += new System.EventHandler(this.FormPBSQuery_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel24.ResumeLayout(false);
            this.panel26.ResumeLayout(false);
            this.panelProp1.ResumeLayout(false);
            this.panelProp1.PerformLayout();
            this.toolStripBPSPropery.ResumeLayout(false);
            this.toolStripBPSPropery.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel23.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.toolStripMaterile.ResumeLayout(false);
            this.toolStripMaterile.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton LToolStripButton;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Panel panelProp1;
        private System.Windows.Forms.ToolStrip toolStripBPSPropery;
        private System.Windows.Forms.ToolStripButton toolStripBut_Modify;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripBut_Save;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel23;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.ToolStrip toolStripMaterile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripBut_Del;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboCondtion;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboField;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Panel panel18;
        public System.Windows.Forms.ImageList imageListTreeList;
        public System.Windows.Forms.TreeListView treeListViewBPSPropery;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        public System.Windows.Forms.TreeListView treeListViewPBS;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        public System.Windows.Forms.ToolStripButton toolButSeleMateri;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.Label labelMeg;
        public System.Windows.Forms.ToolStripButton toolStripBut_Add;
        public System.Windows.Forms.TreeListView treeListViewMaterile;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private System.Windows.Forms.ColumnHeader columnHeader28;
        private System.Windows.Forms.ColumnHeader columnHeader29;
        private System.Windows.Forms.ColumnHeader columnHeader30;
        private System.Windows.Forms.ColumnHeader columnHeader31;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.ColumnHeader columnHeader32;
        private System.Windows.Forms.ColumnHeader columnHeader33;
        private System.Windows.Forms.Label labelNoMatchMsg;
    }
}
