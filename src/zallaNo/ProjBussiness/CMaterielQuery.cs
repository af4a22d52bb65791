/*
 * Fills WinForms controls from Oracle views in three steps: a catalog tree loaded root-first and
 * filled one level per node on demand, a page of items for a chosen group or search filter, and a
 * two-level attribute tree for one chosen list item. Each query is built by string concatenation
 * and, except the count query, read row by row through TDBOperate.CreateReader, with one control
 * item per row. The static SQLStr field is scratch text that each method overwrites before use.
 * GetCount also keeps its result in the static count behind NNum. The attribute method reads
 * column 9 of the list item, so it depends on the column order that AddMaterile_ListView writes.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using zallaNo.CommClass;
using System.Drawing;
using System.Data.OracleClient;
using System.Resources;

namespace zallaNo.ProjBussiness
{
    class CMaterielQuery
    {
        /// <summary>
        /// Shared query text, so after any call it only holds the last query that ran; GetCount
        /// declares a local of the same name and leaves this field untouched.
        /// </summary>
        private static string SQLStr;

        /// <summary>
        /// Last count stored by GetCount, starting at 0; NNum can also overwrite it directly.
        /// </summary>
        private static int _nNum = 0;
        public static int NNum
        {
            set { _nNum = value; }
            get { return _nNum; }
        }

        // 设置TreeView节点
        public static void InitTreeViewRoot(TreeView _TreeView)
        {
            // Clearing first means a second call rebuilds the root level instead of appending
            // duplicates.
            _TreeView.Nodes.Clear();
              // Roots are the groups with no parent, ordered by id, so the tree order follows
              // group id.
              SQLStr = " select a.ITEM_CATALOG_GROUP_ID,a.CATALOG_CATEGORY from CUX_CAD_ITEM_CATALOG_GROUPS_V a "
                     + " where a.PARENT_CATALOG_GROUP_ID is null order by  a.ITEM_CATALOG_GROUP_ID ";
             
              using (OracleDataReader _dataReader = TDBOperate.CreateReader(SQLStr))
                  {
                  while (_dataReader.Read())
                  {
                      TreeNode _Node = new TreeNode();
                      _Node.ForeColor=Color.Blue;
                      _Node.StateImageIndex = 1;
                      _Node.NodeFont = new Font(_TreeView.Font, FontStyle.Bold);
                      // The group id kept in Tag is later concatenated straight into the child
                      // query and the list filter, so it must stay a bare numeric id.
                      _Node.Tag = _dataReader["ITEM_CATALOG_GROUP_ID"].ToString();
                      _Node.Text = _dataReader["CATALOG_CATEGORY"].ToString();
                      _TreeView.Nodes.Add(_Node);
                  }
               }
            
        }

        // 添加TreeView节点
        public static void AddItemCatalog_TreeView(TreeView _TreeView, TreeNode _TreeNode)
        {
            // Clearing the children first makes re-expanding a node reload one fresh level rather
            // than stacking copies.
            _TreeNode.Nodes.Clear();
            string ssTag = _TreeNode.Tag.ToString();
            // The parent id goes in unquoted, so the tag must be a numeric id like those set by
            // InitTreeViewRoot or this method.
            SQLStr ="select a.CATALOG_CATEGORY,a.ITEM_CATALOG_GROUP_ID from CUX_CAD_ITEM_CATALOG_GROUPS_V a where a.PARENT_CATALOG_GROUP_ID ="+ssTag;
            using (OracleDataReader _dataReader = TDBOperate.CreateReader(SQLStr))
                {
                    while (_dataReader.Read())
                    {
                        TreeNode _Node = new TreeNode();
                        _Node.ForeColor = Color.Blue;
                        _Node.StateImageIndex = 1;
                        _Node.NodeFont = new Font(_TreeView.Font, FontStyle.Bold);
                        _Node.Tag = _dataReader["ITEM_CATALOG_GROUP_ID"].ToString();
                        _Node.Text = _dataReader["CATALOG_CATEGORY"].ToString();
                        _TreeNode.Nodes.Add(_Node);
                    }
                    // The node is expanded even when no rows came back, leaving it open with no
                    // children.
                    _TreeNode.Expand();
                }
        }

        //添加listview节点
        public static int GetCount(string SITEM_CATALOG_GROUP_ID)
        {
            string SQLStr = " select count(*)　from CUX_CAD_ITEMS_V where  ITEM_CATALOG_GROUP_ID = "+SITEM_CATALOG_GROUP_ID;
            int nNum = TDBOperate.GetDataReadCount(SQLStr);
            // The count is also kept in the static field, so it can be read again through NNum
            // without rerunning the query.
            _nNum = nNum;
            return nNum;
        }
        /// <summary>
        /// Rows per page used by AddMaterile_ListView.
        /// </summary>
        private const int nListViewCount = 50;
        public static void AddMaterile_ListView(TreeNode _TreeNode, ListView _ListView, string SubSql, int nPage,bool isPartSearch)
        {
            _ListView.Items.Clear();

            // Page 1 gives start 0 and end 50, so rows 1 to 50; page 3 gives 100 and 150, so rows
            // 101 to 150. With nPage 0 or less the start is negative, and the method returns with
            // the list left empty.
            int nStartRowNum = (nPage - 1) * nListViewCount; //根据页数确定数据行号,用于确定sql
            if (nStartRowNum >= 0)
            {
                int nEndRowNum = nPage * nListViewCount;
                StringBuilder sb = new StringBuilder(200);
                sb.Append("select * from ");
                // The innermost select orders the rows, the middle one numbers them with rownum
                // and keeps those up to nEndRowNum, and the outer one drops the first
                // nStartRowNum; rownum is assigned as rows are returned, so the r > n test only
                // works one level out.
                sb.Append(" ( SELECT A.*, rownum r FROM ( select * from CUX_CAD_ITEMS_V");//sql分页
            // In part-search mode the node's group id always filters and SubSql is ANDed on;
            // otherwise SubSql alone is the where clause, and an empty SubSql pages through every
            // item.
            if (isPartSearch)
            {
                
                    sb.Append(" where ");
                    // _TreeNode is only used in this branch, so it may be null when isPartSearch
                    // is false.
                    sb.Append("ITEM_CATALOG_GROUP_ID= " + _TreeNode.Tag.ToString());
                    if (!string.IsNullOrEmpty(SubSql))
                    {
                        sb.Append(" and ");
                        sb.Append(SubSql);
                    }
            }
            else
            {
                if (!string.IsNullOrEmpty(SubSql))
                {
                    sb.Append(" where ");
                    sb.Append(SubSql);
                }
                
            }
                    // The order is applied inside the numbered subquery, which gives the pages a
                    // fixed order by inventory_item_id.
                    sb.Append(" order by inventory_item_id ) A");
                    sb.Append(" WHERE rownum <= " + nEndRowNum.ToString() + " ) WHERE r > " + nStartRowNum.ToString());
                    //使用oracledatareader替代oracledataadapter
                OracleDataReader _dataReader = TDBOperate.CreateReader(sb.ToString());
                try
                {
                    while (_dataReader.Read()) //填充待添加的数据行
                    {
                       ListViewItem _Item = new ListViewItem();
                       if (_dataReader["ITEM_TYPE"].ToString() == "非标设备")//让非标设备显示为粉色
                       {
                           _Item.BackColor = Color.Pink;
                           _Item.ForeColor = Color.Black;
                       }

                        _Item.Text = _dataReader["description"].ToString();
                        // Column layout: Text is the description (index 0), then quantity fixed at
                        // "1", unit, type, group id, category, update date, item number, item id,
                        // GUID and version, which puts the GUID at SubItems index 9.
                        _Item.SubItems.Add("1");
                        _Item.SubItems.Add(_dataReader["primary_unit_of_measure"].ToString());
                        _Item.SubItems.Add(_dataReader["ITEM_TYPE"].ToString());
                        _Item.SubItems.Add(_dataReader["ITEM_CATALOG_GROUP_ID"].ToString());
                        _Item.SubItems.Add(_dataReader["CATALOG_CATEGORY"].ToString());
                        _Item.SubItems.Add(_dataReader["last_update_date"].ToString());
                        _Item.SubItems.Add(_dataReader["item_number"].ToString());
                        _Item.SubItems.Add(_dataReader["inventory_item_id"].ToString());
                        _Item.SubItems.Add(_dataReader["GUID"].ToString());
                        _Item.SubItems.Add(_dataReader["ITEM_VERSION"].ToString());
                        _ListView.Items.Add(_Item);
                    }
                }
                finally
                {
                    _dataReader.Close();
                    _dataReader.Dispose();
                }
            }
        }

        //物料属性
        public static void AddMaterileProperty_TreeListView(TreeListView _TreeListView, ListViewItem _Item)
        {
            _TreeListView.Items.Clear();
            // Index 9 is the GUID column written by AddMaterile_ListView; single quotes are
            // doubled so the value fits inside the quoted SQL literal, for example ab'c becomes
            // ab''c.
            string _guid = _Item.SubItems[9].Text.Trim().Replace("'", "''");//物料guid
            // The first query lists each distinct attribute group of this item, and each group
            // becomes a bold blue parent row.
            SQLStr = "select distinct ATTRIBUTE_GROUP_ID,USER_GROUP_NAME from CUX_CAD_ITEM_ATTR_VALUES_V " +
                    " where guid = '" + _guid + "' order by  ATTRIBUTE_GROUP_ID";
             
              using (OracleDataReader _dataReader = TDBOperate.CreateReader(SQLStr))
                  {
                  while (_dataReader.Read()) //填充待添加的数据行
                  {
                      TreeListViewItem Ptree = new TreeListViewItem(_dataReader["USER_GROUP_NAME"].ToString(), 0);
                      Ptree.Tag = _dataReader["ATTRIBUTE_GROUP_ID"].ToString();
                      Ptree.Font = new Font(_TreeListView.Font, FontStyle.Bold);
                      Ptree.ForeColor = Color.Blue;
                      _TreeListView.Items.Add(Ptree);

                      // For each group, attribute values are joined to their definitions on group
                      // id and attribute name and ordered by SEQUENCE_GUI. Overwriting SQLStr here
                      // does not affect the outer loop, because its query has already run.
                      SQLStr = " select a.INVENTORY_ITEM_ID,a.ITEM_CATALOG_GROUP_ID, a.ATTRIBUTE_GROUP_ID, a.USER_GROUP_NAME,"
                              +"    a.USER_ATTRIBUTE_NAME,  a.USER_ATTRIBUTE_VALUE,a.LAST_UPDATE_DATE,a.ATTRIBUTE_NAME, b.SEQUENCE_GUI, b.DATA_TYPE"
                              +" from CUX_CAD_ITEM_ATTR_VALUES_V a,CUX_CAD_ITEM_ATTRIBUTES_V b "
                              +"  where  a.ATTRIBUTE_GROUP_ID = b.ATTRIBUTE_GROUP_ID_GUI "
                              +"      and a.ATTRIBUTE_NAME = b.ATTRIBUTE_NAME      and guid = '" + _guid + "' "
                              + "and ATTRIBUTE_GROUP_ID="+Ptree.Tag.ToString()+" order by  ATTRIBUTE_GROUP_ID,SEQUENCE_GUI";
                      using(OracleDataReader _childdataReader = TDBOperate.CreateReader(SQLStr))
                      {
                          while (_childdataReader.Read()) //填充待添加的数据行
                          {
                              TreeListViewItem Item = new TreeListViewItem(_childdataReader["USER_ATTRIBUTE_NAME"].ToString(), 5);
                              // The user attribute name is the row text, followed by the sequence,
                              // value, data type, update date, item id, catalog group id,
                              // attribute group id and attribute name.
                              Item.SubItems.Add(_childdataReader["SEQUENCE_GUI"].ToString());//增加序号
                              Item.SubItems.Add(_childdataReader["USER_ATTRIBUTE_VALUE"].ToString());
                              Item.SubItems.Add(_childdataReader["DATA_TYPE"].ToString());
                              Item.SubItems.Add(_childdataReader["LAST_UPDATE_DATE"].ToString());
                              Item.SubItems.Add(_childdataReader["INVENTORY_ITEM_ID"].ToString());
                              Item.SubItems.Add(_childdataReader["ITEM_CATALOG_GROUP_ID"].ToString());
                              Item.SubItems.Add(_childdataReader["ATTRIBUTE_GROUP_ID"].ToString());
                              Item.SubItems.Add(_childdataReader["ATTRIBUTE_NAME"].ToString());
                              Item.Font = new Font(_TreeListView.Font, FontStyle.Bold);
                              Item.ForeColor = Color.Black;
                              // Each child is added under its group row, which gives the tree its
                              // two levels.
                              Ptree.Items.Add(Item);
                          }
                      }
                      
                  }
              }
            
        }

    }
}
