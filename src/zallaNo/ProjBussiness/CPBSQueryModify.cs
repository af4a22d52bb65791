/*
 * Builds and edits the PBS material trees shown in TreeListView controls. It reads projects,
 * structures, items and attribute values from Oracle views and adds components kept in an XML
 * document reached through ComDocXML. Rows built by AddChildPBS_MaterileData, FromXMLToXML and
 * AddMateriel_PBS_XML share a positional column layout (item type at 3, material guid at 7, node
 * guid at 10, structure type and name at 12 and 13, origin flag at 15), and later methods read
 * those columns by index. Adding a component, deleting one, changing a quantity or saving property
 * values changes COMPONENT, ITEM, GROUP and ATTRIBUTE elements in that document. SQLStr holds the
 * latest statement text, and ListPropGroupData carries XML property values from
 * AddPropertyGroup_TreeListView_XML to GetPropertyValue.
 */
namespace zallaNo.ProjBussiness
{
    using System;
    using System.Windows.Forms;
    using zallaNo.CommClass;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Data.OracleClient;
    using System.Xml;
    using System.Text;

    /// <summary>
    /// Has only static members, so the statement text and the property cache below are shared by
    /// every caller.
    /// </summary>
    internal class CPBSQueryModify
    {
        /// <summary>
        /// Index of the row column that holds the item type; rows whose text there is "非标设备" take
        /// the paths that keep their data in the XML document.
        /// </summary>
        private const int nFBItemIndex = 3;
        /// <summary>
        /// Flat cache of attribute values read from an ITEM element, matched on material guid,
        /// group id and attribute id. AddPropertyGroup_TreeListView_XML rebuilds it for "非标设备" rows
        /// and GetPropertyValue searches it. Being static, its entries last between calls until the
        /// next rebuild clears them.
        /// </summary>
        private static List<CPropGroupData> ListPropGroupData = new List<CPropGroupData>();
        /// <summary>
        /// Text of the most recent SQL statement; each query builder overwrites it, also inside
        /// nested reader loops, after the outer reader has already been created from it.
        /// </summary>
        private static string SQLStr;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null comes back as null, which string concatenation then treats as empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds one bold blue root per project to the view and puts that project's top material
        /// under it. It then selects the node for SProjectNumber and returns it through
        /// selectedItem, or null when no project number matches.
        /// </summary>
        public static void InitTopMateri_TreeListView(TreeListView _TreeListView, string SProjectNumber, out TreeListViewItem selectedItem)
        {
            TreeListViewItem item = null;
            // distinct runs over all three selected columns, so a project number with more than
            // one name or long name yields more than one root.
            SQLStr = "select distinct a.PROJECT_NUMBER,b.NAME,b.LONG_NAME from CUX_CAD_PROJECT_PBS_V a,CUX_CAD_PROJECTS_V b " +
                     " where a.PROJECT_NUMBER = b.PROJECT_NUMBER " +
                     " order by b.NAME";
            using (OracleDataReader dr = TDBOperate.CreateReader(SQLStr))
            {
                while (dr.Read())
                {
                    TreeListViewItem _projectItem;
                    _projectItem = new TreeListViewItem(dr["NAME"].ToString(), 8);
                    _projectItem.Font = new System.Drawing.Font(_TreeListView.Font, FontStyle.Bold);
                    _projectItem.ForeColor = Color.Blue;
                    _projectItem.ToolTipText = "项目名称: " + dr["LONG_NAME"].ToString();
                    // The project number kept in Tag is what the per-project query below reads
                    // back.
                    _projectItem.Tag = dr["PROJECT_NUMBER"].ToString();
                    _TreeListView.Items.Add(_projectItem);
                    if (!string.IsNullOrEmpty(SProjectNumber))
                    {
                        // Each match overwrites item, so when several roots carry the requested
                        // number the last one read is selected.
                        if (SProjectNumber.Equals(dr["PROJECT_NUMBER"].ToString()))
                        {
                            item = _projectItem;
                        }
                    }
 
                    // Top material of this project: the PBS row joined to its item record by
                    // inventory item id.
                    SQLStr = " select b.GUID,a.ASSEMBLY_ITEM_ID,a.assembly_item_guid,a.PROJECT_NUMBER,a.PROJECT_ID," +
                             " b.ITEM_NUMBER,b.description,a.STRUCTURE_TYPE_NAME,a.STRUCT_NAME " +
                             " from CUX_CAD_PROJECT_PBS_V a,CUX_CAD_ITEMS_V b " +
                             " where a.ASSEMBLY_ITEM_ID = b.INVENTORY_ITEM_ID and PROJECT_NUMBER='" + SqlText(_projectItem.Tag.ToString()) + "'";
                    using (OracleDataReader dr1 = TDBOperate.CreateReader(SQLStr))
                    {
                        // Only the first returned row is used; a project with no matching row
                        // keeps a root without children.
                        if (dr1.Read())
                        {
                            TreeListViewItem _topItem;
                            _topItem = new TreeListViewItem(dr1["ITEM_NUMBER"].ToString(), 9);
                            // Top rows use their own columns (1 structure type, 2 structure name,
                            // 3 item guid), not the layout of the child rows built later.
                            _topItem.SubItems.Add(dr1["STRUCTURE_TYPE_NAME"].ToString());         //库文件
                            _topItem.SubItems.Add(dr1["STRUCT_NAME"].ToString());                 //PBS文件
                            _topItem.SubItems.Add(dr1["GUID"].ToString());                        //GUID
                            _topItem.Font = new System.Drawing.Font(_TreeListView.Font, FontStyle.Bold);
                            _topItem.ForeColor = Color.Blue;
                            _topItem.ToolTipText = "顶层物料描述: " + dr1["description"].ToString();
                            CPBSRecordData _CPBSRecordData = new CPBSRecordData();
                            // Parsed only when non-empty, so a null id leaves nASSEMBLY_ITEM_ID at
                            // its default.
                            if (!string.IsNullOrEmpty(dr1["ASSEMBLY_ITEM_ID"].ToString()))
                                _CPBSRecordData.nASSEMBLY_ITEM_ID = int.Parse(dr1["ASSEMBLY_ITEM_ID"].ToString());
                            _CPBSRecordData.sSTRUCTURE_TYPE_NAME = dr1["STRUCTURE_TYPE_NAME"].ToString();
                            _CPBSRecordData.sSTRUCT_NAME = dr1["STRUCT_NAME"].ToString();
                            _CPBSRecordData.sMateGuid = dr1["assembly_item_guid"].ToString();
                            // "-1" stands for a node with no PBS node and no parent material;
                            // IsTOP makes AddChildPBS_MaterileData clear the view and FromXMLToXML
                            // look under the PBS element.
                            _CPBSRecordData.sNodeGuid = "-1";
                            _CPBSRecordData.sPMateGuid = "-1";
                            _CPBSRecordData.IsTOP = true;

                            _topItem.Tag = _CPBSRecordData; 

                            _projectItem.Items.Add(_topItem);
                        }
                    }
                }
            }

            // For a matching project that has a top material, that top row is focused, selected
            // and highlighted and the project is expanded. For a matching project without
            // children, the project node itself is selected and returned.
            if (item != null)
            {
                _TreeListView.Select();
                if (item.Items.Count > 0)
                {
                    item.Items[0].Focused = true;
                    item.Items[0].Selected = true;
                    item.Expand();
                    // Paints every cell of the chosen top row Lavender.
                    foreach (ListViewItem.ListViewSubItem var in item.Items[0].SubItems)
                    {
                        var.BackColor = Color.Lavender;
                    }
                    selectedItem = item.Items[0];
                }
                else
                {
                    item.Selected = true;
                    selectedItem = item;
                }       
            }
            else
                selectedItem = null;
        }

        /// <summary>
        /// 根据空间号,查询对应PBS物料的下级树。
        /// </summary>
        public static List<CPBSRecordData> GetPBSSubTreeBySpaceNumber(string spaceNumber)
        {
            // An empty or null space number returns null without running a query.
            if (string.IsNullOrEmpty(spaceNumber))
                return null;

            OracleDataReader reader = null;
            StringBuilder sb = new StringBuilder(500);
            sb.Append("select ");
            sb.Append("COMPONENT_ITEM_ID,STRUCTURE_TYPE_NAME,STRUCT_NAME,Guid,COMPONENT_ITEM_GUID,PARENT_ITEM_GUID");
            sb.Append(" from ");
            sb.Append(" CUX_CAD_PBS_STRUCTURES_V ");                               //PBS视图
            // Hierarchical Oracle query. It starts at rows whose PBS_PLACE_NUMBER equals the space
            // number, and each later row is one whose COMPONENT_ITEM_GUID equals the
            // PARENT_ITEM_GUID of the row before it. A start row with parent guid P1 is followed
            // by the row whose component guid is P1, then by the row whose component guid is that
            // row's parent guid, and so on.
            sb.Append(" start with ");
            sb.Append(" PBS_PLACE_NUMBER ='");
            sb.Append(SqlText(spaceNumber));
            sb.Append("'");
            sb.Append(" connect by prior " );
            sb.Append(" PARENT_ITEM_GUID = COMPONENT_ITEM_GUID");
            
            try
            {
                reader = TDBOperate.CreateReader(sb.ToString());
                // A null reader gives null, while a query with no rows gives an empty list.
                if (reader != null)
                {
                    List<CPBSRecordData> returnList = new List<CPBSRecordData>();
                    while (reader.Read())
                    {
                        CPBSRecordData _CPBSRecordData = new CPBSRecordData();

                        int columnIndex = reader.GetOrdinal("COMPONENT_ITEM_ID");
                        // Each column is copied only when it is not DBNull, so a missing value
                        // leaves the record's field at its default.
                        if (!reader.IsDBNull(columnIndex))
                        {
                            _CPBSRecordData.nCOMPONENT_ITEM_ID = reader.GetInt32(columnIndex);
                        }
                        columnIndex = reader.GetOrdinal("STRUCTURE_TYPE_NAME");
                        if (!reader.IsDBNull(columnIndex))
                        {
                            _CPBSRecordData.sSTRUCTURE_TYPE_NAME = reader.GetString(columnIndex);
                        }
                        columnIndex = reader.GetOrdinal("STRUCT_NAME");
                        if (!reader.IsDBNull(columnIndex))
                        {
                            _CPBSRecordData.sSTRUCT_NAME = reader.GetString(columnIndex);
                        }
                        columnIndex = reader.GetOrdinal("Guid");
                        if (!reader.IsDBNull(columnIndex))
                        {
                            _CPBSRecordData.sNodeGuid = reader.GetString(columnIndex);
                        }
                        columnIndex = reader.GetOrdinal("COMPONENT_ITEM_GUID");
                        if (!reader.IsDBNull(columnIndex))
                        {
                            _CPBSRecordData.sMateGuid = reader.GetString(columnIndex);
                        }
                        columnIndex = reader.GetOrdinal("PARENT_ITEM_GUID");
                        if (!reader.IsDBNull(columnIndex))
                        {
                            _CPBSRecordData.sPMateGuid = reader.GetString(columnIndex);
                        }
                        returnList.Add(_CPBSRecordData);
                    }
                    return returnList;
                }
                return null;
            }
            catch
            {
                // Exceptions reach the caller unchanged; the finally block still closes the
                // reader.
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        private static bool Insert_CUX_CAD_PBS_STRUCTURES_T(System.Windows.Forms.ListViewItem InsertItem, System.Windows.Forms.TreeListViewItem SelTopChildItem, System.Windows.Forms.TreeListViewItem SelTopItem, XmlDocument xmldocm, bool isFBSB)
        {
            bool Reuslt = false;
            string stmp = Guid.NewGuid().ToString();
            string sDate = TCommFunction.DateTimeToSQLStr(TDBOperate.GetServerDateTime());
            int iBILL_SEQUENCE_ID = TCommFunction.GetMaxNO("CUX_CAD_PBS_STRUCTURES_V", "BILL_SEQUENCE_ID");

            // Returns true only if ExecData returns without throwing; any exception is swallowed
            // and reported as false.
            try
            {
                TDBOperate.ExecData(SQLStr);
                Reuslt = true;
            }
            catch
            {
            }


            return Reuslt;
        }

        /// <summary>
        /// Sets the change flag in column 9 back to "0" for every visible row below the top level;
        /// this is the same flag SaveBPSProperyValue_XML tests for "1". Level-0 group headers are
        /// skipped because they have no subitems.
        /// </summary>
        private static void SetTreeListView(TreeListView _TreeListView)
        {
            TreeListViewItem[] items = _TreeListView.GetVisibleItems().ToArray();
            for (int i = 0; i < items.Length;i++ )
            {
                if (items[i].Level == 0)
                {
                    continue;
                }
                items[i].SubItems[9].Text = "0";
            }
        }

        /// <summary>
        /// 选中PBS，添加相应的物料
        /// </summary>
        public static void AddChildPBS_MaterileData(CPBSRecordData _CPBSRecordData, TreeListView _TreeListView, TreeListViewItem MaterItem, TreeListViewItem _PItemNode,string SubSql)
        {
            // A top record rebuilds the whole view, so existing rows are cleared first; a non-top
            // record appends under MaterItem.
            if (_CPBSRecordData.IsTOP)
                _TreeListView.Items.Clear();

            //空间物料
            string grobwhere = "";
            // Selects the children of the record's material that lie in the same structure type
            // and structure name; all three values pass through SqlText.
            grobwhere = " and  a.PARENT_ITEM_GUID='" + SqlText(_CPBSRecordData.sMateGuid.ToString()) + "'" +
                        "  and  a.STRUCTURE_TYPE_NAME ='" + SqlText(_CPBSRecordData.sSTRUCTURE_TYPE_NAME) + "'" +
                        "  and  a.STRUCT_NAME ='" + SqlText(_CPBSRecordData.sSTRUCT_NAME) + "' ";

            SQLStr = " select b.ITEM_VERSION,a.COMPONENT_ITEM_GUID,PARENT_ITEM_GUID,a.GUID,a.COMPONENT_QUANTITY,a.STRUCTURE_TYPE_NAME,a.STRUCT_NAME,a.PARENT_ITEM_GUID,b.inventory_item_id,b.item_number,b.description,b.primary_unit_of_measure,b.ITEM_TYPE,b.ITEM_CATALOG_GROUP_ID,b.item_category, nvl(a.COMPONENT_QUANTITY,0) as COMPONENT_QUANTITY,a.guid,a.BILL_SEQUENCE_ID,a.COMPONENT_ITEM_ID,a.DISABLE_DATE,a.DEPARTMENT_CODE " +
                       " from CUX_CAD_PBS_STRUCTURES_V a " + //PBS视图
                       "   , CUX_CAD_ITEMS_V b " +
                       " where ";
            SQLStr = SQLStr + " a.COMPONENT_ITEM_GUID = b.GUID " + grobwhere;
            // SubSql is appended as it is after the where conditions, so it must be a fragment
            // that continues them, for example one that starts with and.
            if (!string.IsNullOrEmpty(SubSql))
            {
                SQLStr = " select b.ITEM_VERSION,a.COMPONENT_ITEM_GUID,PARENT_ITEM_GUID,a.GUID,a.COMPONENT_QUANTITY,a.STRUCTURE_TYPE_NAME,a.STRUCT_NAME,a.PARENT_ITEM_GUID,a.COMPONENT_ITEM_GUID,b.inventory_item_id,b.item_number,b.description,b.primary_unit_of_measure,b.ITEM_TYPE,b.ITEM_CATALOG_GROUP_ID,b.item_category, nvl(a.COMPONENT_QUANTITY,0) as COMPONENT_QUANTITY,a.guid,a.BILL_SEQUENCE_ID,a.COMPONENT_ITEM_ID,a.DISABLE_DATE,a.DEPARTMENT_CODE " +
                         " from CUX_CAD_PBS_STRUCTURES_V a " + //PBS视图
                         "   , CUX_CAD_ITEMS_V b " +
                         " where ";
                SQLStr = SQLStr + " a.COMPONENT_ITEM_GUID = b.GUID " + grobwhere + SubSql;

            }

            using (OracleDataReader reader = TDBOperate.CreateReader(SQLStr))
            {
                while (reader.Read())
                {
                    TreeListViewItem _NewItem;
                    // Column layout that later code reads by index: 1 quantity, 2 unit, 3 item
                    // type, 4 catalog group, 5 category, 6 disable date, 7 material guid, 8 item
                    // number, 9 department, 10 PBS node guid, 11 parent guid, 12 structure type,
                    // 13 structure name, 14 component item id, 15 origin flag, 16 version, 17
                    // material guid again.
                    _NewItem = new TreeListViewItem(reader["description"].ToString(), 9);
                    _NewItem.SubItems.Add(reader["COMPONENT_QUANTITY"].ToString());
                    _NewItem.SubItems.Add(reader["primary_unit_of_measure"].ToString());
                    _NewItem.SubItems.Add(reader["ITEM_TYPE"].ToString());
                    _NewItem.SubItems.Add(reader["ITEM_CATALOG_GROUP_ID"].ToString());
                    _NewItem.SubItems.Add(reader["item_category"].ToString());
                    _NewItem.SubItems.Add(reader["DISABLE_DATE"].ToString());
                    _NewItem.SubItems.Add(reader["COMPONENT_ITEM_GUID"].ToString());
                    _NewItem.SubItems.Add(reader["ITEM_NUMBER"].ToString());
                    _NewItem.SubItems.Add(reader["DEPARTMENT_CODE"].ToString());
                    _NewItem.SubItems.Add(reader["Guid"].ToString());
                    _NewItem.SubItems.Add(reader["PARENT_ITEM_GUID"].ToString());
                    _NewItem.SubItems.Add(reader["STRUCTURE_TYPE_NAME"].ToString());
                    _NewItem.SubItems.Add(reader["STRUCT_NAME"].ToString());
                    _NewItem.SubItems.Add(reader["COMPONENT_ITEM_ID"].ToString());
                    // Origin flag "0" marks a row read from the PBS view; DeleteMateriel_PBS
                    // refuses such rows, while rows built from the XML carry "1".
                    _NewItem.SubItems.Add("0");
                    _NewItem.SubItems.Add(reader["ITEM_VERSION"].ToString());//物料版本
                    _NewItem.SubItems.Add(reader["COMPONENT_ITEM_GUID"].ToString());
                    _NewItem.Font = new System.Drawing.Font(_TreeListView.Font, FontStyle.Bold);
                    _NewItem.ForeColor = Color.Blue;
                    _NewItem.ToolTipText = "物料说明: " + reader["description"].ToString();
                    CPBSRecordData _NewRecordData = new CPBSRecordData();
                    if (!string.IsNullOrEmpty(reader["COMPONENT_ITEM_ID"].ToString()))
                        _NewRecordData.nCOMPONENT_ITEM_ID = int.Parse(reader["COMPONENT_ITEM_ID"].ToString());
                    _NewRecordData.sSTRUCTURE_TYPE_NAME = reader["STRUCTURE_TYPE_NAME"].ToString();
                    _NewRecordData.sSTRUCT_NAME = reader["STRUCT_NAME"].ToString();
                    _NewRecordData.sNodeGuid = (reader["Guid"].ToString());
                    _NewRecordData.sMateGuid = reader["COMPONENT_ITEM_GUID"].ToString();
                    _NewRecordData.sPMateGuid = reader["PARENT_ITEM_GUID"].ToString();
                    _NewRecordData.IsTOP = false;
                    _NewItem.Tag = _NewRecordData;

                    // The "非标设备" item type is drawn black on pink; elsewhere the same text in
                    // column 3 picks the XML-backed paths.
                    if (reader["ITEM_TYPE"].ToString() == "非标设备")
                    {
                        _NewItem.BackColor = Color.Pink;
                        _NewItem.ForeColor = Color.Black;
                    }

                    // Children of a top record go to the view root when MaterItem is null,
                    // otherwise under _PItemNode; children of any other record go under MaterItem,
                    // which then has to be non-null.
                    if (_CPBSRecordData.IsTOP)
                    {
                        if (MaterItem == null)
                        {
                            _TreeListView.Items.Add(_NewItem);
                            _TreeListView.ExpandAll();
                        }
                        else
                        {
                            _PItemNode.Items.Add(_NewItem);
                            _PItemNode.Expand();
                        }
                    }
                    else
                    {
                        MaterItem.Items.Add(_NewItem);
                        MaterItem.Expand();
                    }
                }
            }
            // With no XML file name set, only database rows are shown; otherwise components from
            // the XML are appended after them.
            if (string.IsNullOrEmpty(TDBOperate.g_StrXMLFileName.Trim()))
            {
                return;
            }
            // For a top record FromXMLToXML gets isTOP true and adds its rows at the view root, so
            // the _PItemNode passed here is not used there.
            if (_CPBSRecordData.IsTOP)
            {
                FromXMLToXML(_CPBSRecordData, _TreeListView, _PItemNode, true, SubSql);
            }
            else
            {
                FromXMLToXML(_CPBSRecordData, _TreeListView, MaterItem, false, SubSql);
            }
        }
         /// <summary>
        /// 选中物料，显示物料的相关属性
        /// </summary>
        public static void AddPropertyGroup_TreeListView(global::System.Windows.Forms.TreeListView _TreeListView, CPBSRecordData _CPBSRecordData)
        {
            // Rebuilds the property view from the database alone. Each attribute group of the
            // material becomes a bold blue header, with its attributes as children ordered by
            // SEQUENCE_GUI.
            _TreeListView.Items.Clear();
            String MateGuID = _CPBSRecordData.sMateGuid.ToString();
            string ITEM_ID = _CPBSRecordData.nCOMPONENT_ITEM_ID.ToString();

            // Each group id is stored in its header's Tag and put unquoted into the attribute
            // query below.
            SQLStr = "select distinct ATTRIBUTE_GROUP_ID,USER_GROUP_NAME,GUID from CUX_CAD_ITEM_ATTR_VALUES_V "
                + " where GUID = '" + SqlText(MateGuID) + "' order by  ATTRIBUTE_GROUP_ID";       //视图，CUX_CAD_ITEM_ATTR_VALUES
            using (OracleDataReader reader = TDBOperate.CreateReader(SQLStr))
            {
                while (reader.Read())
                {
                    TreeListViewItem _NewItem;
                    _NewItem = new TreeListViewItem(reader["USER_GROUP_NAME"].ToString(), 0);
                    _NewItem.Tag = reader["ATTRIBUTE_GROUP_ID"].ToString();
                    _NewItem.Font = new System.Drawing.Font(_TreeListView.Font, FontStyle.Bold);
                    _NewItem.ForeColor = Color.Blue;
                    _TreeListView.Items.Add(_NewItem);
                    // Attributes are joined to their definitions by group id and attribute name to
                    // obtain SEQUENCE_GUI and DATA_TYPE.
                    SQLStr = " select a.INVENTORY_ITEM_ID,a.ITEM_CATALOG_GROUP_ID, a.ATTRIBUTE_GROUP_ID, a.USER_GROUP_NAME,    " +
                             " a.USER_ATTRIBUTE_NAME,  a.USER_ATTRIBUTE_VALUE,a.LAST_UPDATE_DATE,a.ATTRIBUTE_NAME, b.SEQUENCE_GUI, b.DATA_TYPE" +
                             " from CUX_CAD_ITEM_ATTR_VALUES_V a,CUX_CAD_ITEM_ATTRIBUTES_V b " + //视图，
                             " where " +
                             "  a.ATTRIBUTE_GROUP_ID = b.ATTRIBUTE_GROUP_ID_GUI " +
                             "  and a.ATTRIBUTE_NAME = b.ATTRIBUTE_NAME " +
                             "  and guid = '" + SqlText(MateGuID) + "' " +
                             " and ATTRIBUTE_GROUP_ID=" + _NewItem.Tag.ToString() + " order by  ATTRIBUTE_GROUP_ID,SEQUENCE_GUI";
                    using (OracleDataReader dr = TDBOperate.CreateReader(SQLStr))
                    {
                        while (dr.Read())
                        {
                            // Attribute row columns: 1 sequence, 2 value, 3 data type, 4 last
                            // update, 5 inventory id, 6 catalog group, 7 group id, 8 attribute
                            // name, 9 change flag starting at "0"; this layout has no column 10.
                            TreeListViewItem pp = new TreeListViewItem(dr["USER_ATTRIBUTE_NAME"].ToString(), 5);
                            pp.SubItems.Add(dr["SEQUENCE_GUI"].ToString());
                            pp.SubItems.Add(dr["USER_ATTRIBUTE_VALUE"].ToString());
                            pp.SubItems.Add(dr["DATA_TYPE"].ToString());
                            pp.SubItems.Add(dr["LAST_UPDATE_DATE"].ToString());
                            pp.SubItems.Add(dr["INVENTORY_ITEM_ID"].ToString());
                            pp.SubItems.Add(dr["ITEM_CATALOG_GROUP_ID"].ToString());
                            pp.SubItems.Add(dr["ATTRIBUTE_GROUP_ID"].ToString());
                            pp.SubItems.Add(dr["ATTRIBUTE_NAME"].ToString());
                            pp.SubItems.Add("0");
                            pp.Font = new System.Drawing.Font(_TreeListView.Font, FontStyle.Bold);
                            pp.ForeColor = Color.Black;
                            _NewItem.Items.Add(pp);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 根据关键字获取Document下节点
        /// </summary>
        private static XmlNode GetXMLNode(CPBSRecordData _CPBSRecordData)
        {
            // Finds the material's element under the ITEMS node by material guid, structure type
            // and structure name; returns null when either ITEMS or that element is missing.
            string sMateGuid = _CPBSRecordData.sMateGuid;
            string SSTRUCTURE_TYPE_NAME = _CPBSRecordData.sSTRUCTURE_TYPE_NAME;
            string SSTRUCT_NAME = _CPBSRecordData.sSTRUCT_NAME;
            XmlNode pp = null;
            ComDocXML.QueryXMLDocNode("ITEMS", ref pp);
            if (pp == null) return null;
            XmlNode _xmlNode = null; ;
            ComDocXML.FromNodeAttrValueIsExist(pp, sMateGuid, SSTRUCTURE_TYPE_NAME, SSTRUCT_NAME, ref _xmlNode);
            if (_xmlNode == null) return null;
            return _xmlNode;
        }

        /// <summary>
        /// Writes edited attribute values of a "非标设备" material back into its ITEM element; any
        /// other material returns at once. Whenever it returns, the result is true, including when
        /// ITEMS or the element is not found.
        /// </summary>
        public static bool SaveBPSProperyValue_XML(TreeListView _TreeListViewProp, CPBSRecordData _PBSRecordData, bool IsFBSB)
        {
            bool Result = true;
            if (IsFBSB == false)
            {             
                //空间物料
                return Result;

            }
            
            string sMateGuid = _PBSRecordData.sMateGuid;
            string SSTRUCTURE_TYPE_NAME = _PBSRecordData.sSTRUCTURE_TYPE_NAME;
            string SSTRUCT_NAME = _PBSRecordData.sSTRUCT_NAME;
            XmlNode pp = null;
            ComDocXML.QueryXMLDocNode("ITEMS", ref pp);
            if (pp == null) return Result;
            XmlNode _xmlNode = null; ;
            ComDocXML.FromNodeAttrValueIsExist(pp, sMateGuid, SSTRUCTURE_TYPE_NAME, SSTRUCT_NAME, ref _xmlNode);
            if (_xmlNode == null) return Result;

            List<string> IDList = new List<string>();

            // Only attribute rows whose flag column 9 reads "1" are written; level-0 headers and
            // rows still at "0" are skipped. Columns 10, 2 and 7 hold attribute id, value and
            // group id, as AddPropertyGroup_TreeListView_XML builds them.
            TreeListViewItem[] items = _TreeListViewProp.GetVisibleItems().ToArray();
            for (int i = 0; i < items.Length;i++ )
            {
                if (items[i].Level == 0)
                {
                    continue;
                }

                if (items[i].SubItems[9].Text != "1")
                {
                    continue;
                }
                string strPropID = items[i].SubItems[10].Text;
                string sValue = items[i].SubItems[2].Text;
                string sGroupID = items[i].SubItems[7].Text;
                SavePropValue(_xmlNode, sGroupID, strPropID, sValue);

            }
            return Result;
        }
        /// <summary>
        /// Looks through the children of the element's first child for the GROUP with a matching
        /// grp_id, then for its ATTRIBUTE with a matching att_id, and sets that element's value
        /// attribute. It stops after the first match and changes nothing when no match is found or
        /// the element has no children.
        /// </summary>
        private static void SavePropValue(XmlNode XmlITEMS, string sGroupID, string strPropID, string sValue)
        {
            if (!XmlITEMS.HasChildNodes) return;
            XmlNodeList _childItems = XmlITEMS.ChildNodes;
            foreach (XmlNode xnl in _childItems[0])
            {
                XmlElement _elm = (XmlElement)xnl;
                if (_elm.GetAttribute("grp_id") != sGroupID)
                {
                    continue;
                }
                foreach (XmlNode var in xnl)
                {
                    XmlElement _xep = (XmlElement)var;
                    if (_xep.GetAttribute("att_id") != strPropID)
                    {
                        continue;
                    }
                    _xep.SetAttribute("value", sValue);
                    return;
                }
            }
        }

        /// <summary>
        /// Rebuilds the property view for the selected material. A "非标设备" row is queried under
        /// SourceMateGUID and takes its values from the XML cache. Any other row is queried under
        /// the record's material guid and takes its values from the database.
        /// </summary>
        public static void AddPropertyGroup_TreeListView_XML(global::System.Windows.Forms.TreeListView _TreeListView, CPBSRecordData _CPBSRecordData, ListViewItem SeleMateItem, string SourceMateGUID)
        {
            string MateGuID = _CPBSRecordData.sMateGuid;                      //PBS记录中GUID
            string sSourceMateGUID = SourceMateGUID;                     //物料GUID  

            if (SeleMateItem.SubItems[nFBItemIndex].Text.Trim() == "非标设备")
            {
                // From here on MateGuID is the source material's guid, used both as the cache key
                // and in the queries below.
                MateGuID = sSourceMateGUID;
                XmlNode finxmlTtem = GetXMLNode(_CPBSRecordData);
                if (finxmlTtem != null)
                {
                    if (finxmlTtem.HasChildNodes)
                    {
                        XmlNodeList _child = finxmlTtem.ChildNodes;               //所有的属性组
                        XmlNode xmlFbsbs = _child[0];
                        // The cache is cleared only when the ITEM element exists and has children;
                        // otherwise entries from an earlier call remain and can still match the
                        // same guid.
                        ListPropGroupData.Clear();
                        foreach (XmlNode xml in xmlFbsbs)
                        {
                            // Each GROUP child supplies its grp_id, and each ATTRIBUTE below it
                            // adds one cache entry of guid, group id, attribute id and value.
                            string sGroupID = (xml as XmlElement).GetAttribute("grp_id");   //属性组ID
                            foreach (XmlNode xnl in xml)
                            {
                                string strPropID = (xnl as XmlElement).GetAttribute("att_id");
                                string strValue = (xnl as XmlElement).GetAttribute("value");
                                CPropGroupData _new = new CPropGroupData();
                                _new.SMateGUID = MateGuID;
                                _new.SATTRIBUTE_GROUP_ID = sGroupID;
                                _new.SUSER_ATTRIBUTE_ID = strPropID;
                                _new.SUSER_ATTRIBUTE_VALUE = strValue;

                                ListPropGroupData.Add(_new);
                            }
                        }
                    }
                }
            }            
            _TreeListView.Items.Clear();
            SQLStr = "select distinct ATTRIBUTE_GROUP_ID,USER_GROUP_NAME from CUX_CAD_ITEM_ATTR_VALUES_V "
                + " where GUID = '" + SqlText(MateGuID) + "' order by  ATTRIBUTE_GROUP_ID";       //视图，CUX_CAD_ITEM_ATTR_VALUES
            using (OracleDataReader reader = TDBOperate.CreateReader(SQLStr))
            {
                while (reader.Read())
                {
                    TreeListViewItem _NewItem;
                    _NewItem = new TreeListViewItem(reader["USER_GROUP_NAME"].ToString(), 0);//说明的第0层
                    _NewItem.Tag = reader["ATTRIBUTE_GROUP_ID"].ToString();
                    _NewItem.Font = new System.Drawing.Font(_TreeListView.Font, FontStyle.Bold);
                    _NewItem.ForeColor = Color.Blue;
                    _TreeListView.Items.Add(_NewItem);
                    SQLStr = " select a.USER_ATTRIBUTE_ID,a.INVENTORY_ITEM_ID,a.ITEM_CATALOG_GROUP_ID, a.ATTRIBUTE_GROUP_ID, a.USER_GROUP_NAME,    " +
                    " a.USER_ATTRIBUTE_NAME,  a.USER_ATTRIBUTE_VALUE,a.LAST_UPDATE_DATE,a.ATTRIBUTE_NAME, b.SEQUENCE_GUI, b.DATA_TYPE" +
                    " from CUX_CAD_ITEM_ATTR_VALUES_V a,CUX_CAD_ITEM_ATTRIBUTES_V b " + //视图，
                    " where " +
                    "  a.ATTRIBUTE_GROUP_ID = b.ATTRIBUTE_GROUP_ID_GUI " +
                    "  and a.ATTRIBUTE_NAME = b.ATTRIBUTE_NAME " +
                    "  and guid = '" + SqlText(MateGuID) + "' " +
                    "and ATTRIBUTE_GROUP_ID=" + _NewItem.Tag.ToString() + " order by  ATTRIBUTE_GROUP_ID,SEQUENCE_GUI";
                    using (OracleDataReader dr = TDBOperate.CreateReader(SQLStr))
                    {
                        while (dr.Read())
                        {
                            TreeListViewItem pp = new TreeListViewItem(dr["USER_ATTRIBUTE_NAME"].ToString(), 5);//属性名说明的第0层
                            pp.SubItems.Add(dr["SEQUENCE_GUI"].ToString());//序列号
                            string strValue = "";
                            // A "非标设备" row shows the value stored in the XML. When the cache has
                            // no entry for this group and attribute id, the cell is empty and does
                            // not fall back to the database value.
                            if (SeleMateItem.SubItems[nFBItemIndex].Text.Trim() == "非标设备")
                            {
                                strValue = GetPropertyValue(sSourceMateGUID, reader["ATTRIBUTE_GROUP_ID"].ToString(), dr["USER_ATTRIBUTE_ID"].ToString());
                            }
                            else
                            {
                                strValue = dr["USER_ATTRIBUTE_VALUE"].ToString();
                            }

                            pp.SubItems.Add(strValue);
                            pp.SubItems.Add(dr["DATA_TYPE"].ToString());
                            pp.SubItems.Add(dr["LAST_UPDATE_DATE"].ToString());
                            pp.SubItems.Add(dr["INVENTORY_ITEM_ID"].ToString());
                            pp.SubItems.Add(dr["ITEM_CATALOG_GROUP_ID"].ToString());
                            pp.SubItems.Add(dr["ATTRIBUTE_GROUP_ID"].ToString());
                            pp.SubItems.Add(dr["ATTRIBUTE_NAME"].ToString());
                            // Column 9 starts at "0", and SaveBPSProperyValue_XML writes back only
                            // rows whose flag has been set to "1"; column 10 holds
                            // USER_ATTRIBUTE_ID, which is the att_id it matches in the XML.
                            pp.SubItems.Add("0");
                            pp.SubItems.Add(dr["USER_ATTRIBUTE_ID"].ToString());
                            pp.Font = new System.Drawing.Font(_TreeListView.Font, FontStyle.Bold);
                            pp.ForeColor = Color.Black;
                            _NewItem.Items.Add(pp);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Scans the cache for the first entry with the same material guid, group id and attribute
        /// id and returns its value, or an empty string when none matches. For example, the entries
        /// (G1, 10, 5, "20") and a call with G1, "10", "5" give "20".
        /// </summary>
        private static string GetPropertyValue(string sMateGuid,string sGroupID,string sPropid)
        {
            string Value = "";
            for (int i = 0; i < ListPropGroupData.Count; i++)
            {
                CPropGroupData _new = ListPropGroupData[i];
                if (_new.SMateGUID == sMateGuid
                     && _new.SATTRIBUTE_GROUP_ID == sGroupID
                     && _new.SUSER_ATTRIBUTE_ID == sPropid)
                {
                    Value = _new.SUSER_ATTRIBUTE_VALUE;
                    break;
                }
            }
            return Value;
        }

        /// <summary>
        /// Removes the selected row's COMPONENT element from the XML and saves the document,
        /// returning true only after the save. Rows with origin flag "0" in column 15 are refused,
        /// as is a row whose node guid has no COMPONENT element, and any exception gives false.
        /// </summary>
        public static bool DeleteMateriel_PBS(TreeListViewItem SeleTreeTopChildItem)
        {
            CPBSRecordData _tempTag = SeleTreeTopChildItem.Tag as CPBSRecordData;
            bool Reuslt = false;
            try
            {
                if (SeleTreeTopChildItem.SubItems[15].Text.Trim() == "0")
                {
                    return Reuslt; 
                }
                
                XmlNode pppNode = null;
                ComDocXML.QueryXMLDocNode("COMPONENTS", ref pppNode);
                if (pppNode == null) return Reuslt;                         //所有的PBS都在PBS节点下

                string ChildNodeGuid = _tempTag.sNodeGuid;                  //获取父件的guid
                string ChildMateGuid = _tempTag.sMateGuid;                  //获取父件的guid
                string sCOMPONENT_ITEM_ID = SeleTreeTopChildItem.SubItems[12].Text;//获取父件的物料属性
                string sPARENT_ITEM_GUID = SeleTreeTopChildItem.SubItems[13].Text;                        //获取父件的物料属性
                XmlNode xeeChildNode = null;
                // The element is found by a com_guid equal to the row's PBS node guid.
                ComDocXML.FromNodeAttrValueIsExistcom_guid(pppNode, ChildNodeGuid, ref  xeeChildNode);
                if (xeeChildNode == null) return Reuslt;
                //COMPONENT中的plag = 1时，才能够删除ITEM
                XmlElement _elm = (XmlElement)xeeChildNode;

                string itm_guid = _elm.GetAttribute("itm_guid");
                string str_type = _elm.GetAttribute("str_type");
                string str_name = _elm.GetAttribute("str_name");
                string cacheString = _elm.GetAttribute("cache");

                // The COMPONENT is removed before the cache check, so the search below no longer
                // sees this element; its attributes were read first because that check needs them.
                xeeChildNode.ParentNode.RemoveChild(xeeChildNode);
                //缓存库中对应的物料都将被删除
                if (cacheString == "1")
                {
                    //当物料xml中没有任何其它子级物料时，才删除物料xml片段。否则不删除
                    //获取父件对应物料的XmlNode
                    XmlNode componentsNode = pppNode;
                    // pppNode is cleared before the second lookup so that the null test below does
                    // not see the COMPONENTS node from before. Only when no other component with
                    // the same itm_guid, structure type and name remains is the matching ITEM
                    // removed.
                    pppNode = null;
                    ComDocXML.FromNodeAttrValueIsExist(componentsNode, itm_guid, str_type, str_name, ref pppNode);
                    if (pppNode == null)
                    {
                        //获取过滤的父件
                        XmlNode item_xmlNode = null;
                        ComDocXML.QueryXMLDocNode("ITEMS", ref item_xmlNode);
                        if (item_xmlNode != null)
                        {
                            ComDocXML.FromNodeAttrValueIsExist(item_xmlNode, itm_guid, str_type, str_name, ref item_xmlNode);
                            if(item_xmlNode !=null)
                            {
                                item_xmlNode.ParentNode.RemoveChild(item_xmlNode);
                            }
                        }
                    }
                }
  
                ComDocXML.SaveXmlDocument();
                Reuslt = true;
            }
            catch
            {
            }
            return Reuslt;
        }

        /// <summary>
        /// Sets the quantity attribute on the material's element under the PBS node, found by
        /// material guid, structure type and name. It returns false only when the PBS node is
        /// missing; a missing element or an exception still gives true. The document is not saved
        /// here.
        /// </summary>
        public static bool SaveBPSQuantity(CPBSRecordData _CPBSRecordData, string sValue)
        {
            bool Result = true;
            string _SSTRUCTURE_TYPE_NAME = _CPBSRecordData.sSTRUCTURE_TYPE_NAME;  //获取父件的物料属性
            string _SSTRUCT_NAME = _CPBSRecordData.sSTRUCT_NAME;                  //获取父件的物料属性
            string _strMateGUID = _CPBSRecordData.sMateGuid;                      //获取物料GUID  

            XmlNode pppNode = null;
            ComDocXML.QueryXMLDocNode("PBS", ref pppNode);
            if (pppNode == null)
            {
                Result = false; return Result;
            }
            try
            {
                XmlNode xeeChildNode = null;
                ComDocXML.FromNodeAttrValueIsExist(pppNode, _strMateGUID, _SSTRUCTURE_TYPE_NAME, _SSTRUCT_NAME, ref xeeChildNode);
                if (xeeChildNode == null) return Result;
                XmlElement _elm = (XmlElement)xeeChildNode;
                _elm.SetAttribute("quantity", sValue);
                Result = true;
            }
            catch{}
           return Result;
        }

        /// <summary>
        /// 添加物料节点到检出库对应的PBS节点树
        /// </summary>
        public static bool AddMateriel_PBS_XML(ListViewItem SelListViewItem, TreeListViewItem pTreeItem, ref TreeListViewItem newItem)
        {
            // Turns a row picked from the material search list into a new tree row under pTreeItem
            // and records it in the XML. newItem is set before the XML insert, so the caller
            // receives it even when the method returns false; the row is added under pTreeItem
            // only on success.
            bool Reuslt = false;
            //存储从物料查询列表中选中的物料
            TreeListViewItem _ItemListNew = new TreeListViewItem();
            // Text and columns 1 to 6 are copied unchanged from the search row, so the item type
            // stays in column 3.
            for (int i = 0; i < 7; i++)
            {
                if (i == 0)
                {
                    _ItemListNew.Text = SelListViewItem.Text;
                }
                else
                    _ItemListNew.SubItems.Add(SelListViewItem.SubItems[i].Text);
            }
            //非标特征
            string sFBFlag = SelListViewItem.SubItems[nFBItemIndex].Text;
            string sCOMPONENT_ITEM_GUID = "";
            string sINVENTORY_ITEM_ID = SelListViewItem.SubItems[9].Text;
            string SITEM_VERSION = SelListViewItem.SubItems[8].Text;
            string stmpItemVersion = SITEM_VERSION;
            // A "非标设备" pick gets a fresh guid as its material guid and an empty version, so each
            // insertion makes a separate material. Any other pick uses the inventory item id from
            // search column 9 as its material guid.
            if (sFBFlag == "非标设备")
            {
                sCOMPONENT_ITEM_GUID = Guid.NewGuid().ToString();
                SITEM_VERSION = "";
            }
            else
            {
                sCOMPONENT_ITEM_GUID = sINVENTORY_ITEM_ID;
            }
            _ItemListNew.SubItems.Add(sCOMPONENT_ITEM_GUID);             //sCOMPONENT_ITEM_GUID
            _ItemListNew.SubItems.Add(SelListViewItem.SubItems[7].Text);
            _ItemListNew.SubItems.Add("");
            // Column 10 gets a new guid that serves as this row's PBS node guid. Columns 11 to 13
            // take the parent's node guid, structure type and structure name, so the child sits in
            // the parent's structure.
            string stmpnew = Guid.NewGuid().ToString();
            _ItemListNew.SubItems.Add(stmpnew);                          //XMLGUID
            _ItemListNew.SubItems.Add(pTreeItem.SubItems[10].Text);
            _ItemListNew.SubItems.Add(pTreeItem.SubItems[12].Text);
            _ItemListNew.SubItems.Add(pTreeItem.SubItems[13].Text);
            _ItemListNew.SubItems.Add(SITEM_VERSION);
            _ItemListNew.SubItems.Add("");
            // Column 15 is "I" for a "非标设备" pick and empty otherwise; neither is "0", so
            // DeleteMateriel_PBS accepts the row.
            if (sFBFlag == "非标设备")
            {
                _ItemListNew.SubItems[15].Text = "I";//对象操作标识位，新增物料，
            }
            // Columns 16 to 18 hold search column 10, the inventory item id and the original
            // version; Insert_CUX_CAD_PBS_STRUCTURES_T_XML reads columns 17 and 18 back.
            _ItemListNew.SubItems.Add(SelListViewItem.SubItems[10].Text);
            _ItemListNew.SubItems.Add(sINVENTORY_ITEM_ID);
            _ItemListNew.SubItems.Add(stmpItemVersion);
            CPBSRecordData _CPBSRecordData = new CPBSRecordData();
            // The record is filled from the new row's columns: id from 14, structure from 12 and
            // 13, material guid from 7, node guid from 10 and parent from 11.
            if (!string.IsNullOrEmpty(_ItemListNew.SubItems[14].Text))
                _CPBSRecordData.nCOMPONENT_ITEM_ID = int.Parse(_ItemListNew.SubItems[14].Text);
            _CPBSRecordData.sSTRUCTURE_TYPE_NAME = _ItemListNew.SubItems[12].Text;
            _CPBSRecordData.sSTRUCT_NAME = _ItemListNew.SubItems[13].Text;
            _CPBSRecordData.sMateGuid = _ItemListNew.SubItems[7].Text;
            _CPBSRecordData.sNodeGuid = _ItemListNew.SubItems[10].Text;
            _CPBSRecordData.sPMateGuid =_ItemListNew.SubItems[11].Text;
            _CPBSRecordData.IsTOP = false;
            _ItemListNew.Tag = _CPBSRecordData;

            _ItemListNew.ImageIndex = 9;
            newItem = _ItemListNew;
            try
            {
                if (Insert_CUX_CAD_PBS_STRUCTURES_T_XML(_ItemListNew, pTreeItem, SelListViewItem) == true)
                {
                    pTreeItem.Items.Add(_ItemListNew);
                    Reuslt = true;
                }
            }
            catch
            {
            }
            return Reuslt;
        }

        /// <summary>
        /// Adds a COMPONENT element for newItem under the parent's element in COMPONENTS, creating
        /// both when missing. For a "非标设备" row it also makes sure an ITEM element exists under
        /// ITEMS and gives it a GROUPS child filled with the source material's attribute values. It
        /// returns false when the parent element cannot be made, when ITEMS is missing for such a
        /// row, when filling GROUPS fails, or on an exception.
        /// </summary>
        private static bool Insert_CUX_CAD_PBS_STRUCTURES_T_XML(TreeListViewItem newItem, TreeListViewItem PItem, ListViewItem CurMateItem)
        {
            bool Reuslt = false;
            string sCOMPONENT_ITEM_GUID = newItem.SubItems[17].Text;
            string sINVENTORY_ITEM_ID = newItem.SubItems[18].Text;
            bool IsTop = false;
            if((PItem.Tag as CPBSRecordData).IsTOP == true)
                IsTop = true;
            //COMPONENTS--PBS_PLACE_NUMBER,itm_id,filter_guid,str_type,str_name,str_number_type,str_number,is_fbsb,pbs_guid,trans_type
            try
            {
                //数据来自内部库则创建内部库，否则创建缓存库
                XmlNode finXmlNode = null;
                string strNode = "COMPONENTS"; ;
                ComDocXML.QueryXMLDocNode(strNode, ref finXmlNode);
                // Without a COMPONENTS element, one is appended under WELREVEL/SGTS/SGT/PBSS/PBS
                // so that later lookups in this class can find it.
                if (finXmlNode == null)
                {
                    XmlNode pro = zallaNo.CommClass.ComDocXML.XmlDocM.SelectSingleNode("WELREVEL/SGTS/SGT/PBSS/PBS");
                    finXmlNode = zallaNo.CommClass.ComDocXML.XmlDocM.CreateElement("COMPONENTS");
                    pro.AppendChild(finXmlNode);
                }
                //根据物料,结构类型和结构名获得对应的XmlNode节点
                string PParentMateGuid = PItem.SubItems[7].Text;
                // The parent element is keyed by the parent row's material guid, structure type
                // and structure name (columns 7, 12 and 13).
                string pPARENT_STRUCTURE_NAME = PItem.SubItems[12].Text;
                string  pPARENT_STRUCT_NAME = PItem.SubItems[13].Text;
                XmlNode mateXmlNode = null;
                ComDocXML.FromNodeAttrValueIsExist(finXmlNode, PParentMateGuid, pPARENT_STRUCTURE_NAME, pPARENT_STRUCT_NAME, ref mateXmlNode);
                if (mateXmlNode == null)
                {
                    //创建节点1.不存在时则创建
                    mateXmlNode = CreateParentitemComp(finXmlNode, PItem, IsTop);
                    if (mateXmlNode == null) return Reuslt;
                }

                string sFBFlag = newItem.SubItems[nFBItemIndex].Text;
                string strIsFBSB = "0";
                if (sFBFlag == "非标设备")    //表示是非标设备
                    strIsFBSB = "1";

                // Values are positional and must follow the order of XMLBaseData.PBSAttrList, so
                // inserting or moving one shifts every attribute after it. The last value is "I"
                // here, while parents created by CreateParentitemComp get "N".
                List<string> atterList = new List<string>();
           
                atterList.Add(newItem.SubItems[10].Text);//itm_id
                atterList.Add(newItem.SubItems[7].Text); //filter_guid
                atterList.Add(newItem.SubItems[14].Text);//物料主键,新增的物料的
                atterList.Add(newItem.SubItems[12].Text);//结构类型，结构名
                atterList.Add(newItem.SubItems[13].Text);
                atterList.Add(newItem.SubItems[1].Text); //数量
                atterList.Add(newItem.SubItems[2].Text);
                atterList.Add(strIsFBSB);//logo
                atterList.Add(CurMateItem.SubItems[10].Text);//过滤父POM物料的guid，非标设备时，是源物料父件；为标准件设备时是父件物料的guid
                atterList.Add("I");
                    
                XmlNode itemNode = ComDocXML.AddXmlE_Attribute(mateXmlNode, "COMPONENT", XMLBaseData.PBSAttrList,atterList);


                ///如果是对非标件进行操作，在缓存库中创建非标件xml，并进行父件插入，子件是信息
                if (strIsFBSB == "1" && itemNode != null)
                {
                    // The ITEM element is looked up by the new row's material guid and structure;
                    // only when it is missing is a new one built from a list ordered as
                    // XMLBaseData.MateAttrList.
                    finXmlNode = null;
                    ComDocXML.QueryXMLDocNode("ITEMS", ref finXmlNode);
                    if (finXmlNode == null) return false;

                    XmlNode ItemXmlNode = null;
                    ComDocXML.FromNodeAttrValueIsExist(finXmlNode, newItem.SubItems[7].Text, newItem.SubItems[12].Text, newItem.SubItems[13].Text, ref ItemXmlNode);
                    if (ItemXmlNode == null)
                    {
                        //创建节点
                        List<string> attrlist = new List<string>();

                        attrlist.Clear();
                        attrlist.Add(newItem.SubItems[7].Text);//传入物料，为物料id。
                        attrlist.Add("");
                        //结构信息
                        attrlist.Add(newItem.SubItems[12].Text);
                        attrlist.Add(newItem.SubItems[13].Text);
                        //新增的非标件
                        attrlist.Add(newItem.SubItems[8].Text);   //bas_id
                        attrlist.Add(newItem.Text);               //bas_name               
                        attrlist.Add(newItem.SubItems[2].Text);   //bas_number_type，编号规则
                        attrlist.Add(sINVENTORY_ITEM_ID);         //bas_number
                        attrlist.Add(newItem.SubItems[4].Text);   //非标特征
                        //过滤父件信息
                        attrlist.Add(CurMateItem.SubItems[10].Text);
                        attrlist.Add("I");
                        ItemXmlNode = ComDocXML.AddXmlE_Attribute(finXmlNode, "ITEM", XMLBaseData.MateAttrList, attrlist);
                    }
                    if (ItemXmlNode != null)
                    {
                        // Attribute values are copied into a GROUPS child of the ITEM element from
                        // the material whose id is in column 17.
                        XmlNode _st_XmlNode = ComDocXML.AddXmlElement(ItemXmlNode, "GROUPS");
                        if (InsertMatePropGoup_PropValue(_st_XmlNode, newItem.SubItems[7].Text, sCOMPONENT_ITEM_GUID) == false)
                        {
                            return Reuslt;
                        }                       
                    }
                }
                Reuslt = true;
            }
            catch
            {
                
            }
            return Reuslt;
        }

        //创建父件节点
        private static XmlNode CreateParentitemComp(XmlNode XmlCompNode, TreeListViewItem PItem, bool _IsTop)
        {
            // Creates the COMPONENT element for a parent row not yet present in the XML. It uses
            // the same positional attributes as a child, but with "0" as the flag, column 16 as
            // the parent guid and "N" last. Returns null on any exception.
            XmlNode Reuslt = null;   
            List<string> LIST_SUPPER_COMPONENT = new List<string>();
            LIST_SUPPER_COMPONENT.Add(PItem.SubItems[10].Text);
            LIST_SUPPER_COMPONENT.Add(PItem.SubItems[7].Text);//获取物料guid
            LIST_SUPPER_COMPONENT.Add(PItem.SubItems[14].Text);//物料表主键
            LIST_SUPPER_COMPONENT.Add(PItem.SubItems[12].Text);//结构类型
            LIST_SUPPER_COMPONENT.Add(PItem.SubItems[13].Text);
            LIST_SUPPER_COMPONENT.Add(PItem.SubItems[1].Text);//数量
            LIST_SUPPER_COMPONENT.Add(PItem.SubItems[2].Text);
            LIST_SUPPER_COMPONENT.Add("0");
            LIST_SUPPER_COMPONENT.Add(PItem.SubItems[16].Text);//parentguid
            LIST_SUPPER_COMPONENT.Add("N");

            try
            {
                // For a top parent the element goes into the first COMPONENTS element that the
                // //COMPONENTS XPath finds anywhere in the document, instead of into XmlCompNode.
                if (_IsTop)
                {
                    XmlCompNode = ComDocXML.XmlDocM.SelectSingleNode("//COMPONENTS");
                }
                Reuslt = ComDocXML.AddXmlE_Attribute(XmlCompNode, "COMPONENT", XMLBaseData.PBSAttrList, LIST_SUPPER_COMPONENT);     
            }
            catch
            {
            }
            return Reuslt;
        }

        //插入属性组属性值
        private static bool InsertMatePropGoup_PropValue(XmlNode xmlNodeGroups, string sMateGUID, string SourMateGuid)
        {
            // Fills xmlNodeGroups from the flat list returned by SelMatePropGroup_PropValues. Each
            // entry flagged "S" opens a GROUP with its grp_id, and the entries after it, up to the
            // next "S", become its ATTRIBUTE children with att_id and value. [S g1, a1, a2, S g2,
            // a3] yields GROUP g1 with a1 and a2, then GROUP g2 with a3; an empty list still
            // returns true.
            bool Reuslt = false;
            List<CPropGroupData> listGruopPorp = new List<CPropGroupData>();
            //根据物料查找对应的属性组
            if (SelMatePropGroup_PropValues(SourMateGuid, ref listGruopPorp) == false)
            {
                MessageBox.Show("提示：该物料没有发现属性！");
                return Reuslt;
            }
            if (xmlNodeGroups == null)
            {
                return Reuslt;
            }
            try
            {
                //根据属性组到分类类型以及，属性名称和属性值
                for (int i = 0; i < listGruopPorp.Count; i++)
                {
                    CPropGroupData _CPropGroupData = listGruopPorp[i];
                    // Entries without the "S" flag are passed over by the outer loop because the
                    // inner loop has already written them under their group.
                    if (_CPropGroupData.SStraFlag == "S")
                    {
                        XmlNode pp1 = zallaNo.CommClass.ComDocXML.AddXmlSamp_Attribute(xmlNodeGroups, "GROUP", "grp_id", _CPropGroupData.SATTRIBUTE_GROUP_ID);
                        if (pp1 != null)
                        {
                            for (int j = i + 1; j < listGruopPorp.Count; j++)
                            {
                                _CPropGroupData = listGruopPorp[j];
                                if (_CPropGroupData.SStraFlag == "S")
                                    break;
                                XmlElement _MateDes = ComDocXML.XmlDocM.CreateElement("ATTRIBUTE");

                                _MateDes.SetAttribute("att_id", _CPropGroupData.SUSER_ATTRIBUTE_ID);
                                _MateDes.SetAttribute("value", _CPropGroupData.SUSER_ATTRIBUTE_VALUE);

                                pp1.AppendChild(_MateDes);
                            }
                        }
                    }
                }
                Reuslt = true;
            }
            catch { }
            return Reuslt;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it. For each attribute group of the
        /// material, ordered by group id, it adds a header entry flagged "S" with the group id,
        /// then one entry per attribute, ordered by SEQUENCE_GUI. Returns false only when reading
        /// throws; an error while creating the first reader reaches the caller.
        /// </summary>
        public static bool SelMatePropGroup_PropValues(string sMateGUID, ref List<CPropGroupData> _ListCPropGroupData)
        {
            SQLStr = "select distinct ATTRIBUTE_GROUP_ID,USER_GROUP_NAME from CUX_CAD_ITEM_ATTR_VALUES_V "
                + " where guid = '" + SqlText(sMateGUID) + "' order by  ATTRIBUTE_GROUP_ID";//获得物料的重复的属性组和表头，一个物料对应若干属性组

            bool Reuslt = false;
            using (OracleDataReader reader = TDBOperate.CreateReader(SQLStr))
            {
                try
                {
                    while (reader.Read())
                    {
                        CPropGroupData cpropGrp = new CPropGroupData();
                        // Header entries carry only the group id; attribute id and value stay
                        // empty.
                        cpropGrp.SATTRIBUTE_GROUP_ID = reader["ATTRIBUTE_GROUP_ID"].ToString();    
                        cpropGrp.SUSER_ATTRIBUTE_ID = string.Empty;
                        cpropGrp.SUSER_ATTRIBUTE_VALUE = string.Empty;
                        cpropGrp.SStraFlag = "S";
                        _ListCPropGroupData.Add(cpropGrp);

                        SQLStr = " select a.USER_ATTRIBUTE_ID,a.USER_ATTRIBUTE_VALUE,a.INVENTORY_ITEM_ID,a.ITEM_CATALOG_GROUP_ID, a.ATTRIBUTE_GROUP_ID, a.USER_GROUP_NAME,  " +
                             "  a.USER_ATTRIBUTE_NAME,  a.USER_ATTRIBUTE_VALUE,a.LAST_UPDATE_DATE,a.ATTRIBUTE_NAME, b.SEQUENCE_GUI, b.DATA_TYPE" +
                             " from CUX_CAD_ITEM_ATTR_VALUES_V a,CUX_CAD_ITEM_ATTRIBUTES_V b " + //视图，
                             " where " +
                             "  a.ATTRIBUTE_GROUP_ID = b.ATTRIBUTE_GROUP_ID_GUI " +
                             "  and a.ATTRIBUTE_NAME = b.ATTRIBUTE_NAME " +
                             "  and guid = '" + SqlText(sMateGUID) + "' " +
                             " and ATTRIBUTE_GROUP_ID=" + reader["ATTRIBUTE_GROUP_ID"].ToString() + " order by  ATTRIBUTE_GROUP_ID,SEQUENCE_GUI";
                        using (OracleDataReader dr = TDBOperate.CreateReader(SQLStr))
                        {
                            while (dr.Read())
                            {
                                // Attribute entries carry no group id; they belong to the nearest
                                // "S" entry before them in the list.
                                CPropGroupData cpropGrpD = new CPropGroupData();
                                cpropGrpD.SATTRIBUTE_GROUP_ID = string.Empty;
                                cpropGrpD.SUSER_ATTRIBUTE_ID = dr["USER_ATTRIBUTE_ID"].ToString();
                                cpropGrpD.SUSER_ATTRIBUTE_VALUE = dr["USER_ATTRIBUTE_VALUE"].ToString();//获得各个属性组的属性信息，用属性id来标识唯一性，属性值不同
                                cpropGrpD.SStraFlag=string.Empty;                     
                                _ListCPropGroupData.Add(cpropGrpD);
                            }
                        }

                    }
                    Reuslt = true;
                }
                catch
                {
                    Reuslt = false;
                }
            }
            return Reuslt;
        }

        /// <summary>
        /// 根据内部库文件名，以内部库进来。
        /// 生成PBS上载库的树节点
        /// 并向TreeList控件插入
        /// </summary>
        public static void FromXMLToXML(CPBSRecordData _CPBSRecordData, TreeListView _TreeListView, TreeListViewItem _ItemNode, bool isTOP,string SubSql)
        {
            //此处检验传入的是根目录的PBS文件，如果是PBS节点则是当前物料的树结构，顶层物料在mateXmlDoc文档下；
            //否则在PBS文档下
            XmlNode pp = null;
            // The XML parent is searched under PBS for a top record and under COMPONENTS
            // otherwise, by the record's material guid, structure type and name; when either
            // lookup fails, nothing is added.
            string strNode = "COMPONENTS";
            if (_CPBSRecordData.IsTOP)
            {
                strNode = "PBS";
            }
            ComDocXML.QueryXMLDocNode(strNode, ref pp);

            if (pp == null)
            {
                return;
            }

            string PStructType = _CPBSRecordData.sSTRUCTURE_TYPE_NAME; ;
            string PStrctName = _CPBSRecordData.sSTRUCT_NAME;
            string PMateGuid = _CPBSRecordData.sMateGuid;

            XmlNode pppNode = null;
            ComDocXML.QueryXMLDocNodeAttrValue(pp, PMateGuid, PStructType, PStrctName, ref pppNode);

            if (pppNode == null)
            {
                return;
            }

            List<string> _NewList = new List<string>();
            int PNodeCount = pppNode.ChildNodes.Count;
            // Each element child is one component, whose attribute values GetXml_AttrCompValue
            // copies into _NewList by position; a child it rejects is skipped. Below, indexes 0,
            // 1, 3 and 4 serve as node guid, material guid, structure type and structure name, 5
            // and 6 fill columns 1 and 2, 2 fills column 14 and 8 fills column 16.
            foreach (XmlNode xnl in pppNode)
            {
                XmlElement xe = xnl as XmlElement;
                if (xe == null) continue;
                string COMPONENT_GUID = xe.GetAttribute("com_guid");
                string ITEM_GUID = xe.GetAttribute("itm_guid");
                string ITEM_ID = xe.GetAttribute("itm_id");
                string IS_FBSB = xe.GetAttribute("cache");
                _NewList.Clear();
                if (!ComDocXML.GetXml_AttrCompValue(xnl, ref _NewList)) continue;
                ListViewItem _MateCreterialItem = new ListViewItem();
                //获取自身节点属性
                if (IS_FBSB == "1")
                {
                    string sBAS_ID = "";
                    //取得XMLItem中和节点的形同物料的记录，然后根据该物料节点的属性，判断IS_FBSB（PAGE1/FILTER.XML文件中ITEMS的Page1的属性为0）==1的节点
                    XmlNode itemsNode = null;
                    ComDocXML.QueryXMLDocNode("ITEMS", ref itemsNode);
                    // A missing ITEMS element ends the whole method, not just this child, so the
                    // later components are not shown either.
                    if (itemsNode == null)
                        return;
                    //通过检验在fileter下的目录中查找结构目录相同的物料
                    foreach (XmlNode _xmlNode in itemsNode)
                    {
                        if (_xmlNode.NodeType != XmlNodeType.Element)
                            continue;
                        XmlElement _xmlE = _xmlNode as XmlElement;
                        if (_xmlE.GetAttribute("itm_guid") == ITEM_GUID && _xmlE.GetAttribute("str_type") == _NewList[3]
                            && _xmlE.GetAttribute("str_name") == _NewList[4])
                        {
                            sBAS_ID = _xmlE.GetAttribute("bas_id");
                            break;
                        }
                    }
                    //根据查询page1文件中的基础物料，获得非标件的数据
                    FromDBToTreeListViewitem(sBAS_ID, _MateCreterialItem);
                }
                else
                {
                    //判断正式库中是否存在该记录
                    FromDBToTreeListViewitem(ITEM_ID, _MateCreterialItem);                    
                }
                // A new ListViewItem has one subitem, its text, and FromDBToTreeListViewitem
                // raises that to eleven only when it finds a row. Fewer than eight therefore means
                // no database match, and the component is skipped.
                if (_MateCreterialItem.SubItems.Count < 8) continue;
                // Uses the database row layout, with 3 to 5 from the item record, 7 material guid,
                // 10 node guid, 11 the parent's material guid, 12 and 13 structure, and 15 set to
                // "1" to mark a row that came from the XML.
                TreeListViewItem _ItemTree = new TreeListViewItem(_MateCreterialItem.SubItems[0].Text, 9);
                _ItemTree.SubItems.Add(_NewList[5]);
                _ItemTree.SubItems.Add(_NewList[6]);                                        //物料指定时间
                _ItemTree.SubItems.Add(_MateCreterialItem.SubItems[3].Text);                //标准说明
                _ItemTree.SubItems.Add(_MateCreterialItem.SubItems[4].Text);                //基本计量单位
                _ItemTree.SubItems.Add(_MateCreterialItem.SubItems[5].Text);                //物料组,物料类别
                _ItemTree.SubItems.Add("");//物料终止申请时间
                _ItemTree.SubItems.Add(_NewList[1]);                                        //物料GUID
                _ItemTree.SubItems.Add(_MateCreterialItem.SubItems[7].Text);//bas_number
                _ItemTree.SubItems.Add("");//分组GUID

                _ItemTree.SubItems.Add(_NewList[0]);//物料在PBS中的guid
                _ItemTree.SubItems.Add(PMateGuid);                                          //PMateGuid
                _ItemTree.SubItems.Add(_NewList[3]);//结构类型
                _ItemTree.SubItems.Add(_NewList[4]);//结构名
                _ItemTree.SubItems.Add(_NewList[2]);
                _ItemTree.SubItems.Add("1");//放置表示物料在PBS当前物料下的新旧物料标识，去掉总装后只有新物料     

                _ItemTree.SubItems.Add(_NewList[8]);                                        //物料INVENTORY_ITEM_ID
                _ItemTree.SubItems.Add(_MateCreterialItem.SubItems[9].Text);//版本
                _ItemTree.Font = new System.Drawing.Font(_TreeListView.Font, FontStyle.Bold);
                _ItemTree.ForeColor = Color.Blue;
                _ItemTree.ToolTipText = "物料说明: " + _MateCreterialItem.SubItems[7].Text;

                CPBSRecordData _NewRecordData = new CPBSRecordData();
                if (!string.IsNullOrEmpty(_NewList[8]))
                    _NewRecordData.nCOMPONENT_ITEM_ID = int.Parse(_MateCreterialItem.SubItems[8].Text);
                _NewRecordData.sSTRUCTURE_TYPE_NAME = _NewList[3];
                _NewRecordData.sSTRUCT_NAME = _NewList[4];
                _NewRecordData.sNodeGuid = (_NewList[0]);
                _NewRecordData.sMateGuid = _NewList[1];
                _NewRecordData.sPMateGuid = PMateGuid;
                _ItemTree.Tag = _NewRecordData;

                if (_MateCreterialItem.SubItems[nFBItemIndex].Text == "非标设备")
                {
                    _ItemTree.BackColor = Color.Pink;
                    _ItemTree.ForeColor = Color.Black;
                }

                // With isTOP the row goes to the view root and the whole view is expanded after
                // each row; otherwise it is appended under _ItemNode without expanding.
                if (isTOP)
                {
                    _TreeListView.Items.Add(_ItemTree);
                    _TreeListView.ExpandAll();
                }
                else
                {
                    _ItemNode.Items.Add(_ItemTree);
                }
            }
        }
        /// <summary>
        /// Fills _item from the first CUX_CAD_ITEMS_V row whose INVENTORY_ITEM_ID equals sSbas_id.
        /// The text is the description, followed by ten subitems: fixed "1", unit, item type,
        /// catalog group, category, last update, item number, inventory id, GUID and version. An
        /// empty id or a missing row leaves _item unchanged.
        /// </summary>
        public static void FromDBToTreeListViewitem(string sSbas_id, ListViewItem _item)
        {
            if (string.IsNullOrEmpty(sSbas_id)) return;
            SQLStr = " select *　from CUX_CAD_ITEMS_V where  INVENTORY_ITEM_ID ='" + SqlText(sSbas_id) + "'";

            using (OracleDataReader dr1 = TDBOperate.CreateReader(SQLStr))
            {
                if (dr1.Read())
                {
                    _item.Text = dr1["description"].ToString();
                    _item.SubItems.Add("1");
                    _item.SubItems.Add(dr1["primary_unit_of_measure"].ToString());
                    _item.SubItems.Add(dr1["ITEM_TYPE"].ToString());
                    _item.SubItems.Add(dr1["ITEM_CATALOG_GROUP_ID"].ToString());
                    _item.SubItems.Add(dr1["CATALOG_CATEGORY"].ToString());
                    _item.SubItems.Add(dr1["last_update_date"].ToString());
                    _item.SubItems.Add(dr1["item_number"].ToString());
                    _item.SubItems.Add(dr1["inventory_item_id"].ToString());
                    _item.SubItems.Add(dr1["GUID"].ToString());
                    _item.SubItems.Add(dr1["ITEM_VERSION"].ToString());
                }
            }

        }

    }
}
