/*
 * Query helpers for people and organization views that fill WinForms controls or return single
 * names, all through the shared TDBOperate connection. InitDeptData_treeView adds one root node
 * per distinct organization found among people, each carrying a CDeptData. AddUsedData_ListView
 * takes a CDeptData, builds a people query with an optional caller-supplied filter and fills a
 * ListView. ExcuteERPDBPrcFunciton calls a package procedure and reads its status and message from
 * output parameters. The name lookups either bind an employee number or write a numeric person ID
 * into the SQL text, and all of them end in GetUserName, which returns an empty string when there
 * is no row or value, or on any error.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using zallaNo.CommClass;
using System.Data.OracleClient;
namespace zallaNo.ProjBussiness
{
    class CUserQuery
    {
        /// <summary>
        /// Static and shared by all calls; InitDeptData_treeView overwrites it each time, while the
        /// name lookups declare a local StrSQL that hides it.
        /// </summary>
        static string StrSQL = "";//查询SQL

        /// <summary>
        /// 添加部门名称
        /// </summary>
        /// <param name="_TreeView"></param>
        public static void InitDeptData_treeView(TreeView _TreeView)
        { 
            // Nodes are removed before querying, so a failed query leaves the tree empty.
            _TreeView.Nodes.Clear();
            // The left join keeps a person's organization ID even without a matching organization
            // row, which then yields a node with an empty name; distinct makes each (ID, number,
            // name) combination appear once.
            StrSQL = " select distinct a.ORGANIZATION_ID,b.ORGANIZATION_NUMBER,b.NAME from CUX_CAD_PEOPLE_V a  left join  CUX_CAD_ORGANIZATION_V b on  a.ORGANIZATION_ID = b.ORGANIZATION_ID order by b.NAME ";
            OracleDataReader nReader = null;
            try
            {
                nReader = TDBOperate.CreateReader(StrSQL);
                while (nReader.Read())
                {
                    TreeNode tvnode = new TreeNode();
                    tvnode.StateImageIndex = 1;
                    CDeptData _CDeptData = new CDeptData();
                    // A null ORGANIZATION_ID gives empty text, so int.Parse throws
                    // FormatException, which stops the loop and keeps the nodes added so far.
                    _CDeptData.nORGANIZATION_ID = int.Parse(nReader["ORGANIZATION_ID"].ToString());
                    _CDeptData.sORGANIZATION_NUMBER = nReader["ORGANIZATION_NUMBER"].ToString();
                    _CDeptData.sNAME = nReader["NAME"].ToString();
                    tvnode.Tag = _CDeptData;
                    tvnode.Text = _CDeptData.sNAME;
                    _TreeView.Nodes.Add(tvnode);
                }
            }
            finally
            {
                if (nReader != null)
                {
                    nReader.Close();
                    nReader.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills the ListView with people ordered by employee number, one row per distinct
        /// combination of the selected columns. _CDeptData must be non-null even when isPartSearch
        /// is false, because its ID is read first. subStr is raw SQL appended unchanged.
        /// </summary>
        public static void AddUsedData_ListView(CDeptData _CDeptData, ListView _ListView, string subStr, bool isPartSearch)
        {
            int _nORGANIZATION_ID = _CDeptData.nORGANIZATION_ID;
            _ListView.Items.Clear();

            StringBuilder sbSQL = new StringBuilder(200);
            sbSQL.Append("select distinct ");
            sbSQL.Append("a.EMPLOYEE_NUMBER,a.FULL_NAME,a.PINYIN_NAME,a.ENGLISH_NAME,b.SPECIALITY_NAME,b.SPECIALITY_CODE,a.LAST_UPDATE_DATE");

            sbSQL.Append(" from ");
             sbSQL.Append("CUX_CAD_PEOPLE_V a left join  CUX_CAD_SPECIALITY_V b on a.SPECIALITY = b.SPECIALITY_CODE");
            // With isPartSearch, ID 12 and subStr "a.FULL_NAME like 'W%'", the clause is "where
            // a.ORGANIZATION_ID = 12 and a.FULL_NAME like 'W%'"; without isPartSearch, the
            // organization is ignored and subStr alone forms the clause, or no clause when it is
            // empty.
            if (isPartSearch)
            {
                sbSQL.Append(" where ");
                sbSQL.Append("a.ORGANIZATION_ID = " + _nORGANIZATION_ID);

                if (!string.IsNullOrEmpty(subStr))
                {
                    sbSQL.Append(" and ");
                    sbSQL.Append(subStr);
                }

            }
            else
            {
                if (!string.IsNullOrEmpty(subStr))
                {
                    sbSQL.Append(" where ");
                    sbSQL.Append(subStr);
                }
            }
            sbSQL.Append(" ORDER BY EMPLOYEE_NUMBER");

            OracleDataReader nReader = null;
            try
            {


                nReader = TDBOperate.CreateReader(sbSQL.ToString());
                while (nReader.Read())
                {
                    // Sub-item order is fixed: number, full name, pinyin name, English name,
                    // speciality name, speciality code, last update, and the ListView columns must
                    // follow it.
                    ListViewItem itemCell = new ListViewItem();
                    itemCell.Text = nReader["EMPLOYEE_NUMBER"].ToString();
                    itemCell.SubItems.Add(nReader["FULL_NAME"].ToString());
                    // GetString throws on DBNull, so these two columns are checked first; the
                    // other columns use ToString, which turns DBNull into an empty string.
                    int nOrdinalIdx = nReader.GetOrdinal("PINYIN_NAME");
                    if (!nReader.IsDBNull(nOrdinalIdx))
                    {
                        itemCell.SubItems.Add(nReader.GetString(nOrdinalIdx));
                    }else
                    {
                         itemCell.SubItems.Add(string.Empty);
                    }
                    nOrdinalIdx = nReader.GetOrdinal("ENGLISH_NAME");
                    if (!nReader.IsDBNull(nOrdinalIdx))
                    {
                        itemCell.SubItems.Add(nReader.GetString(nOrdinalIdx));
                    }
                    else
                    {
                        itemCell.SubItems.Add(string.Empty);
                    }
                    itemCell.SubItems.Add(nReader["SPECIALITY_NAME"].ToString());
                    itemCell.SubItems.Add(nReader["SPECIALITY_CODE"].ToString());
                    itemCell.SubItems.Add(nReader["LAST_UPDATE_DATE"].ToString());
                    _ListView.Items.Add(itemCell);
                }
            }
            finally
            {
                if (nReader != null)
                {
                    nReader.Close();
                    nReader.Dispose();
                }
            }
        }

        /// <summary>
        /// 执行ERP数据库存储函数
        /// </summary>
        /// <param name="sSucc">执行状态成功为S</param>
        /// <param name="sErrorMsg">失败 错误信息</param>
        /// <returns></returns>
        public static bool ExcuteERPDBPrcFunciton(ref string sSucc, ref string sErrorMsg)
        {
            // Returns true when the procedure call completes without an exception; an exception's
            // message goes to sErrorMsg. sSucc and sErrorMsg are overwritten from the outputs only
            // when the status output has a value.
            bool nResult = false;

            string SFunctionName = "cux_cad_utils_pkg.initialize";

            // Sizes 20 and 500 cap the text each output parameter can return.
            OracleParameter[] parameters = {
                                                  new OracleParameter("x_return_status", OracleType.VarChar, 20),
                                                  new OracleParameter("x_error_msg", OracleType.VarChar, 500)};

            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Direction = ParameterDirection.Output;


            try
            {
                if (TDBOperate.RunDBPrc(SFunctionName, parameters)) nResult = true;
            }
            catch (Exception ex)
            {
                sErrorMsg = ex.Message;
            }

            // A SQL NULL output comes back as DBNull, which passes this check and turns into an
            // empty string.
            if (parameters[0].Value != null)
            {
                sSucc = parameters[0].Value.ToString();
                sErrorMsg = parameters[1].Value.ToString();

            }

            return nResult;

        }

        /// <summary>
        /// 通过工号作参数返回用户名(英文姓名，中文姓名，拼音全名等);
        /// </summary>
        /// <param name="userNumber">工号</param>
        /// <returns></returns>
        public static string GetUserNameByNumber(string userNumber)
        {
            // The number is bound through :EMPLOYEE_NUMBER; GetUserName reads the alias
            // USER_NAME_, so every lookup query must name its column that way.
            string StrSQL = "select FULL_NAME as USER_NAME_ from CUX_CAD_PEOPLE_V where EMPLOYEE_NUMBER = :EMPLOYEE_NUMBER";


            return GetUserName(StrSQL, CreateNumberParameter(userNumber));

        }
        public static string GetUserPinyinNameByNumber(string userNumber)
        {
            string StrSQL = "select PINYIN_NAME as USER_NAME_ from CUX_CAD_PEOPLE_V where EMPLOYEE_NUMBER = :EMPLOYEE_NUMBER";


            return GetUserName(StrSQL, CreateNumberParameter(userNumber));
        }
        /// <summary>
        /// Returns the same pinyin-name value as GetUserPinyinNameByNumber.
        /// </summary>
        public static string GetUserEnglishNameByNumber(string userNumber)
        {  
           return  GetUserPinyinNameByNumber(userNumber);
        }

        public static string GetUserNameById(long userId)
        {
            // The ID is written into the text, so 42 gives "where PERSON_ID = 42"; with no
            // parameters, GetUserName uses CreateReader.
            string StrSQL = "select FULL_NAME as USER_NAME_ from CUX_CAD_PEOPLE_V where PERSON_ID = " + userId;


            return GetUserName(StrSQL);
        }
        public static string GetUserPinyinNameById(long userId)
        {
            string  StrSQL = "select PINYIN_NAME as USER_NAME_ from CUX_CAD_PEOPLE_V where PERSON_ID = " + userId;


            return GetUserName(StrSQL);
        }
        public static string GetUserEnglishNameById(long userId)
        {
            return GetUserPinyinNameById(userId);
        }

        /// <summary>
        /// 生成工号查询参数
        /// </summary>
        /// <param name="userNumber">工号</param>
        /// <returns></returns>
        private static OracleParameter CreateNumberParameter(string userNumber)
        {
            // A null number is sent as DBNull, and EMPLOYEE_NUMBER = NULL matches no row, so the
            // lookup returns an empty string.
            OracleParameter parameter = new OracleParameter("EMPLOYEE_NUMBER", OracleType.VarChar);
            parameter.Value = (object)userNumber ?? DBNull.Value;
            return parameter;
        }


        /// <summary>
        /// 通过指定的SQL查询用户名
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private static string GetUserName(string strSQL, params OracleParameter[] parameters)
        {
            // Uses CreateParamReader when parameters were passed and CreateReader otherwise;
            // params gives an empty array, not null, when none are passed. Returns USER_NAME_ from
            // the first row, or an empty string for no row, a null value or any logged exception;
            // the finally block closes the reader on every path.
            IDataReader dataReader = null;

            try
            {
                if (parameters != null && parameters.Length > 0)
                    dataReader = TDBOperate.CreateParamReader(strSQL, parameters);
                else
                    dataReader = TDBOperate.CreateReader(strSQL);

                if (dataReader != null)
                {
                    if (dataReader.Read())
                    {
                        int nOrdinalIdx = dataReader.GetOrdinal("USER_NAME_");

                        if (!dataReader.IsDBNull(nOrdinalIdx))
                        {
                            // GetString expects a character column; any other type throws
                            // InvalidCastException, which the catch logs and turns into an empty
                            // string.
                            return dataReader.GetString(nOrdinalIdx);
                        }
                    }
                }

                return string.Empty;

            }
            catch (Exception ex)
            {
                ExceptionLogWriter.WriterLog("查询用户名称异常:", ex);

                return string.Empty;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();

                }
            }



        }
    }
}
