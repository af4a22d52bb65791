namespace zallaNo.ProjForm
{
    partial class FormMaterielQuery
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolButSeleMateri = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButPrev = new System.Windows.Forms.ToolStripButton();
            this.toolLabelPage = new System.Windows.Forms.ToolStripLabel();
            this.toolButNext = new System.Windows.Forms.ToolStripButton();
            this.treeViewCatalog = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listViewMateri = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.treeListViewProperty = new System.Windows.Forms.TreeListView();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButSeleMateri,
            this.toolStripSeparator1,
            this.toolButPrev,
            this.toolLabelPage,
            this.toolButNext});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolButSeleMateri
            // 
            this.toolButSeleMateri.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolButSeleMateri.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.toolButSeleMateri.Name = "toolButSeleMateri";
            this.toolButSeleMateri.Size = new System.Drawing.Size(70, 22);
            this.toolButSeleMateri.Text = "[选择物料]";
            this.toolButSeleMateri.Visible = false;
            this.toolButSeleMateri.Click += new System.EventHandler(this.toolButSeleMateri_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButPrev
            // 
            this.toolButPrev.Name = "toolButPrev";
            this.toolButPrev.Size = new System.Drawing.Size(45, 22);
            this.toolButPrev.Text = "上一页";
            this.toolButPrev.Click += new System.EventHandler(this.toolButPrev_Click);
            // 
            // toolLabelPage
            // 
            this.toolLabelPage.Name = "toolLabelPage";
            this.toolLabelPage.Size = new System.Drawing.Size(50, 22);
            this.toolLabelPage.Text = "第0/0页";
            // 
            // toolButNext
            // 
            this.toolButNext.Name = "toolButNext";
            this.toolButNext.Size = new System.Drawing.Size(45, 22);
            this.toolButNext.Text = "下一页";
            this.toolButNext.Click += new System.EventHandler(this.toolButNext_Click);
            // 
            // treeViewCatalog
            // 
            this.treeViewCatalog.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewCatalog.HideSelection = false;
            this.treeViewCatalog.Location = new System.Drawing.Point(0, 25);
            this.treeViewCatalog.Name = "treeViewCatalog";
            this.treeViewCatalog.Size = new System.Drawing.Size(240, 636);
            this.treeViewCatalog.TabIndex = 1;
            this.treeViewCatalog.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCatalog_AfterSelect);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(240, 25);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 636);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listViewMateri);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.treeListViewProperty);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(243, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(741, 636);
            this.panel1.TabIndex = 3;
            // 
            // listViewMateri
            // 
            this.listViewMateri.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11});
            this.listViewMateri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMateri.FullRowSelect = true;
            this.listViewMateri.GridLines = true;
            this.listViewMateri.HideSelection = false;
            this.listViewMateri.Location = new System.Drawing.Point(0, 0);
            this.listViewMateri.MultiSelect = false;
            this.listViewMateri.Name = "listViewMateri";
            this.listViewMateri.Size = new System.Drawing.Size(741, 413);
            this.listViewMateri.TabIndex = 0;
            this.listViewMateri.UseCompatibleStateImageBehavior = false;
            this.listViewMateri.View = System.Windows.Forms.View.Details;
            this.listViewMateri.SelectedIndexChanged += new System.EventHandler(this.listViewMateri_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "物料描述";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "数量";
            this.columnHeader2.Width = 50;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "物料单位";
            this.columnHeader3.Width = 70;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "用户物料类型";
            this.columnHeader4.Width = 90;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "ITEM_CATALOG_GROUP_ID";
            this.columnHeader5.Width = 0;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "物料类别";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "最后更新日期";
            this.columnHeader7.Width = 110;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "物料代码";
            this.columnHeader8.Width = 90;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "物料ID";
            this.columnHeader9.Width = 60;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "物料GUID";
            this.columnHeader10.Width = 0;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "版本";
            this.columnHeader11.Width = 50;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 413);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(741, 3);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // treeListViewProperty
            // 
            this.treeListViewProperty.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20});
            this.treeListViewProperty.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeListViewProperty.GridLines = true;
            this.treeListViewProperty.HideSelection = false;
            this.treeListViewProperty.Location = new System.Drawing.Point(0, 416);
            this.treeListViewProperty.MultiSelect = false;
            this.treeListViewProperty.Name = "treeListViewProperty";
            this.treeListViewProperty.Size = new System.Drawing.Size(741, 220);
            this.treeListViewProperty.TabIndex = 2;
            this.treeListViewProperty.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "属性组|属性名称";
            this.columnHeader12.Width = 200;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "属性序号";
            this.columnHeader13.Width = 70;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "属性值";
            this.columnHeader14.Width = 120;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "值类型";
            this.columnHeader15.Width = 80;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "最后更新日期";
            this.columnHeader16.Width = 110;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "INVENTORY_ITEM_ID";
            this.columnHeader17.Width = 0;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "ITEM_CATALOG_GROUP_ID";
            this.columnHeader18.Width = 0;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "ATTRIBUTE_GROUP_ID";
            this.columnHeader19.Width = 0;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "ATTRIBUTE_NAME";
            this.columnHeader20.Width = 0;
            // 
            // FormMaterielQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeViewCatalog);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormMaterielQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "物料查询";
            this.Load += new System.EventHandler(this.FormMaterielQuery_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripButton toolButSeleMateri;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolButPrev;
        private System.Windows.Forms.ToolStripLabel toolLabelPage;
        private System.Windows.Forms.ToolStripButton toolButNext;
        private System.Windows.Forms.TreeView treeViewCatalog;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView listViewMateri;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.TreeListView treeListViewProperty;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
    }
}
