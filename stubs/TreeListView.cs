// Stand-in for the TreeListView control (a ListView whose rows form a tree), written from what
// FormPBSQuery and ProjBussiness use of it. The rows of expanded items are the ListView's own items,
// indented by level; a double-click opens or closes an item; a cell of the selected row is edited
// in the control that the BeforeLabelEdit handler hands back.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Only IconDbleClick is defined here; the real enum has other expand methods as well.
    /// </summary>
    public enum TreeListViewExpandMethod { IconDbleClick }

    public delegate void TreeListViewCancelEventHandler(object sender, TreeListViewCancelEventArgs e);

    public class TreeListViewCancelEventArgs : CancelEventArgs
    {
        public TreeListViewCancelEventArgs(TreeListViewItem item) { Item = item; }
        public TreeListViewItem Item { get; private set; }
    }

    public delegate void TreeListViewBeforeLabelEditEventHandler(object sender, TreeListViewBeforeLabelEditEventArgs e);

    public class TreeListViewBeforeLabelEditEventArgs : CancelEventArgs
    {
        public TreeListViewBeforeLabelEditEventArgs(TreeListViewItem item, int columnIndex)
        {
            Item = item;
            ColumnIndex = columnIndex;
        }
        public TreeListViewItem Item { get; private set; }
        public int ColumnIndex { get; private set; }
        public Control Editor { get; set; }
    }

    public class TreeListViewItemCollection : IEnumerable
    {
        public class TreeListViewItemCollectionComparer
        {
            public int Column { get; set; }
            public SortOrder SortOrder { get; set; }
        }

        private readonly List<TreeListViewItem> list = new List<TreeListViewItem>();
        private readonly TreeListView view;
        internal readonly TreeListViewItem parent;

        internal TreeListViewItemCollection(TreeListView view, TreeListViewItem parent)
        {
            this.view = view;
            this.parent = parent;
        }

        internal TreeListView TreeListView
        {
            get { return parent == null ? view : parent.TreeListView; }
        }

        public int Count { get { return list.Count; } }

        public TreeListViewItem this[int index] { get { return list[index]; } }

        public void Add(TreeListViewItem item)
        {
            TreeListView tree = TreeListView;
            bool shown = tree != null && (parent == null || parent.ListView == tree && parent.IsExpanded);
            int at = !shown ? 0 : parent == null ? tree.RowCount : parent.Index + 1 + TreeListView.OpenRows(parent).Count;
            item.owner = this;
            list.Add(item);
            if (shown)
            {
                List<TreeListViewItem> rows = TreeListView.OpenRows(item);
                rows.Insert(0, item);
                tree.ShowRows(at, rows);
            }
        }

        public void Clear()
        {
            while (list.Count > 0)
                Remove(list[0]);
        }

        internal void Remove(TreeListViewItem item)
        {
            if (item.ListView != null)
                TreeListView.HideRows(item.Index, TreeListView.OpenRows(item).Count + 1);
            list.Remove(item);
            item.owner = null;
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class TreeListViewItem : ListViewItem
    {
        internal TreeListViewItemCollection owner;
        private bool expanded;

        public TreeListViewItem() { Items = new TreeListViewItemCollection(null, this); }

        public TreeListViewItem(string text, int imageIndex) : base(text, imageIndex)
        {
            Items = new TreeListViewItemCollection(null, this);
        }

        public TreeListViewItemCollection Items { get; private set; }
        public TreeListViewItem Parent { get { return owner == null ? null : owner.parent; } }
        public int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }
        public bool IsExpanded { get { return expanded; } }

        internal TreeListView TreeListView
        {
            get { return owner == null ? null : owner.TreeListView; }
        }

        public void Expand()
        {
            if (!expanded)
                Toggle();
        }

        // Raises BeforeExpand or BeforeCollapse, then shows or hides the rows below this item.
        internal void Toggle()
        {
            TreeListView tree = TreeListView;
            if (tree != null && !tree.AllowToggle(this))
                return;
            bool shown = tree != null && ListView == tree;
            if (shown && expanded)
                tree.HideRows(Index + 1, TreeListView.OpenRows(this).Count);
            expanded = !expanded;
            if (shown && expanded)
                tree.ShowRows(Index + 1, TreeListView.OpenRows(this));
        }

        public override void Remove()
        {
            if (owner != null)
                owner.Remove(this);
        }
    }

    public class TreeListView : ListView
    {
        public TreeListView()
        {
            View = View.Details;
            Items = new TreeListViewItemCollection(this, null);
        }

        public new TreeListViewItemCollection Items { get; private set; }
        /// <summary>
        /// Stored but never used to order rows: items appear in the order they are added, while the
        /// real control sorts by this comparer's Column and SortOrder.
        /// </summary>
        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer { get; set; }
        /// <summary>
        /// Ignored: OnMouseDoubleClick toggles an item that has children on a double-click anywhere
        /// on its row, whereas in the real control IconDbleClick limits this to the item's icon.
        /// </summary>
        public TreeListViewExpandMethod ExpandMethod { get; set; }
        /// <summary>
        /// Kept only; this stub draws no plus-minus lines, unlike the real control, which draws
        /// them in this color.
        /// </summary>
        public Color PlusMinusLineColor { get; set; }
        // Cells are edited by this control, so the ListView's own label editing stays off.
        public new bool LabelEdit { get; set; }

        public event TreeListViewCancelEventHandler BeforeExpand;
        public event TreeListViewCancelEventHandler BeforeCollapse;
        public new event TreeListViewBeforeLabelEditEventHandler BeforeLabelEdit;

        internal int RowCount { get { return base.Items.Count; } }

        // The rows below an item while it is shown: its children and theirs, as far as they are expanded.
        internal static List<TreeListViewItem> OpenRows(TreeListViewItem item)
        {
            List<TreeListViewItem> rows = new List<TreeListViewItem>();
            if (item.IsExpanded)
            {
                foreach (TreeListViewItem child in item.Items)
                {
                    rows.Add(child);
                    rows.AddRange(OpenRows(child));
                }
            }
            return rows;
        }

        internal void ShowRows(int index, List<TreeListViewItem> rows)
        {
            foreach (TreeListViewItem row in rows)
            {
                row.IndentCount = row.Level;
                base.Items.Insert(index++, row);
            }
        }

        internal void HideRows(int index, int count)
        {
            for (int i = 0; i < count; i++)
            {
                base.Items[index].Selected = false;
                base.Items.RemoveAt(index);
            }
        }

        internal bool AllowToggle(TreeListViewItem item)
        {
            TreeListViewCancelEventArgs e = new TreeListViewCancelEventArgs(item);
            TreeListViewCancelEventHandler handler = item.IsExpanded ? BeforeCollapse : BeforeExpand;
            if (handler != null)
                handler(this, e);
            return !e.Cancel;
        }

        public List<TreeListViewItem> GetVisibleItems()
        {
            List<TreeListViewItem> rows = new List<TreeListViewItem>();
            foreach (TreeListViewItem row in base.Items)
                rows.Add(row);
            return rows;
        }

        public void ExpandAll()
        {
            foreach (TreeListViewItem item in Items)
                ExpandAll(item);
        }

        private static void ExpandAll(TreeListViewItem item)
        {
            item.Expand();
            foreach (TreeListViewItem child in item.Items)
                ExpandAll(child);
        }

        public TreeListViewItem GetItemAt(Point p)
        {
            return GetItemAt(p.X, p.Y) as TreeListViewItem;
        }

        public int GetColumnAt(Point p)
        {
            foreach (ColumnHeader column in Columns)
            {
                int left = ColumnLeft(column);
                if (p.X >= left && p.X < left + column.Width)
                    return column.Index;
            }
            return -1;
        }

        private int ColumnLeft(ColumnHeader column)
        {
            int left = RowCount > 0 ? base.Items[0].Bounds.X : 0;
            foreach (ColumnHeader c in Columns)
            {
                if (c.DisplayIndex < column.DisplayIndex)
                    left += c.Width;
            }
            return left;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TreeListViewItem item = GetItemAt(e.Location);
            if (item != null && item.Items.Count > 0)
                item.Toggle();
        }

        // A click on a cell of the row that is already selected edits that cell, when LabelEdit is
        // on (the MouseDown handlers set it for the clicked cell).
        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeListViewItem item = GetItemAt(e.Location);
            bool wasSelected = item != null && item.Selected;
            base.OnMouseDown(e);
            if (LabelEdit && wasSelected && e.Button == MouseButtons.Left && e.Clicks == 1)
                EditCell(item, GetColumnAt(e.Location));
        }

        // The editor covers the cell; when it loses the focus (Enter moves the focus back to the
        // list), its text goes into the cell and it is taken away.
        private void EditCell(TreeListViewItem item, int column)
        {
            if (column < 0)
                return;
            TreeListViewBeforeLabelEditEventArgs e = new TreeListViewBeforeLabelEditEventArgs(item, column);
            if (BeforeLabelEdit != null)
                BeforeLabelEdit(this, e);
            Control editor = e.Editor;
            if (e.Cancel || editor == null)
                return;
            editor.Bounds = new Rectangle(ColumnLeft(Columns[column]), item.Bounds.Y, Columns[column].Width, item.Bounds.Height);
            editor.KeyDown += delegate(object sender, KeyEventArgs k)
            {
                if (k.KeyCode == Keys.Enter)
                    Focus();
            };
            editor.Leave += delegate
            {
                item.SubItems[column].Text = editor.Text;
                Controls.Remove(editor);
                editor.Dispose();
            };
            Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
        }
    }
}
