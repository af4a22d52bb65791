/*
 * Exposes static entry points over the Oracle connection, the shared XML mapping document and
 * several selection dialogs, plus two lookup lists read from the CUX_CAD_LOOKUP_VALUES_V view. A
 * caller first opens the connection with InitDateBase and loads the mapping file with OpenMapXML.
 * OpenMapXML stores the file name in TDBOperate.g_StrXMLFileName before ComDocXML.OpenXML reads it
 * back. The Get dialog methods show a modal form and copy chosen columns of the selected row into
 * a fresh ListViewItem. SelectMaterial and SelectMaterialFromPBS pass five values to the materiel
 * XML writer, while CDocTypeInfo and CPBSNameIfo each carry one code/name pair per lookup row.
 */
using System;
using System.Collections.Generic;
using System.Data.OracleClient;

namespace TelvaRio
{
    #region 定义CADOracle的基本数据
    #region 变更单文档类型
    /// <summary>
    /// 变更单文档类型
    /// </summary>
    public class CDocTypeInfo
    {
        /// <summary>
        /// Filled from the LOOKUP_CODE column by GetDocTypeNameListInfo; the name field below holds
        /// MEANING from the same row.
        /// </summary>
        private string _DocTypeCode;
        private string _DcoTypeName;

        public string DcoTypeName
        {
            get { return _DcoTypeName; }
            set { _DcoTypeName = value; }
        }
        public string DocTypeCode
        {
            get { return _DocTypeCode; }
            set { _DocTypeCode = value; }
        }
    }
    #endregion 变更单文档类型

    #region PBS文档类型
    /// <summary>
    /// PBS文档类型
    /// </summary>
    public class CPBSNameIfo
    {
        /// <summary>
        /// Filled from LOOKUP_CODE by GetPBSNameListInfo; the name field below holds MEANING from
        /// the same row.
        /// </summary>
        private string _PBSCode;
        private string _PBSName;

        public string PBSCode
        {
            get { return _PBSCode; }
            set { _PBSCode = value; }
        }
        public string PBSName
        {
            get { return _PBSName; }
            set { _PBSName = value; }
        }
    }
    #endregion PBS文档类型
    #endregion 定义CADOracle的基本数据

    /// <summary>
    /// 对外提供的查询类和方法
    /// </summary>
    public class WELREVELQueryClass
    {
        #region 初始化函数
        /// <summary>
        /// 初始化Oracle数据库连接
        /// </summary>
        /// <returns>成功:true,失败:false</returns>
        public static bool InitDateBase()
        {
            // Returns exactly what TDBOperate.InitDBConntion reports; nothing is caught here, so
            // an exception thrown by it reaches the caller.
            if (zallaNo.CommClass.TDBOperate.InitDBConntion())
                return true;
            else
                return false;
        }

        /// <summary>
        /// 关闭Oracle数据库连接
        /// </summary>
        public static void CloseDataBase()
        {
            // Any exception raised while closing is swallowed and nothing is reported back.
            try
            {
                zallaNo.CommClass.TDBOperate.CloseOracleConn();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 初始化XML数据文件共用
        /// </summary>
        /// <param name="StrXMLAllName">完整的XML文件名</param>
        /// <returns>成功:true,失败:false</returns>
        public static bool OpenMapXML(string StrXMLAllName)
        {
            bool blel = false;
            try
            {
                // Order matters: ComDocXML.OpenXML takes its file name from this field, so it must
                // be set first. Any failure, such as a missing or malformed file, leaves the
                // result false, yet the field keeps the new name.
                zallaNo.CommClass.TDBOperate.g_StrXMLFileName = StrXMLAllName;
                zallaNo.CommClass.ComDocXML.OpenXML();
                blel = true;
            }
            catch
            {
            }
            return blel;
        }
        #endregion

        #region 选择人员
        /// <summary>
        /// 选择人员:工号，拼音，英文名
        /// </summary>
        public static System.Windows.Forms.ListViewItem GetUserInfo()
        {
            // IsGetPeopleInfo is set before the dialog is shown. The returned item is never null:
            // it stays empty when the dialog ends with anything but Yes or nothing was selected.
            zallaNo.ProjForm.FormUserQuery _FormUserQuery = new zallaNo.ProjForm.FormUserQuery();
            _FormUserQuery.IsGetPeopleInfo = true;
            System.Windows.Forms.ListViewItem _ListViewItem = new System.Windows.Forms.ListViewItem();
            if (_FormUserQuery.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                System.Windows.Forms.ListViewItem tLvItem = _FormUserQuery.SelUserItem;
                if (tLvItem == null) return _ListViewItem;
                // At least three subitems, indexes 0 to 2, are required. Subitem 0 becomes Text
                // and subitems 1 and 2 follow, each trimmed. A row with only two subitems yields
                // the empty item.
                if (tLvItem.SubItems.Count > 2)
                {
                    _ListViewItem.Text = tLvItem.SubItems[0].Text.Trim();
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[1].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[2].Text.Trim());
                }
            }
            return _ListViewItem;
        }
        #endregion

        #region 选择项目
        /// <summary>
        /// 选择项目
        /// </summary>
        public static System.Windows.Forms.ListViewItem GetProjMapInfo()
        {
            zallaNo.ProjForm.FormProjQuery _FormProjQuery = new zallaNo.ProjForm.FormProjQuery();
            _FormProjQuery.IsGetDLV = true;
            System.Windows.Forms.ListViewItem _ListViewItem = new System.Windows.Forms.ListViewItem();
            if (_FormProjQuery.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                System.Windows.Forms.ListViewItem tLvItem = _FormProjQuery.SeleMapItem;
                if (tLvItem == null) return _ListViewItem;
                // More than 22 subitems are required because index 22 is read. The result is Text
                // followed by 13 subitems copied from positions 1, 7, 8, 11 to 18, 20 and 22, so
                // positions shift: for example, source subitem 11 lands as the fourth added
                // subitem.
                if (tLvItem.SubItems.Count > 22)
                {
                    _ListViewItem.Text = tLvItem.Text.Trim();
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[1].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[7].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[8].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[11].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[12].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[13].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[14].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[15].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[16].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[17].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[18].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[20].Text.Trim());
                    _ListViewItem.SubItems.Add(tLvItem.SubItems[22].Text.Trim());
                }
            }
            return _ListViewItem;
        }
        #endregion

        #region 获取变更单文档类型的信息
        /// <summary>
        /// 获取变更单文档类型的信息
        /// </summary>
        /// <returns>成功:文档信息</returns>
        public static List<CDocTypeInfo> GetDocTypeNameListInfo()
        {
            List<CDocTypeInfo> tDocTypeNameInfoList = new List<CDocTypeInfo>();
            // DISTINCT applies to the code and meaning pair, so one code can appear more than once
            // if it has several meanings. When there are no rows, the result is an empty list
            // rather than null.
            string strSQL = "Select  distinct LOOKUP_CODE, MEANING from CUX_CAD_LOOKUP_VALUES_V where  COLUMN_NAME='DOC_TYPE_CODE'";
            using (OracleDataReader tOracleDataReader = zallaNo.CommClass.TDBOperate.CreateReader(strSQL))
            {
                while (tOracleDataReader.Read())
                {
                    CDocTypeInfo tDocTypeInfo = new CDocTypeInfo();
                    // ToString on a database null gives an empty string, so null columns become
                    // empty codes or names rather than failing.
                    tDocTypeInfo.DocTypeCode = tOracleDataReader["LOOKUP_CODE"].ToString();
                    tDocTypeInfo.DcoTypeName = tOracleDataReader["MEANING"].ToString();
                    tDocTypeNameInfoList.Add(tDocTypeInfo);
                }
                tOracleDataReader.Close();
                tOracleDataReader.Dispose();
            }
            return tDocTypeNameInfoList;
        }
        #endregion 获取变更单文档类型的信息

        #region 获取PBS名称编码信息
        /// <summary>
        /// 获取PBS名称编码信息
        /// </summary>
        /// <returns>成功:文档信息;失败:null</returns>
        public static List<CPBSNameIfo> GetPBSNameListInfo()
        {
            List<CPBSNameIfo> tPBSNameInfoList = new List<CPBSNameIfo>();
            // Same query shape as the document-type list, filtered on PBS_NUMBER instead of
            // DOC_TYPE_CODE. When there are no rows, the result is an empty list.
            string strSQL = "Select  distinct LOOKUP_CODE, MEANING from CUX_CAD_LOOKUP_VALUES_V where  COLUMN_NAME='PBS_NUMBER'";
            using (OracleDataReader tOracleDataReader = zallaNo.CommClass.TDBOperate.CreateReader(strSQL))
            {
                while (tOracleDataReader.Read())
                {
                    CPBSNameIfo tPBSNameInfo = new CPBSNameIfo();
                    tPBSNameInfo.PBSCode = tOracleDataReader["LOOKUP_CODE"].ToString();
                    tPBSNameInfo.PBSName = tOracleDataReader["MEANING"].ToString();
                    tPBSNameInfoList.Add(tPBSNameInfo);
                }
                tOracleDataReader.Close();
                tOracleDataReader.Dispose();
            }
            return tPBSNameInfoList;
        }
        #endregion 获取PBS名称编码信息

        #region 选择物料
        /// <summary>
        /// 选择项目，PBS中的物料
        /// </summary>
        /// <returns></returns>
        public static bool SelectMaterial()
        {
            // Forwards null for both the project number and the PBS number.
            return SelectMaterial(null, null);
        }

        /// <summary>
        /// 选择项目，PBS中的物料
        /// </summary>
        /// <param name="projectNumber">项目编号</param>
        /// <param name="pbsSpaceNumber">PBS编号</param>
        /// <returns></returns>
        public static bool SelectMaterial(string projectNumber, string pbsSpaceNumber)
        {
            bool blel = false;
            try
            {
                // The result is true only when the dialog closes with Yes and the writer succeeds;
                // any other dialog result leaves it false.
                zallaNo.ProjForm.FormMiddleMate _FormMateri = new zallaNo.ProjForm.FormMiddleMate(projectNumber, pbsSpaceNumber);
                if (_FormMateri.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    List<string> _sList = new List<string>();
                    // The five values go to the writer in a fixed positional order: textbox 5, 4,
                    // 2, 1, then 3.
                    _sList.Add(_FormMateri.textBoxValue5.Text.Trim());
                    _sList.Add(_FormMateri.textBoxValue4.Text.Trim());
                    _sList.Add(_FormMateri.textBoxValue2.Text.Trim());
                    _sList.Add(_FormMateri.textBoxValue1.Text.Trim());
                    _sList.Add(_FormMateri.textBoxValue3.Text.Trim());
                    try
                    {
                        // The writer's result is returned (false when selpara.xml is missing or can't
                        // be written, which the writer reports itself). An exception while loading
                        // it is swallowed and leads to false with no log entry. Only failures
                        // around the dialog itself are logged and shown to the user.
                        blel = zallaNo.ProjBussiness.OpraterXMLFile.WriteMaterielXMLFile(_sList);
                    }
                    catch
                    { }
                }
            }
            catch (Exception ex)
            {
                // The log entry records both inputs, which are null when the no-argument overload
                // was used. The user sees a generic message and false is returned.
                zallaNo.CommClass.ExceptionLogWriter.WriterLog("选择物料：输入参数:[" + projectNumber + "," + pbsSpaceNumber + "]", ex);
                System.Windows.Forms.MessageBox.Show("选择物料失败！", "提示");
                return false;
            }
            return blel;
        }
        #endregion

        #region 选择项目PBS节点，物料
        /// <summary>
        /// 项目PBS中选择某个节点(BOM清单，工艺路线)
        /// </summary>
        public static bool SelectMaterialFromPBS()
        {
            // Forwards null for both the project number and the PBS number.
            return SelectMaterialFromPBS(null, null);
        }
        /// <summary>
        /// 项目PBS中选择某个节点(BOM清单，工艺路线)
        /// </summary>
        /// <param name="projectNumber">项目编号</param>
        /// <param name="pbsSpaceNumber">PBS编号</param>
        public static bool SelectMaterialFromPBS(string projectNumber, string pbsSpaceNumber)
        {
            bool blel = false;
            try
            {
                zallaNo.ProjForm.FormPBSQuery _FormPBSQuery = new zallaNo.ProjForm.FormPBSQuery(projectNumber, pbsSpaceNumber);
                // The form's toolButSeleMateri button is made visible before the dialog opens;
                // ShowPBSDataQuery opens the same form without this step.
                _FormPBSQuery.toolButSeleMateri.Visible = true;
                if (_FormPBSQuery.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    List<string> _sList = new List<string>();
                    System.Windows.Forms.TreeListViewItem _itemSel = _FormPBSQuery._SeleTreeTopChildItem;
                    // A Yes result with no selected item returns false at once, without calling
                    // the writer.
                    if (_itemSel == null) return false;
                    if (_itemSel.SubItems.Count > 10)
                    {
                        // Filled in the same positional order as in SelectMaterial: subitem 10, 7
                        // and 8, then Text, then subitem 1. When the row has ten or fewer
                        // subitems, the list stays empty and an empty list is still passed to the
                        // writer.
                        _sList.Add(_itemSel.SubItems[10].Text.Trim());
                        _sList.Add(_itemSel.SubItems[7].Text.Trim());
                        _sList.Add(_itemSel.SubItems[8].Text.Trim());
                        _sList.Add(_itemSel.Text.Trim());
                        _sList.Add(_itemSel.SubItems[1].Text.Trim());
                    }
                    try
                    {
                        blel = zallaNo.ProjBussiness.OpraterXMLFile.WriteMaterielXMLFile(_sList);
                    }
                    catch
                    { }
                }
            }
            catch (Exception ex)
            {
                // Both inputs are logged, the user gets a generic message and false is returned,
                // whatever the writer would have reported.
                zallaNo.CommClass.ExceptionLogWriter.WriterLog("为PBS节点选择物料：输入参数:[" + projectNumber + "," + pbsSpaceNumber + "]", ex);
                System.Windows.Forms.MessageBox.Show("为PBS节点选择物料失败！", "提示");
                return false;
            }
            return blel;
        }
        #endregion

        #region   选择项目，从物料中选择配置料号的物料清单
        /// <summary>
        /// 物料清单选择
        /// </summary>
        public static void ShowMaterielDataQuery()
        {
            zallaNo.ProjForm.FormMaterielQuery _FormMateri = new zallaNo.ProjForm.FormMaterielQuery();
            // Modal only: the dialog result and any selection are discarded, so the caller gets
            // nothing back.
            _FormMateri.ShowDialog();
        }
        #endregion 选择项目，从物料中选择配置料号的物料清单

        #region   选择项目，从ProjectPBS中选择PBS
        /// <summary>
        /// PBS选择节点
        /// </summary>
        public static void ShowPBSDataQuery()
        {
            zallaNo.ProjForm.FormPBSQuery _FormProjPBS = new zallaNo.ProjForm.FormPBSQuery();
            // Same form as SelectMaterialFromPBS, but built with the parameterless constructor and
            // without making toolButSeleMateri visible. The result is ignored.
            _FormProjPBS.ShowDialog();
        }
        #endregion 选择项目，PBS选择节点

        #region 选择人员
        /// <summary>
        /// 选择人员:工号，拼音，英文名
        /// </summary>
        public static void ShowUserDataQuery()
        {
            zallaNo.ProjForm.FormUserQuery _FormUserQuery = new zallaNo.ProjForm.FormUserQuery();
            // Unlike GetUserInfo, IsGetPeopleInfo is not set and the selected row is not read.
            _FormUserQuery.ShowDialog();
        }
        #endregion

        #region 选择项目
        /// <summary>
        /// 选择项目
        /// </summary>
        public static void ShowProjMapDataQuery()
        {
            zallaNo.ProjForm.FormProjQuery _FormProjQuery = new zallaNo.ProjForm.FormProjQuery();
            // Unlike GetProjMapInfo, IsGetDLV is not set and no row is copied out.
            _FormProjQuery.ShowDialog();
        }
        #endregion
        #region 部门与职务
        /// <summary>
        /// 实现QueryDeptAndSpec类中的函数,查询部门
        /// </summary>
        /// <param name="queryStr">查询串</param>
        /// <returns>返回结果集</returns>
        public static List<QueryDeptAndSpec.CQueryData> QueryDept(string queryStr)
        {
            // Pass-through: the result list and any exception come straight from
            // CQueryDeptAndSpec.
            return QueryDeptAndSpec.CQueryDeptAndSpec.QueryDept(queryStr);
        }

        /// <summary>
        /// 实现QueryDeptAndSpec类中的函数,查询职务
        /// </summary>
        /// <param name="queryStr">查询串</param>
        /// <returns>返回结果集</returns>
        public static List<QueryDeptAndSpec.CQueryData> QuerySpec(string queryStr)
        {
            return QueryDeptAndSpec.CQueryDeptAndSpec.QuerySpec(queryStr);
        }
        #endregion 部门与职务

        #region 获得用户信息
        /// <summary>
        /// 根据1:工号，获得姓名
        /// </summary>
        /// <param name="userNumber">1:工号</param>
        /// <returns></returns>
        public static string GetUserNameByNumber(string userNumber)
        {
            // Each user-name lookup forwards unchanged to CUserQuery. This group is keyed by
            // employee number, and the ById group below by numeric user ID.
            return zallaNo.ProjBussiness.CUserQuery.GetUserNameByNumber(userNumber);
        }
        /// <summary>
        /// 根据1:工号，获得拼音名称
        /// </summary>
        /// <param name="userNumber">1:工号</param>
        /// <returns></returns>
        public static string GetUserPinyinNameByNumber(string userNumber)
        {
            return zallaNo.ProjBussiness.CUserQuery.GetUserPinyinNameByNumber(userNumber);
        }
        /// <summary>
        /// 根据1:工号，获得英文名称
        /// </summary>
        /// <param name="userNumber">1:工号</param>
        /// <returns></returns>
        public static string GetUserEnglishNameByNumber(string userNumber)
        {
            return zallaNo.ProjBussiness.CUserQuery.GetUserEnglishNameByNumber(userNumber);
        }
        /// <summary>
        /// 根据2:用户ID,获取姓名
        /// </summary>
        /// <param name="userId">2:用户ID</param>
        /// <returns></returns>
        public static string GetUserNameById(long userId)
        {
            return zallaNo.ProjBussiness.CUserQuery.GetUserNameById(userId);
        }
        /// <summary>
        /// 根据2:用户ID,获取拼音名称
        /// </summary>
        /// <param name="userId">2:用户ID</param>
        /// <returns></returns>
        public static string GetUserPinyinNameById(long userId)
        {
            return zallaNo.ProjBussiness.CUserQuery.GetUserPinyinNameById(userId);
        }
        /// <summary>
        /// 根据2:用户ID,获取英文名称
        /// </summary>
        /// <param name="userId">2:用户ID</param>
        /// <returns></returns>
        public static string GetUserEnglishNameById(long userId)
        {
            return zallaNo.ProjBussiness.CUserQuery.GetUserEnglishNameById(userId);
        }
        #endregion 获得用户信息

    }
}
