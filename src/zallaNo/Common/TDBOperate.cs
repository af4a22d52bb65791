/*
 * Keeps two shared Oracle connections, a local one and an ERP one, and offers static helpers that
 * run queries, commands, transactions, stored procedures and BLOB transfers, and fill WinForms
 * combo boxes. InitDBConntion has to run first. It reads host, service and encrypted credential
 * entries from an INI file under the startup folder, builds both connection strings and opens both
 * connections. The query helpers then call OpenOracleConn or OpenOracleERPConn, directly or
 * through another helper. Those methods create the shared connection on first use and reopen it if
 * an earlier helper closed it. Unsuffixed helpers use the local connection; those ending in _ERP,
 * _Erp or _EXP, and RunERPDBPrcFunciton, use the ERP one.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.OracleClient;
using System.Collections;
using System.Runtime.InteropServices;
using zallaNo.CommClass;


namespace zallaNo.Common
{
    public class TDBOperate
    {

        #region InI文件DLL

        /// <summary>
        /// Win32 INI-file functions imported from kernel32; IniWriteValue and IniReadValue wrap
        /// them and pass section, key and file path through unchanged.
        /// </summary>
        [DllImport("kernel32")]

        static extern long WritePrivateProfileString(string section, string key,

        string val, string filePath);

        /// <summary>
        /// Copies at most size minus one characters plus a terminating null into retVal, and writes
        /// def when the section or key is absent.
        /// </summary>
        [DllImport("kernel32")]

        static extern int GetPrivateProfileString(string section, string key,

        string def, System.Text.StringBuilder retVal, int size, string filePath);

        #endregion

        #region 定义登录Oracle数据库字符串
        /// <summary>
        /// Connection string for the local database; being static it is shared by the whole
        /// process, and InitDBConntion sets it from the INI section ORACLE_EXDB_CONFIG.
        /// </summary>
        static string scon;
        /// <summary>
        /// Connection string for the ERP database, set by InitDBConntion from the INI section
        /// ORACLE_ERPDB_CONFIG.
        /// </summary>
        static string sconERP;

        internal static string sPConn
        {
            get { return scon; }
            set { scon = value; }
        }

        internal static string sPERPConn
        {
            get { return sconERP; }
            set { sconERP = value; }
        }

        /// <summary>
        /// Single shared connection objects; they stay null until the matching Open method runs,
        /// and go back to null when opening fails or the Close method disposes them.
        /// </summary>
        static OracleConnection _OraConn;
        static OracleConnection _OraERPConn;

        /// <summary> 
        /// 此句柄值始终是调用OpenSqlConn方法所创建的连接对象
        /// </summary> 
        internal static OracleConnection OraConn 
        {
            get { return _OraConn; }
            // Assigns only when the reference changes; the Open and Close methods assign null here
            // to drop a disposed connection.
            set { if (_OraConn != value) _OraConn = value; }
        }
        internal static OracleConnection OraERPConn
        {
            get { return _OraERPConn; }
            set { if (_OraERPConn != value) _OraERPConn = value; }
        }
        #endregion

        #region 创建Oracle本地数据库连接
        /// <summary> 
        /// 创建连接
        /// </summary> 
        internal static bool OpenOracleConn()
        {
            // Returns true or throws: an open connection is reused, a null or closed one is
            // opened, and a failed Open disposes the object and nulls OraConn before the exception
            // is rethrown, so the next call builds a fresh connection.
            bool b = false;
            // A non-null but closed OraConn, as ExecDataTran leaves it, is kept and reopened
            // below; only a null reference creates a new object, using whatever sPConn holds at
            // that moment.
            if (OraConn == null) OraConn = new OracleConnection(sPConn);
            if (OraConn.State == ConnectionState.Open)
            {
                b = true;
            }
            else
            {
                //用全局变量的参数创建一个Sql连接对象，并打开
                try
                {
                    OraConn.Open();
                    b = true;
                }
                catch
                {
                    OraConn.Dispose();
                    OraConn = null;
                    throw;
                }
            }
            return b;
        }


        /// <summary> 
        /// 关闭连接(该方法不一定必须调用，顶层程序中可以直接调用OraConn.Close();)
        /// </summary> 
        public static void CloseOracleConn()
        {
            // Does nothing when the connection is null or not open; otherwise closes, disposes and
            // nulls it, so the next helper call creates a new connection object.
            if (OraConn != null && OraConn.State == ConnectionState.Open)
            {
                //用全局变量的参数创建一个Sql连接对象，并关闭

                OraConn.Close();
                OraConn.Dispose();
                OraConn = null;
            }
        }
        #endregion

        #region 创建OracleERP数据库连接
        /// <summary> 
        /// 创建连接
        /// </summary> 
        internal static bool OpenOracleERPConn()
        {
            // Same contract as OpenOracleConn for the ERP side: true on success, otherwise the
            // object is disposed, OraERPConn is nulled and the exception propagates.
            bool b = false;
            if (OraERPConn == null) OraERPConn = new OracleConnection(sPERPConn);
            if (OraERPConn.State == ConnectionState.Open)
            {
                b = true;
            }
            else
            {
                //用全局变量的参数创建一个Sql连接对象，并打开
                try
                {
                    OraERPConn.Open();
                    b = true;
                }
                catch
                {
                    OraERPConn.Dispose();
                    OraERPConn = null;
                    throw;
                }
            }
            return b;
        }


        /// <summary> 
        /// 关闭连接(该方法不一定必须调用，顶层程序中可以直接调用OraConn.Close();)
        /// </summary> 
        public static void CloseOracleERPConn()
        {
            // Only an open ERP connection is torn down; a closed but non-null OraERPConn stays in
            // place and is reopened by the next OpenOracleERPConn.
            if (OraERPConn != null && OraERPConn.State == ConnectionState.Open)
            {
                //用全局变量的参数创建一个Sql连接对象，并关闭

                OraERPConn.Close();
                OraERPConn.Dispose();
                OraERPConn = null;
            }
        }
        #endregion

        #region 根据配置文件返回皮肤路径
        /// <summary>
        /// Returns the skin file path under a dbConfig subfolder of the executable's folder;
        /// whether the file exists is not checked here.
        /// </summary>
        public static string GetSkinAllPath
        {
            get
            {
                return Application.StartupPath + @"\dbConfig\DeepCyan.ssk";
            }
        }

        internal static string StrPathName
        {
            get
            {
                // INI file that GetConnString reads and InitDBConntion checks; it is found
                // relative to the executable's folder, not the current working directory.
                return Application.StartupPath + @"\dbConfig\DBConfig.bc";
            }
        }
        #endregion

        #region 在ERP数据库中执行命令
        /// <summary> 
        /// 执行ERP数据库命令
        /// </summary> 
        /// <param name="SFunctionName">SQL语句。如果带参数，使用[@]表示</param>
        /// <param name="parameters">参数列表</param>
        public static bool RunERPDBPrcFunciton(string SFunctionName, OracleParameter[] parameters)
        {
            // Runs SFunctionName as a stored procedure on the ERP connection. An OracleException
            // is caught and reported only as false. Other exceptions reach the caller, including
            // the one raised in the loop below when parameters is null.
            bool b = false;
            if (!OpenOracleERPConn())
            {
                return b;
            }

            OracleCommand comm = new OracleCommand();
            //Oracle连接对象
            comm.Connection = OraERPConn;
            //设置执行函数名
            comm.CommandText = SFunctionName;
            //设置执行方式为，存储过程
            comm.CommandType = CommandType.StoredProcedure;
            // Each supplied OracleParameter object is attached to this command, so output values
            // come back through the caller's own parameter objects.
            foreach (OracleParameter parameter in parameters)
            {
                comm.Parameters.Add(parameter);
            }

            try
            {
                comm.ExecuteNonQuery();
                b = true;
                return b;
            }
            catch (OracleException ex)
            {
                string s = ex.Message;
                return false;
            }
            finally
            {
                // Runs on every path, including the returns inside try and catch.
                comm.Dispose();
            }
        }
        #endregion

        #region 保存连接字符串到配置文件中
        public static void IniWriteValue(string path, string Section, string Key, string Value)
        {

            // Section, key and value go to the Win32 call unchanged; its return value is not
            // examined.
            WritePrivateProfileString(Section, Key, Value, path);

        }
        #endregion

        #region 从配置文件中获取连接字符串
        public static string IniReadValue(string path, string Section, string Key)
        {

            // The 255-character buffer also holds the terminating null, so values longer than 254
            // characters are cut. A missing key returns the empty default, which is trimmed like
            // any other value.
            StringBuilder temp = new StringBuilder(255);

            int i = GetPrivateProfileString(Section, Key, "", temp, 255, path);

            return temp.ToString().Trim();

        }
        #endregion

        
        #region 读取配置文件,初始化连接数据库
        /// <summary> 
        /// 初始化本地数据库和服务器数据库连接
        /// </summary> 
        public static bool InitDBConntion()
        {
            // Returns false with a message when the INI file is missing or either section builds
            // no connection string. Connection failures do not come back as false, because the
            // Open methods throw instead.
            bool b = true;
            if (!File.Exists(StrPathName))
            {
                TCommFunction.ShowMessage(@"系统数据库配置文件路径有误，请检查！");

                return false;
            }
            try
            {
                // The local connection is configured and opened before the ERP section is read, so
                // an ERP configuration problem returns false while the local connection is already
                // open.
                sPConn = GetConnString("ORACLE_EXDB_CONFIG");
                if (string.IsNullOrEmpty(sPConn))
                {
                    TCommFunction.ShowMessage(@"系统数据库配置文件中有关本地数据库的配置信息有误，请检查！");

                    return false;
                }
                if (!OpenOracleConn())
                {
                    b = false;
                }

                sPERPConn = GetConnString("ORACLE_ERPDB_CONFIG");
                if (string.IsNullOrEmpty(sPERPConn))
                {
                    TCommFunction.ShowMessage(@"系统数据库配置文件中有关有关服务端数据库的配置信息有误，请检查！");

                    return false;
                }
                if (!OpenOracleERPConn())
                {
                    b = false;
                }
            }
            catch
            {
                // Rethrows unchanged, so decryption failures from GetConnString and connection
                // errors from the Open methods reach the caller.
                throw;
            }
            return b;
        }
        #endregion

        #region 设计连接字符串(Data Source=dbname;Persist Security Info=True;User ID=username;Password=pwd)
        private static string GetConnString(string strConfigText)
        {
            string ss;

            //build the TNSNAME text
            string tmp = @"(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = {0})(PORT = {1}))) (CONNECT_DATA = ({2} = {3})))";

            // tmp has placeholders for host, port, the key word SERVICE_NAME or SID, and that
            // key's value; it is used only when DATABASE_NAME is empty.
            string TNS_NAME, DATABASE_USER_NAME, DATABASE_PASSWORD;
            // Every entry comes from the section named by strConfigText; an absent key reads as
            // empty text.
            string DATABASE_NAME = IniReadValue(StrPathName, strConfigText, "DATABASE_NAME");
            string SERVICE_NAME = IniReadValue(StrPathName, strConfigText, "SERVICE_NAME");
            string SID = IniReadValue(StrPathName, strConfigText, "SID");
            string HOST = IniReadValue(StrPathName, strConfigText, "HOST");
            string PORT = IniReadValue(StrPathName, strConfigText, "PORT");
            try
            {
                // Only the user name and password go through TEncrypt.Decrypt; if either call
                // throws, a warning box is shown and the exception is rethrown to InitDBConntion.
                DATABASE_USER_NAME = TEncrypt.Decrypt(IniReadValue(StrPathName, strConfigText, "DATABASE_USER_NAME"));
                DATABASE_PASSWORD = TEncrypt.Decrypt(IniReadValue(StrPathName, strConfigText, "DATABASE_PASSWORD"));
            }
            catch
            {
                MessageBox.Show("数据库连接配置不正确，请打开数据库连接工具重新配置,然后重新运行系统!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                throw;
            }

            // Precedence is DATABASE_NAME, then SERVICE_NAME, then SID. A DATABASE_NAME is used as
            // the Data Source as it stands, so the Oracle client must be able to resolve it.
            // Example: DATABASE_NAME empty, SERVICE_NAME=svc, HOST=h, PORT=1521 gives Data
            // Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = h)(PORT =
            // 1521))) (CONNECT_DATA = (SERVICE_NAME = svc))) followed by the decrypted
            // credentials.
            if (!string.IsNullOrEmpty(DATABASE_NAME))
            {
                //第一种方法   
                ss = string.Format("Data Source={0};Persist Security Info=True;User Id={1};Password={2}", DATABASE_NAME, DATABASE_USER_NAME, DATABASE_PASSWORD);
            }
            else if (!string.IsNullOrEmpty(SERVICE_NAME))
            {
                //第二种方法数据源.
                TNS_NAME = string.Format(tmp, HOST, PORT, "SERVICE_NAME", SERVICE_NAME);
                ss = string.Format("Data Source={0};Persist Security Info=True;User Id={1};Password={2}", TNS_NAME, DATABASE_USER_NAME, DATABASE_PASSWORD);
            }
            else if (!string.IsNullOrEmpty(SID))
            {
                //第三种方法数据源操作,这里先连接原本安装数据库时创建的数据库orcl,第二次这里适当可以改成ORACLE中的TNS中配置的数据源.
                TNS_NAME = string.Format(tmp, HOST, PORT, "SID", SID);
                ss = string.Format("Data Source={0};Persist Security Info=True;User Id={1};Password={2}", TNS_NAME, DATABASE_USER_NAME, DATABASE_PASSWORD);
            }
            else
            {
                // With none of the three keys set the result is empty, which InitDBConntion treats
                // as a configuration error.
                ss = string.Empty;
            }

            return ss;
        }
        #endregion

        #region 判断一个SQL语句是否可以执行成功(count(*))
        /// <summary> 
        /// 判断一个SQL语句是否可以执行成功(在PackSpace数据库中)
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果SQL语句执行成功返回true</returns>
        public static bool IfDataRead(String SQLStr)
        {
            // Expects a query whose first column in the first row is an integer, typically a
            // count. A value of 0 or less gives false, 1 or more gives true, and an empty result
            // set also gives true.
            if (!OpenOracleConn())
            {
                return false;
            }

            OracleCommand myCommand = new OracleCommand(SQLStr, OraConn);
            // ExecuteReader runs before the try block, so a failing query throws to the caller
            // instead of returning false.
            OracleDataReader myReader = myCommand.ExecuteReader();

            try
            {
                if (myReader.Read())
                {
                    //OracleDataReader 中的属性 HasRows 用于检验是否至少还有一行可供读取.但并不是myReader.HasRows
                    int i = int.Parse(myReader[0].ToString());
                    // A first column that does not parse as an int, such as a NULL (empty text) or
                    // 2.5, raises an exception that the catch turns into false.
                    if (i < 1)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                // The finally block also runs for the returns inside try and catch, so reader and
                // command are released on every path after ExecuteReader.
                myReader.Close();
                myReader.Dispose();
                myCommand.Dispose();
            }
            // Reached only when Read found no row.
            return true;
        }
        #endregion

        #region 判断一个SQL语句是否可以执行成功(count(*))
        /// <summary> 
        /// 判断一个SQL语句是否可以执行成功(在erp数据库中)
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果SQL语句执行成功返回true</returns>
        public static bool IfDataRead_ERP(String SQLStr)
        {
            // Same logic as IfDataRead, run against the ERP connection.
            if (!OpenOracleERPConn())
            {
                return false;
            }

            OracleCommand myCommand = new OracleCommand(SQLStr, OraERPConn);
            OracleDataReader myReader = myCommand.ExecuteReader();

            try
            {
                if (myReader.Read())
                {
                    //OracleDataReader 中的属性 HasRows 用于检验是否至少还有一行可供读取.但并不是myReader.HasRows
                    int i = int.Parse(myReader[0].ToString());
                    if (i < 1)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                myReader.Close();
                myReader.Dispose();
                myCommand.Dispose();
            }
            return true;
        }
        #endregion

        #region 运行一个SQL语句()
        /// <summary> 
        /// 执行一个SQL语句(在数据库中)
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果SQL语句执行成功返回受影响的行数。如果有错误则抛出异常.</returns>
        public static int ExecData(String SQLStr)
        {
            // Runs one statement in its own transaction on the shared local connection and returns
            // the affected-row count; the connection stays open afterwards.
            int i = -1;
            if (!OpenOracleConn())
            {
                return i;
            }
            OracleCommand cmd = new OracleCommand();
            cmd.Connection = OraConn;
            // The command is given the pending transaction, since the provider requires commands
            // run on this connection during the transaction to reference it.
            OracleTransaction trans = OraConn.BeginTransaction();
            cmd.Transaction = trans;
            try
            {
                cmd.CommandText = SQLStr;
                i = cmd.ExecuteNonQuery();
                // Commit happens only after ExecuteNonQuery succeeded, so a failed statement never
                // commits.
                trans.Commit();
            }
            catch (OracleException e)
            {
                trans.Rollback();
                // Only an OracleException triggers the rollback; it is rethrown as a plain
                // Exception carrying the SQL text and the Oracle message.
                throw new Exception(SQLStr + "语句执行错误：" + e.Message);
            }
            finally
            {
                cmd.Dispose();
            }
            return i;
        }
        #endregion

        #region 执行双语句()
        /// <summary> 
        /// 执行一个SQL语句(在数据库中)
        /// </summary> 
        /// <param name="SQLStr1">SQL语句。如果带参数，使用[@]表示</param>
        /// <param name="SQLStr2">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果SQL语句执行成功返回受影响的行数。如果有错误则抛出异常。</returns>
        public static int ExecDataTran(String SQLStr1, String SQLStr2)
        {
            // Both statements run in one transaction, so either both commit or, on an
            // OracleException, both roll back. The result is the sum of their row counts; for
            // example, 2 updated plus 3 deleted returns 5.
            int i = -1;
            if (!OpenOracleConn())
            {
                return i;
            }
            OracleCommand cmd = new OracleCommand();
            cmd.Connection = OraConn;
            OracleTransaction trans = OraConn.BeginTransaction();
            cmd.Transaction = trans;
            try
            {
                cmd.CommandText = SQLStr1;
                i = cmd.ExecuteNonQuery();

                cmd.CommandText = SQLStr2;
                i += cmd.ExecuteNonQuery();
                trans.Commit();
            }
            catch (OracleException e)
            {
                trans.Rollback();
                throw new Exception(SQLStr1 + SQLStr2 + " :SQLStr 语句执行错误：" + e.Message);
            }
            finally
            {
                cmd.Dispose();
                // Closes the shared local connection but keeps the object, so the next helper's
                // OpenOracleConn reopens it.
                OraConn.Close();
            }

            return i;
        }
        #endregion

        #region 执行多条SQL语句，实现数据库事务(在本地数据库中)。
        /// <summary> 
        /// 执行多条SQL语句(本地数据库中)。
        /// </summary> 
        /// <param name="SQLStringList">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果SQL语句执行成功返回受影响的行数。如果有错误则抛出异常</returns>
        public static int ExecDataTran(string SQLStringList)
        {
            int i = -1;
            if (!OpenOracleConn())
            {
                return i;
            }

            // Holds the statement currently executing so that the error message names the one that
            // failed.
            string SQLString = "";

            OracleCommand cmd = new OracleCommand();
            cmd.Connection = OraConn;
            OracleTransaction trans = OraConn.BeginTransaction();
            cmd.Transaction = trans;

            // Starts at zero so the loop can accumulate; -1 is kept only for the early return.
            i = 0;
            try
            {
                // Statements are separated by splitting on every ';', so a semicolon inside a
                // string literal or PL/SQL block splits that statement too. Example: "update a set
                // x=1; ;delete from b where y=2;" gives four pieces; the two blank ones are
                // skipped and the result is the sum of both counts.
                String[] SQLStrings = SQLStringList.Split(';');
                foreach (string strsql in SQLStrings)
                {
                    if (strsql.Trim() != "")
                    {
                        cmd.CommandText = strsql;
                        SQLString = strsql;
                        i += cmd.ExecuteNonQuery();
                    }
                }
                trans.Commit();
            }
            catch (OracleException e)
            {
                // The rollback undoes every statement already run in this call, not only the one
                // that failed.
                trans.Rollback();
                i = -1;
                throw new Exception(SQLString + ": SQLStr 语句执行错误：" + e.Message);
            }
            finally
            {
                cmd.Dispose();
                // As in the two-statement overload, the local connection is closed here and
                // reopened by the next call.
                OraConn.Close();
            }

            return i;
        }
        #endregion

        #region 执行多条SQL语句，实现数据库事务(对ERP数据库进行操作)
        /// <summary> 
        /// 执行多条SQL语句(对ERP数据库进行操作)。
        /// </summary> 
        /// <param name="SQLStringList">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果SQL语句执行成功返回受影响的行数。如果有错误则抛出异常</returns>
        public static int ExecDataTran_Erp(string SQLStringList)
        {
            // ERP version of ExecDataTran(string), with the same splitting, summing and rollback,
            // except that the ERP connection is left open when it finishes.
            int i = -1;
            if (!OpenOracleERPConn())
            {
                return i;
            }

            string SQLString = "";

            OracleCommand cmd = new OracleCommand();
            cmd.Connection = OraERPConn;
            OracleTransaction trans = OraERPConn.BeginTransaction();
            cmd.Transaction = trans;

            i = 0;
            try
            {
                String[] SQLStrings = SQLStringList.Split(';');
                foreach (string strsql in SQLStrings)
                {
                    if (strsql.Trim() != "")
                    {
                        cmd.CommandText = strsql;
                        SQLString = strsql;
                        i += cmd.ExecuteNonQuery();
                    }
                }
                trans.Commit();
            }
            catch (OracleException e)
            {
                trans.Rollback();
                i = -1;
                throw new Exception(SQLString + ": SQLStr 语句执行错误：" + e.Message);
            }
            finally
            {
                cmd.Dispose();
            }

            return i;
        }
        #endregion

        #region 执行带一个参数的SQL语句()
        /// <summary> 
        /// 执行一个格式化使用SQL语句(在本地数据库中)
        /// </summary> 
        /// <param name="SQLStr">SQL语句。。</param>
        /// <param name="objParms">参数</param>
        /// <returns>如果SQL语句执行成功返回受影响的行数。如果有错误则抛出异常.</returns>
        public static int ExecData(String SQLStr, Object[] objParms)
        {
            // Fills placeholders {0}, {1}, ... in SQLStr from objParms with String.Format, then
            // runs the result through ExecData(string). Example: "delete from t where id={0}" with
            // {5} becomes "delete from t where id=5". Values go in as text, so literal braces must
            // be doubled and string values need their own quotes.
            int i = -1;
            if (!OpenOracleConn())
            {
                return i;
            }

            // A null or empty array returns -1 without executing anything, though the connection
            // has already been opened above.
            if (objParms == null) { return i; }
            if (objParms.Length < 1) { return i; }

            try
            {
                SQLStr = String.Format(SQLStr, objParms);
                i = ExecData(SQLStr);
            }
            catch (OracleException e)
            {
                throw new Exception("SQLStr 语句执行错误：" + e.Message);
            }
            return i;
        }
        #endregion

        #region 二进制数据的转换()

        #region Read a binary from database

        /// <summary> 
        /// 读二进制数据返回字节流
        /// </summary> 
        /// <param name="sFileName">保存的文件名</param>
        /// <param name="SQLStr">SQL语句。</param>
        /// <returns>返回布尔型，成功则返回 true；否则返回 false</returns>
        public static bool ReadDataImager(string sFileName, string SQLStr)
        {
            // Writes the binary value in the first column of the first row to sFileName, replacing
            // any earlier file. It returns true once the query has run, even when no row came back
            // and the file is left empty.
            bool b = false;

            if (!OpenOracleConn())
            {
                return b;
            }

            OracleCommand myCommand = new OracleCommand(SQLStr, OraConn);
            // Deleting first means the OpenOrCreate stream below always starts empty, so a shorter
            // value cannot leave trailing bytes from an older file.
            File.Delete(sFileName);
            // ExecuteReader and the FileStream are created outside the try block, so failures
            // there propagate without the cleanup in finally.
            OracleDataReader myReader = myCommand.ExecuteReader();
            FileStream fs = new FileStream(sFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            BinaryWriter bw = new BinaryWriter(fs);

            try
            {
                if (myReader.Read())
                {
                    // The cast expects a byte array. A NULL column arrives as DBNull and the cast
                    // throws InvalidCastException, which is not an OracleException and so
                    // propagates after finally runs.
                    bw.Write((Byte[])myReader[0]);
                }
                b = true;
            }
            catch (OracleException e)
            {
                throw new Exception("提示：" + e.Message);
            }
            finally
            {
                // The BinaryWriter is closed before its stream so any buffered bytes reach the
                // file.
                bw.Close();
                fs.Close();
                fs.Dispose();
                myReader.Close();
                myCommand.Dispose();
            }
            return b;
        }
        #endregion

        #region 文件数据保存到Oracle数据库二进制数据
        /// <summary> 
        /// 文件数据保存到数据保存到数据库
        /// </summary> 
        ///  ORACAL SQLStr格式如下
        ///        insert into imagetable (imagecolumn) values ({0})
        ///  SQLSERVER SQLStr格式如下
        ///   insert into  imagetable(imagecolumn) values(@photo)
        /// <param name="StrFilePath">文件路径</param>
        /// <param name="SQLStr">SQL语句。</param>
        public static int ExecDataImage(string StrFilePath, string SQLStr)
        {
            // Loads the whole file into memory and inserts it as a BLOB bound to :photo. It
            // returns the affected-row count, or -1 when the file is missing or empty.
            int i = -1;
            if (!OpenOracleConn())
            {
                return i;
            }

            if (!File.Exists(StrFilePath))
            {
                return i;
            }

            FileStream fs = new FileStream(StrFilePath, FileMode.Open, FileAccess.Read);
            BinaryReader r = new BinaryReader(fs);

            byte[] imgData;

            // Length is cast to int, so the whole file must fit in a single byte array.
            imgData = r.ReadBytes((int)fs.Length);

            if (imgData.Length < 1)
            {
                r.Close();
                fs.Close();
                return i;
            }

            // SQLStr must contain a {0} placeholder, which becomes :photo (for example "values
            // (:photo)") to match the parameter name added below.
            String sql = String.Format(SQLStr, ":photo");
            OracleCommand cmd = new OracleCommand(sql, OraConn);

            // The size is the byte length and the value is the array itself, passed as an input
            // Blob parameter.
            OracleParameter parameter = new OracleParameter("photo", OracleType.Blob,
                        imgData.Length, ParameterDirection.Input,
                        false, 0, 0,
                        null,
                        DataRowVersion.Current, imgData);

            cmd.Parameters.Add(parameter);
            // The file can be closed before execution because its bytes are already held in
            // imgData.
            r.Close();
            fs.Close();

            try
            {
                i = cmd.ExecuteNonQuery();

            }
            catch (OracleException e)
            {
                throw new Exception("提示：生成二进制数据错误!" + e.Message);
            }
            finally
            {
                fs.Dispose();
                cmd.Dispose();
            }
            return i;
        }
        #endregion

        #endregion

        #region 创建DataSet(无参和有参两个方法)
        /// <summary> 
        /// 执行SQL语句，返回内存记录集(数据集)
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果执行成功返回dataset,否则抛出异常</returns>
        public static DataSet CreateDataSet(String SQLStr)
        {
            // Fills one table named MyDataSet from the query and returns the DataSet; an
            // OracleException is rethrown as a plain Exception with the Oracle message.
            if (!OpenOracleConn())
            {
                return null;
            }

            OracleDataAdapter myCommand = new OracleDataAdapter(SQLStr, OraConn);
            DataSet ds = new DataSet();
            try
            {
                myCommand.Fill(ds, @"MyDataSet");
                return ds;
            }
            catch (OracleException e)
            {
                throw new Exception("SQLStr 语句执行错误：" + e.Message);
            }
            finally
            {
                ds.Dispose();
                myCommand.Dispose();
            }
        }

        /// <summary> 
        /// 执行SQL语句，返回内存记录集(数据集)
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果执行成功返回dataset,否则抛出异常</returns>
        public static DataSet CreateDataSet(String SQLStr, Object[] objParms)
        {
            // A null or empty objParms returns null before any connection work. Otherwise
            // placeholders are filled by String.Format; for example, "select * from t where
            // code='{0}'" with {"A1"} queries code='A1'.
            if (objParms == null) { return null; }
            if (objParms.Length < 1) { return null; }

            SQLStr = String.Format(SQLStr, objParms);
            return CreateDataSet(SQLStr);
        }
        #endregion

        #region 创建只读类DataReader带参数(SQL语句)
        /// <summary> 
        /// 执行一个SQL语句，返回数据阅读器
        /// 不要使用myDataReader.Close()关闭读取器，因为该方法不但关闭了读取器，还关闭了connection连接。
        /// 最好使用顶层的PackSpaceConn.OraConn.Close()来关闭。
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果执行成功返回datareader,否则抛出异常</returns>
        public static OracleDataReader CreateReader(String SQLStr, Object[] objParms)
        {
            // Same formatting rule as the other overloads: a null or empty objParms returns null
            // instead of a reader.
            if (objParms == null) { return null; }
            if (objParms.Length < 1) { return null; }

            SQLStr = String.Format(SQLStr, objParms);
            return CreateReader(SQLStr);
        }
        #endregion

        #region 获得服务器时间
        public static DateTime GetServerDateTime()
        {
            DateTime dtm;
            // Stays at DateTime.MinValue when nothing could be read. Any exception from the query
            // or parsing is swallowed, so callers see that value in place of an error.
            dtm = new DateTime();
            if (!OpenOracleConn())
            {
                return dtm;
            }

            string strsql = "select sysdate  as DT from dual ";

            OracleCommand myCommand = new OracleCommand(strsql, OraConn);
            try
            {
                using (OracleDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        // The server value is converted to text and parsed back under the current
                        // culture, so both conversions must agree on the format.
                        dtm = DateTime.Parse(myReader["DT"].ToString());
                    }
                }
            }
            catch
            {
            }
            finally
            {
                myCommand.Dispose();
            }
            return dtm;
        }

        public static DateTime GetERPServerDateTime()
        {
            DateTime dtm;
            dtm = new DateTime();
            // ERP version of GetServerDateTime, with the same MinValue fallback and swallowed
            // errors.
            if (!OpenOracleERPConn())
            {
                return dtm;
            }

            string strsql = "select sysdate  as DT from dual ";

            OracleCommand myCommand = new OracleCommand(strsql, OraERPConn);
            try
            {
                using (OracleDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        dtm = DateTime.Parse(myReader["DT"].ToString());
                    }
                }
            }
            catch
            {
            }
            finally
            {
                myCommand.Dispose();
            }
            return dtm;
        }
        #endregion

        #region 创建只读类DataReader(SQL语句)
        /// <summary> 
        /// 执行一个SQL语句，返回数据阅读器
        /// 不要使用myDataReader.Close()关闭读取器，因为该方法不但关闭了读取器，还关闭了connection连接。
        /// 最好使用顶层的PackSpaceConn.OraConn.Close()来关闭。
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果执行成功返回datareader,否则抛出异常</returns>
        public static OracleDataReader CreateReader(String SQLStr)
        {
            // Returns an open reader on the shared local connection, and the caller must close it.
            // ExecuteReader uses the default command behaviour, so closing the reader does not
            // close OraConn.
            if (!OpenOracleConn())
            {
                return null;
            }

            OracleDataReader myReader = null;
            OracleCommand myCommand = new OracleCommand(SQLStr, OraConn);

            try
            {
                myReader = myCommand.ExecuteReader();
            }
            catch (OracleException e)
            {
                throw new Exception(SQLStr + "SQLStr 语句执行错误：" + e.Message);
            }
            finally
            {
                // Only the command is disposed here; the reader handed back to the caller is still
                // open.
                myCommand.Dispose();
            }

            return myReader;
        }


        /// <summary> 
        /// 执行一个SQL语句，返回数据阅读器
        /// 不要使用myDataReader.Close()关闭读取器，因为该方法不但关闭了读取器，还关闭了connection连接。
        /// 最好使用顶层的PackSpaceConn.OraERPConn.Close()来关闭。
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>如果执行成功返回datareader,否则抛出异常</returns>
        public static OracleDataReader CreateReader_ERP(String SQLStr)
        {
            // ERP version of CreateReader: the reader is open on OraERPConn and must be closed by
            // the caller.
            if (!OpenOracleERPConn())
            {
                return null;
            }

            OracleDataReader myReader = null;
            OracleCommand myCommand = new OracleCommand(SQLStr, OraERPConn);

            try
            {
                myReader = myCommand.ExecuteReader();
            }
            catch (OracleException e)
            {
                throw new Exception(SQLStr + "SQLStr 语句执行错误：" + e.Message);
            }
            finally
            {
                myCommand.Dispose();
            }
            return myReader;
        }
        #endregion

        #region 返回Sql语句带count(*)取值
        /// <summary> 
        /// 带count(*)的Sql语句取值
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>返回count总个数</returns>
        public static int GetDataReaderCount(string SQLStr)
        {
            // Reads the first column of the first row: no row gives 0, a NULL or blank value gives
            // 1, otherwise the text is parsed. Example: select count(*) returning 7 gives 7, while
            // select max(qty) over an empty table returns NULL and so gives 1.
            int i = 0;
            if (!OpenOracleConn())
            {
                return i;
            }

            OracleCommand myCommand = new OracleCommand(SQLStr, OraConn);
            try
            {
                using (OracleDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        string k = myReader.GetValue(0).ToString().Trim();
                        if (string.IsNullOrEmpty(k))
                        {
                            i = 1;
                        }
                        else
                        {
                            // Non-integer text such as 2.5 makes int.Parse throw a
                            // FormatException, which the OracleException handler below does not
                            // catch.
                            i = int.Parse(k);
                        }
                    }
                }
            }
            catch (OracleException e)
            {
                throw new Exception(SQLStr + "SQLStr 语句执行错误：" + e.Message);
            }
            finally
            {
                myCommand.Dispose();
            }
            return i;
        }

        /// <summary> 
        /// 带count(*)的Sql语句取值
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>返回count总个数</returns>
        public static int GetDataReaderCount(string SQLStr, Object[] objParms)
        {
            // A null or empty objParms returns 0 without querying; otherwise this behaves like the
            // single-argument overload on the formatted SQL.
            if (objParms == null) { return 0; }
            if (objParms.Length < 1) { return 0; }

            SQLStr = String.Format(SQLStr, objParms);
            return GetDataReaderCount(SQLStr);
        }
        #endregion

        #region 返回Sql语句带count(*)取值（ERP数据库)
        /// <summary> 
        /// 带count(*)的Sql语句取值
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <returns>返回count总个数</returns>
        public static int GetDataReaderCount_ERP(string SQLStr)
        {
            // ERP version of GetDataReaderCount, with the same 0, 1 and parsed-value rules.
            int i = 0;
            if (!OpenOracleERPConn())
            {
                return i;
            }

            OracleCommand myCommand = new OracleCommand(SQLStr, OraERPConn);
            try
            {
                using (OracleDataReader myReader = myCommand.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        string k = myReader.GetValue(0).ToString().Trim();
                        if (string.IsNullOrEmpty(k))
                        {
                            i = 1;
                        }
                        else
                        {
                            i = int.Parse(k);
                        }
                    }
                }
            }
            catch (OracleException e)
            {
                throw new Exception(SQLStr + "SQLStr 语句执行错误：" + e.Message);
            }
            finally
            {
                myCommand.Dispose();
            }
            return i;
        }
        #endregion

        #region 带序列号的自动转中文描述语句
        public static string GetFromIDToName(string SQLStr, int nNum)
        {
            // Returns column nNum (zero-based) of the first row as trimmed text. It returns an
            // empty string when there is no row, and a NULL value also gives an empty string.
            string ReturnStr = "";

            if (!OpenOracleConn())
            {
                return ReturnStr;
            }
            OracleCommand myCommand = new OracleCommand(SQLStr, OraConn);
            // There is no try block here, so query errors and an nNum outside the row's column
            // range propagate; the using block still closes the reader.
            using (OracleDataReader myReader = myCommand.ExecuteReader())
            {
                if (myReader.Read())
                {
                    myCommand.Dispose();
                    ReturnStr = myReader.GetValue(nNum).ToString().Trim();
                }
                else
                {
                    myCommand.Dispose();
                    return ReturnStr;
                }
            }
            return ReturnStr;
        }
        #endregion

        #region 带序列号的自动转中文描述语句(科室库操作）
        public static string GetFromidToName_EXP(string SQLStr, int nNum)
        {
            string ReturnStr = "";

            // ERP version of GetFromIDToName, with the same column indexing and empty-string
            // fallback.
            if (!OpenOracleERPConn())
            {
                return ReturnStr;
            }

            OracleCommand myCommand = new OracleCommand(SQLStr, OraERPConn);
            using (OracleDataReader myReader = myCommand.ExecuteReader())
            {
                if (myReader.Read())
                {
                    myCommand.Dispose();
                    ReturnStr = myReader.GetValue(nNum).ToString().Trim();
                }
                else
                {
                    myCommand.Dispose();
                    return ReturnStr;
                }
            }
            return ReturnStr;
        }
        #endregion

        #region 执行存储过程()
        /// <summary> 
        /// 带parameters[@]的存储过程
        /// </summary> 
        /// <param name="SQLStr">SQL语句。如果带参数，使用[@]表示</param>
        /// <param name="parameters">参数实体,总条数和参数列表.</param>
        /// <returns>如果执行成功返回受影响的行数。如果有错误则抛出异常.</returns>
        public static int RunSQLStrPrc(String SQLStr, OracleParameter[] parameters)
        {
            // Runs SQLStr as a stored procedure name on the local connection, with the parameters
            // attached in array order; output values land in the caller's parameter objects.
            int i = -1;
            if (!OpenOracleConn())
            {
                return i;
            }

            OracleCommand myCommand = new OracleCommand(SQLStr, OraConn);
            myCommand.CommandType = CommandType.StoredProcedure;

            for (int k = 0; k < parameters.Length; k++)
            {
                myCommand.Parameters.Add(parameters[k]);
            }

            try
            {
                i = myCommand.ExecuteNonQuery();
                // The return value is ExecuteNonQuery's count for the procedure call; finally
                // disposes the command after that value is taken.
                return i;
            }
            catch (OracleException e)
            {
                throw e;
            }
            finally
            {
                myCommand.Dispose();
            }
        }
        #endregion

        #region 处理错误(接受异常类型返回一个自定义的DataSet)
        /// <summary> 
        /// 处理错误(Oracle)。接收异常,返回一个自定义的DataSet
        /// </summary> 
        /// <param name="ex">数据异常</param>
        /// <returns>自定义的DataSet</returns> 
        public static DataSet DataError(OracleException ex)
        {
            // Builds a DataSet named Errors holding one table, Error, with a single Message column
            // and one row, so error text can pass through code that expects a DataSet.
            DataSet dsErrors = new DataSet(@"Errors");
            DataTable errorTable = dsErrors.Tables.Add(@"Error");
            errorTable.Columns.Add(@"Message");
            errorTable.Rows.Add(new object[] { ex.Message });
            return (dsErrors);
        }
        #endregion

        #region 向下拉菜单中添加名称
        /// <summary>
        /// 向下拉菜单中添加名称
        /// </summary>
        /// <param name="StrText">表能日期的字段sql语句</param>
        /// <param name="objcombox">目标下拉列表框</param>
        public static void QueryDataAddComboxName(String StrText, ComboBox objcombox)
        {
            // CreateReader runs before the box is cleared, so a query error throws before the box
            // is touched. Each row's first column is then added as a plain string item.
            OracleDataReader myReader = CreateReader(StrText);
            if (objcombox != null)
            {
                objcombox.Items.Clear();
            }
            try
            {
                while (myReader.Read())
                {
                    string nameStr = myReader[0].ToString();
                    objcombox.Items.Add(nameStr);
                }
            }
            finally
            {
                // Closes the reader even when adding items fails.
                myReader.Close();
                myReader.Dispose();
            }
        }
        #endregion

        #region 向下拉菜单中添加数据
        /// <summary>
        /// 向下拉菜单中添加数据
        /// </summary>
        /// <param name="StrText">表能日期的字段sql语句</param>
        /// <param name="objcombox">目标下拉列表框</param>
        public static void QueryDataAddCombox(String StrText, ComboBox objcombox)
        {
            // Fills the combo box by data binding: column 0 is the value and column 1 the display
            // text, after a leading entry with value "-1" and blank text. Example: rows (10, A)
            // and (11, B) give items -1/blank, 10/A and 11/B, so index 0 is the blank entry.
            OracleDataReader myReader = CreateReader(StrText);
            if (objcombox != null)
            {
                objcombox.Items.Clear();
            }
            try
            {
                ArrayList arrcategory = new ArrayList();
                arrcategory.Add(new ComboxDataBind("-1", ""));

                while (myReader.Read())
                {
                    string idStr = myReader[0].ToString();
                    string nameStr = myReader[1].ToString();
                    arrcategory.Add(new ComboxDataBind(idStr, nameStr));
                }
                // DataSource is set only after the list is complete. DisplayMember and ValueMember
                // name members of ComboxDataBind as strings, so they must match its member names
                // exactly.
                objcombox.DataSource = arrcategory;
                objcombox.DisplayMember = "_Name";
                objcombox.ValueMember = "_ID";
            }
            finally
            {
                myReader.Close();
                myReader.Dispose();
            }
        }
        #endregion

        #region 向下拉菜单中添加数据(ERP)
        /// <summary>
        /// 向下拉菜单中添加数据
        /// </summary>
        /// <param name="StrText">表能日期的字段sql语句</param>
        /// <param name="objcombox">目标下拉列表框</param>
        public static void QueryDataAddCombox_ERP(String StrText, ComboBox objcombox)
        {
            // ERP version of QueryDataAddCombox, reading through CreateReader_ERP with the same
            // leading "-1" entry and binding members.
            OracleDataReader myReader = CreateReader_ERP(StrText);
            if (objcombox != null)
            {
                objcombox.Items.Clear();
            }
            try
            {
                ArrayList arrcategory = new ArrayList();
                arrcategory.Add(new ComboxDataBind("-1", ""));

                while (myReader.Read())
                {
                    string idStr = myReader[0].ToString();
                    string nameStr = myReader[1].ToString();
                    arrcategory.Add(new ComboxDataBind(idStr, nameStr));
                }
                objcombox.DataSource = arrcategory;
                objcombox.DisplayMember = "_Name";
                objcombox.ValueMember = "_ID";
            }
            finally
            {
                myReader.Close();
                myReader.Dispose();
            }
        }
        #endregion
    }
}
