/*
 * Wraps one static Oracle connection shared by the whole application. InitDBConntion checks that
 * the configuration file under the startup folder exists. It then builds a connection string from
 * one INI section through GetConnString, which decrypts the user name and password with TEncrypt,
 * stores the string in sPConn and opens the connection. Most query and command helpers call
 * OpenOracleConn first, which creates the connection from sPConn on first use and opens it when it
 * is not open, so sPConn has to be set before any of them run. Helpers return scalars, DataSets,
 * open readers the caller must close, or affected-row counts, and most rethrow OracleException as
 * a plain Exception carrying the SQL text or message.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Data.OracleClient;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace zallaNo.CommClass
{
    /// <summary>
    /// All members are static, so every caller works on the same connection and connection strings;
    /// instances carry no state.
    /// </summary>
    public class TDBOperate
    {
        /// <summary>
        /// Win32 INI writer from kernel32, used only by IniWriteValue; section, key, value and path
        /// are passed through unchanged.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,string val, string filePath);//写数据文件
        /// <summary>
        /// Win32 INI reader: copies the value into retVal, cut to fit size, and falls back to def
        /// when the section or key is missing.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);//读数据文件

        /// <summary>
        /// Backing field for sPConn; it stays null until InitDBConntion or a caller assigns sPConn.
        /// </summary>
        private static string scon = null;//数据操作串
        private static string sconERP = null;//ERP消息库操作串
        private static string _StrXMLFileName   = "";//记录最新修改的信息

        #region 皮肤配置文件路径
        /// <summary>
        /// 皮肤配置文件路径
        /// </summary>
        public static string GetUserkeyPath
        {
            // Built from the executable's startup folder and ending in a backslash, so a file name
            // can be appended directly.
            get
            { return Application.StartupPath+ "\\userkey\\"; }
        }

        /// <summary>
        /// 皮肤配置文件
        /// </summary>
        public static string GetSkinAllPath
        {
            // Fixed file in the dbConfig folder under the startup folder; the path is rebuilt on
            // each read and its existence is not checked here.
            get
            { return Application.StartupPath + "\\dbConfig\\DeepCyan.ssk"; }
        }

        #endregion

        #region 数据操作接口配置
        /// <summary>
        /// 数据操作接口配置
        /// </summary>
        internal static string StrPathName
        {
            // INI-style file whose existence InitDBConntion checks and from which GetConnString
            // reads every key.
            get
            { return Application.StartupPath + "\\dbConfig\\DBConfig.bc"; }
        }

        /// <summary>
        /// 数据操作接口配置
        /// </summary>
        public static string g_StrXMLFileName
        {
            get { return TDBOperate._StrXMLFileName; }
            set { TDBOperate._StrXMLFileName = value; }
        }

        /// <summary>
        /// 数据连接信息
        /// </summary>
        public static string sPConn
        {
            // Assigning a new string does not change an already created OraConn, because
            // OpenOracleConn copies sPConn into the connection only when it creates it or when the
            // connection's own string is blank.
            get { return TDBOperate.scon; }
            set { TDBOperate.scon = value; }
        }

        /// <summary>
        /// 数据连接信息
        /// </summary>
        internal static string sPERPConn
        {
            get { return TDBOperate.sconERP; }
            set { TDBOperate.sconERP = value; }
        }

        #endregion

        #region 数据操作接口配置实现类
        /// <summary>
        /// The one connection used by every helper; OpenOracleConn creates it lazily, and it stays
        /// open between calls except where ExecDataTran or CloseOracleConn close it.
        /// </summary>
        private static OracleConnection _OraConn = null;//自有数据库连接

        /// <summary>
        /// 自身数据库连接
        /// </summary>
        internal static OracleConnection OraConn
        {
            get { return TDBOperate._OraConn; }
            set
            {
                // Assigning the same object is a no-op; assigning a different one neither closes
                // nor disposes the previous connection.
                if (_OraConn != value)
                    _OraConn = value;
            }
        }


        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <returns></returns>
        internal static bool OpenOracleConn()
        {
            // Returns true when the connection is already open or opens now; a failed Open is not
            // turned into false but rethrown after disposing the connection.
            bool nResult = false;

            // Created on first call from sPConn, so sPConn must already hold the connection
            // string.
            if (OraConn == null)
            {
                OraConn = new OracleConnection(sPConn);
            }

            // An open connection is reused as is; any other state goes on to Open below.
            if (OraConn.State == ConnectionState.Open)
            {
                nResult = true;
            }
            else
            {
                try
                {
                    // Restores sPConn when the connection object holds an empty string, so an
                    // object whose string was cleared can still be reopened with the current
                    // setting.
                    if (string.IsNullOrEmpty(OraConn.ConnectionString.Trim()))
                        OraConn.ConnectionString = sPConn;
                    OraConn.Open();
                    nResult = true;
                }
                catch
                {
                    // The disposed object is still held by OraConn, so the next call skips
                    // creation and goes straight to the state check and Open; the original
                    // exception reaches the caller unchanged.
                    OraConn.Dispose();
                    throw;
                }
            }

            return nResult;
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public static void CloseOracleConn()
        {
            // Closes and disposes only when the connection is open; OraConn keeps referring to the
            // same object, which OpenOracleConn reuses on its next call.
            if (OraConn.State == ConnectionState.Open)
            {
                OraConn.Close();
                OraConn.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// 写配置文件内容
        /// </summary>
        /// <param name="path"></param>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public static void IniWriteValue(string path, string Section, string Key, string Value)
        {
            // Writes one key into the given section of the file at path, creating section and key
            // as needed; the Win32 return value is discarded.
            WritePrivateProfileString(Section, Key, Value, path);
        }

        /// <summary>
        /// 读取配置文件内容
        /// </summary>
        /// <param name="path"></param>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string IniReadValue(string path, string Section, string Key)
        {
            // A 255-character buffer, so longer values come back cut off; the empty default means
            // a missing key and an empty value both return an empty string, and Trim drops
            // surrounding blanks.
            StringBuilder sb = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", sb, 255,path);
            return sb.ToString().Trim();
        }

        /// <summary>
        /// 数据库初始化
        /// </summary>
        /// <returns></returns>
        public static bool InitDBConntion()
        {
            // Returns false after a message box when the configuration file is missing or yields
            // no connection string, false after logging when building the string or opening
            // throws, and true with the shared connection left open otherwise.
            bool nResult = true;
            if (!System.IO.File.Exists(StrPathName))
            {
                TCommFunction.ShowMessage("系统数据库配置文件路径有误，请检查！");
                return false;
            }

            try
            {
                // An empty result means none of DATABASE_NAME, SERVICE_NAME or SID was set in the
                // ORACLE_ERPDB_CONFIG section.
                sPConn = GetConnString("ORACLE_ERPDB_CONFIG");
                if (string.IsNullOrEmpty(sPConn))
                {
                    TCommFunction.ShowMessage("数据库配置文件中有关数据库的配置信息有误，请检查！");
                    return false;
                }

                // OpenOracleConn either returns true or throws, and a throw lands in the catch
                // below, which logs it and returns false.
                if (!OpenOracleConn()) nResult = false;
            }
            catch (Exception e)
            {
                ExceptionLogWriter.WriterLog("InitDBConntion数据库初始化", e);
                nResult = false;
            }
            return nResult;
        }

        /// <summary>
        /// 拼接数据连接字符串
        /// </summary>
        /// <param name="strConfigText">配置编号标识</param>
        /// <returns></returns>
        private static string GetConnString(string strConfigText)
        {
            // Picks the data source in a fixed order: a non-empty DATABASE_NAME is used directly
            // as a net service name; otherwise HOST and PORT go into a connect descriptor keyed by
            // SERVICE_NAME or, failing that, by SID; when all three are empty the result is an
            // empty string.
            string strConnString;
            string strDatabaseName, strHost,strPort, strSID, strServiceName;
            string strData,strDBUserName,strDBPassword;
            // Descriptor template: {0} host, {1} port, {2} the keyword SERVICE_NAME or SID, {3}
            // its value; host db1, port 1521 and service svc give (HOST = db1)(PORT = 1521) ...
            // (CONNECT_DATA = (SERVICE_NAME = svc)).
            string strSQLLogin = "(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = {0})(PORT = {1}))) (CONNECT_DATA = ({2} = {3})))";
            strDatabaseName = IniReadValue(StrPathName, strConfigText, "DATABASE_NAME");
            strServiceName = IniReadValue(StrPathName, strConfigText, "SERVICE_NAME");
            strSID = IniReadValue(StrPathName, strConfigText, "SID");
            strHost = IniReadValue(StrPathName, strConfigText, "HOST");
            strPort = IniReadValue(StrPathName, strConfigText, "PORT");
            try
            {
                // User name and password are stored encrypted and decrypted here; if either fails,
                // a warning box is shown and the exception is rethrown, which InitDBConntion
                // catches and logs.
                strDBUserName = TEncrypt.Decrypt(IniReadValue(StrPathName, strConfigText, "DATABASE_USER_NAME"));
                strDBPassword = TEncrypt.Decrypt(IniReadValue(StrPathName, strConfigText, "DATABASE_PASSWORD"));
            }
            catch
            {
                MessageBox.Show("数据库连接配置不正确，请打开数据库连接工具重新配置!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                throw;
            }

            if (!string.IsNullOrEmpty(strDatabaseName))
            {//用netconfig配置信息

                strConnString = string.Format("Data Source={0};Persist Security Info=True;User Id={1};Password={2}",
               strDatabaseName, strDBUserName, strDBPassword);
            }
            else
            {
                // HOST and PORT are used only on this branch and the SID branch, inserted as read
                // without checking that they are set.
                if (!string.IsNullOrEmpty(strServiceName))
                {
                    strData = string.Format(strSQLLogin, strHost, strPort, "SERVICE_NAME", strServiceName);
                    strConnString = string.Format("Data Source={0};Persist Security Info=True;User Id={1};Password={2}",
                        strData, strDBUserName, strDBPassword);
                }
                else
                {
                    // SID is the last choice, used only when both DATABASE_NAME and SERVICE_NAME
                    // are empty.
                    if (!string.IsNullOrEmpty(strSID))
                    {
                        strData = string.Format(strSQLLogin, strHost, strPort, "SID", strSID);
                        strConnString = string.Format("Data Source={0};Persist Security Info=True;User Id={1};Password={2}",
                         strData, strDBUserName, strDBPassword);
                    }
                    else
                    {
                        // An empty string makes InitDBConntion show its configuration message and
                        // return false.
                        strConnString = string.Empty;
                    }
                }
            }

            return strConnString;

        }


        /// <summary>
        /// 执行一条带引用的计算数据Sql查询语句。
        /// </summary>
        /// <param name="SQLStr">计算查询语句。</param>
        /// <returns>结果集中第一行的第一列。忽略额外的列或行</returns>
        public static int GetDataReadCount(string SQLStr)
        {
            // Parses the text of the first column of the first row as an Int32 and returns 0 when
            // there is no row or parsing fails, for example for DBNull (empty text) or 3.5; an
            // error from ExecuteReader itself is outside the try and propagates.
            int nResult = 0;
            if (!OpenOracleConn())
                return 0;

            OracleCommand cmd = new OracleCommand(SQLStr, OraConn);

            OracleDataReader oDataReader = cmd.ExecuteReader();
            try
            {
                if (oDataReader.Read())
                {
                    nResult = Int32.Parse(oDataReader[0].ToString());
                }
            }
            catch
            {
                // The finally block still closes the reader and disposes the command before this 0
                // is returned.
                return 0;
            }
            finally
            {
                oDataReader.Close();
                oDataReader.Dispose();

                cmd.Dispose();
            }

            return nResult;

        }

        /// <summary>
        /// 判断是否有符合条件的记录。先建立一个记录集，如果能够读取到记录，
        /// 则有符合条件记录。否则没有。
        /// </summary>
        /// <param name="SQLStr">SQL语句</param>
        /// <returns>trun存在，false不存在</returns>
        public static bool IfDataRead(string SQLStr)
        {
            // Expects a count in the first column: true only when it parses to at least 1, so a
            // count of 0 gives false and 2 gives true; no row, a non-integer value or a parse
            // error also give false.
            if (!OpenOracleConn())
                return false;

            OracleCommand oCommand = new OracleCommand(SQLStr, OraConn);


            OracleDataReader oDataReader = oCommand.ExecuteReader();

            try
            {
                if (oDataReader.Read())
                {
                    int nNum = int.Parse(oDataReader[0].ToString());
                    if (nNum < 1)
                        return false;
                    else
                        return true;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                oDataReader.Close();
                oDataReader.Dispose();
                oCommand.Dispose();
            }
            return false;
        }

        /// <summary>
        /// 执行Sql语句。
        /// </summary>
        /// <param name="SQLStr">SQL语句。</param>
        /// <returns>SQL语句影响的行数。如果不成功将抛出异常信息。</returns>
        public static int ExecData(string SQLStr)
        {
            // Runs one statement in its own transaction and returns the affected rows; on an
            // OracleException it rolls back and throws a plain Exception holding the SQL text and
            // Oracle message, and unlike ExecDataTran it leaves the connection open.
            int rows = -1;

            if (!OpenOracleConn())
                return rows;

            OracleCommand oCommand = new OracleCommand();
            oCommand.Connection = OraConn;

            // The command is bound to this transaction so that Commit or Rollback covers the
            // statement it runs.
            OracleTransaction oTransaction = OraConn.BeginTransaction();
            oCommand.Transaction = oTransaction;

            try
            {
                oCommand.CommandText = SQLStr;
                rows = oCommand.ExecuteNonQuery();
                oTransaction.Commit();
            }
            catch (OracleException ex)
            {
                oTransaction.Rollback();
                throw new Exception(SQLStr + "语句执行错误：" + ex.Message);
            }
            finally
            {
                oCommand.Dispose();
            }

            return rows;
        }

        /// <summary>
        /// 执行两条Sql语句。
        /// </summary>
        /// <param name="SQLStr1">SQL语句1。</param>
        /// <param name="SQLStr2">SQL语句2。</param>
        /// <returns>SQL语句影响的总行数。如果不成功将抛出异常信息。</returns>
        public static int ExecDataTran(
            string SQLStr1, string SQLStr2)

        {
            // Runs SQLStr1 then SQLStr2 in one transaction and returns their summed row counts, so
            // 3 rows updated and 2 deleted give 5; if either fails both are rolled back and the
            // message holds both statements joined together.
            int rows = -1;

            if (!OpenOracleConn())
                return rows;

            OracleCommand oCommand = new OracleCommand();
            oCommand.Connection = OraConn;

            OracleTransaction oTransaction = OraConn.BeginTransaction();
            oCommand.Transaction = oTransaction;

            try
            {
                oCommand.CommandText = SQLStr1;
                rows = oCommand.ExecuteNonQuery();

                oCommand.CommandText = SQLStr2;
                rows += oCommand.ExecuteNonQuery();
                oTransaction.Commit();
            }
            catch (OracleException ex)
            {
                oTransaction.Rollback();
                throw new Exception(SQLStr1 + SQLStr2 + " :SQLStr 语句执行错误：" + ex.Message);
            }
            finally
            {
                oCommand.Dispose();
                // The connection is closed after every call, success or failure; the next helper
                // reopens it through OpenOracleConn.
                OraConn.Close();
            }

            return rows;
        }

        /// <summary>
        /// 执行多条Sql语句。
        /// </summary>
        /// <param name="SQLStringList">SQL语句（业务逻辑支持）。</param>
        /// <returns>SQL语句影响的行数。如果不成功将抛出异常信息。</returns>
        public static int ExecDataTran(string SQLStringList)
        {
            // Splits the text at every ';' and runs each non-blank piece in one transaction,
            // summing the affected rows; "update ...;delete ...;" runs two statements and the
            // empty piece after the trailing ';' is skipped. A ';' inside a quoted literal also
            // splits the text.
            int rows = -1;

            if (!OpenOracleConn())
                return rows;

            // Holds the piece currently running so the error message names the statement that
            // failed.
            string SQLStr   = "";//检测

            OracleCommand oCommand = new OracleCommand();
            oCommand.Connection = OraConn;

            OracleTransaction oTransaction = OraConn.BeginTransaction();
            oCommand.Transaction = oTransaction;

            // Reset to 0 so the sum starts at zero; input with only blank pieces returns 0 rather
            // than -1.
            rows = 0;
            try
            {

                string[] strSQLNUm = SQLStringList.Split(';');
                foreach (string strSql in strSQLNUm)
                {
                    if (strSql.Trim() != "")
                    {
                        oCommand.CommandText = strSql;
                        SQLStr = strSql;
                        rows += oCommand.ExecuteNonQuery();
                    }
                }
                oTransaction.Commit();
            }
            catch (OracleException ex)
            {
                oTransaction.Rollback();
                rows = -1;
                throw new Exception(SQLStr+": SQLStr 语句执行错误：" + ex.Message);
            }
            finally
            {
                oCommand.Dispose();
                OraConn.Close();
            }

            return rows;

        }

        /// <summary>
        /// 执行Sql。
        /// </summary>
        /// <param name="SQLStr">SQL语句（占位符格式{0}、{1}等等）。</param>
        /// <param name="objParms">object[]，根据占位符顺序写入。</param>
        /// <returns>SQL语句影响的行数。如果不成功将抛出异常信息。</returns>
        public static int ExecData(string SQLStr, object[] objParms)
        {
            // Puts objParms into the {0}, {1} placeholders with string.Format as plain text and
            // runs the result through ExecData, so "where id = {0}" with { 5 } becomes "where id =
            // 5" and string values must carry their own quotes; a null or empty array returns -1
            // without running anything.
            int rows = -1;

            if (!OpenOracleConn())
                return rows;

            if (objParms == null) return rows;

            if (objParms.Length < 1)
                return rows;

            try
            {
                rows = ExecData(string.Format(SQLStr, objParms));
            }
            catch (OracleException ex)
            {
                throw new Exception("SQLStr 语句执行错误：" + ex.Message);
            }

            return rows;
        }

        /// <summary>
        /// 读取二进制数据。
        /// </summary>
        /// <param name="sFileName">文件名。</param>
        /// <param name="SQLStr">获取文件内容的SQL语句。</param>
        /// <returns>是否成功。</returns>
        public static bool ReadDataImager(string sFileName, string SQLStr)
        {
            // Writes the first column of the first row, which must be a byte array such as a BLOB,
            // to sFileName, replacing any existing file; true is also returned when the query
            // yields no row, leaving an empty file.
            bool nResult = false;

            if (!OpenOracleConn())
                return nResult;

            OracleCommand cmd = new OracleCommand(SQLStr, OraConn);


            //删除已经存在的文件信息
            System.IO.File.Delete(sFileName);

            OracleDataReader oDataReader = cmd.ExecuteReader();

            // Because the file was just deleted, OpenOrCreate always starts a new, empty file.
            System.IO.FileStream oFStream = new System.IO.FileStream(
                sFileName,
                System.IO.FileMode.OpenOrCreate,
                System.IO.FileAccess.ReadWrite);

            System.IO.BinaryWriter oBWriter = new System.IO.BinaryWriter(oFStream);



            try
            {
                if (oDataReader.Read())
                {
                    // A DBNull or non-binary value fails this cast with InvalidCastException,
                    // which is not an OracleException and so propagates after the finally block
                    // closes the file and reader.
                    oBWriter.Write((byte[])oDataReader[0]);
                }
                nResult = true;
            }
            catch (OracleException ex)
            {
                throw new Exception("提示：" + ex.Message);
            }
            finally
            {
                oBWriter.Close();
                oFStream.Close();
                oFStream.Dispose();

                oDataReader.Close();
                cmd.Dispose();
            }

            return nResult;
        }

        /// <summary>
        /// 执行Sql写入二进制数据。
        /// </summary>
        /// <param name="StrFilePath">本地文件的路径。</param>
        /// <param name="SQLStr">SQL语句。（语句格式‘update dikpf set dbve_text=@photo where dbve_no = '111' ’）</param>
        /// <returns>SQL语句影响的行数。如果不成功将抛出异常信息。</returns>
        public static int ExecDataImage(string StrFilePath, string SQLStr)
        {
            // Loads the whole local file and binds it as a BLOB parameter; returns -1 without
            // touching the database when the file is missing or empty, otherwise the affected-row
            // count.
            int rows = -1;
            if (!OpenOracleConn())
                return rows;

            if (!System.IO.File.Exists(StrFilePath)) return rows;

            System.IO.FileStream oFStream = new System.IO.FileStream(
                StrFilePath,
                System.IO.FileMode.Open,
                System.IO.FileAccess.Read);
            System.IO.BinaryReader oBReader = new System.IO.BinaryReader(oFStream);


            // The length is cast to int, so the whole file is read only when it is smaller than
            // int.MaxValue bytes.
            Byte[] Buffer = oBReader.ReadBytes((int)oFStream.Length);

            if (Buffer.Length < 1)
            {
                oBReader.Close();
                oFStream.Close();
                return rows;
            }

            // The documented @photo is Oracle's bind variable :photo.
            string strNewSQLStr = string.Format(SQLStr, Buffer.Length).Replace("@photo", ":photo");


            // Before this, SQLStr went through string.Format with the byte count as {0}, so a
            // statement may embed the size (2048 for a 2 KB file), and any literal brace in it
            // must be doubled.
            OracleCommand oCommand = new OracleCommand(strNewSQLStr, OraConn);
            // The name has no colon yet matches :photo in the text; size and value are the buffer
            // length and the file bytes.
            OracleParameter Param = new OracleParameter("photo", OracleType.Blob,
                Buffer.Length,
                ParameterDirection.Input, false, 0, 0, null, DataRowVersion.Current, Buffer);

            oCommand.Parameters.Add(Param);
            // The file can be closed before executing because its bytes are already in Buffer.
            oBReader.Close();
            oFStream.Close();
            try
            {
                rows = oCommand.ExecuteNonQuery();
            }
            catch (OracleException ex)
            {
                throw new Exception("提示：生成二进制数据错误!" + ex.Message);
            }
            finally
            {
                oFStream.Dispose();
                oCommand.Dispose();
            }

            return rows;
        }

        /// <summary>
        /// 执行Sql建立数据集。
        /// </summary>
        /// <param name="SQLStr">SQL语句。</param>
        /// <returns>出现错误时返回错误提示DataSet。</returns>
        public static DataSet CreateDataSet(string SQLStr)
        {
            // Fills a new DataSet with the result in a table named MyDataSet and returns it;
            // Oracle errors become a plain Exception. Dispose on a DataSet does not remove its
            // tables, so the returned object still holds the rows.
            if (!OpenOracleConn())
                return null;


            OracleDataAdapter oDataAdapter = new OracleDataAdapter(SQLStr, OraConn);
            DataSet oDataSet = new DataSet();

            try
            {
                oDataAdapter.Fill(oDataSet, "MyDataSet");
                return oDataSet;
            }
            catch (OracleException ex)
            {
                throw new Exception("SQLStr 语句执行错误：" + ex.Message);
            }
            finally
            {
                oDataSet.Dispose();
                oDataAdapter.Dispose();
            }
        }

        /// <summary>
        /// 执行Sql建立数据集。
        /// </summary>
        /// <param name="SQLStr">SQL语句。</param>
        /// <returns>出现错误时返回错误提示DataSet。</returns>
        public static DataSet CreateDataSet(string SQLStr, object[] objParms)
        {
            // A null or empty array returns null without querying; otherwise the placeholders are
            // filled as text, as in ExecData(string, object[]).
            if (objParms == null) return null;

            if (objParms.Length < 1)
                return null;

            SQLStr = string.Format(SQLStr, objParms);

            return CreateDataSet(SQLStr);
        }

        /// <summary>
        /// 执行Sql建立数据集。
        /// </summary>
        /// <param name="SQLStr">SQL语句。</param>
        /// <returns>出现错误时返回错误提示DataSet。</returns>
        public static OracleDataReader CreateReader(string SQLStr, object[] objParms)
        {
            // A null or empty array returns null; otherwise the placeholders are filled as text
            // and the open reader from CreateReader is returned, which the caller must close.
            if (objParms == null) return null;

            if (objParms.Length < 1)
                return null;

            SQLStr = string.Format(SQLStr, objParms);

            return CreateReader(SQLStr);
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns>服务器时间</returns>
        public static System.DateTime GetServerDateTime()
        {
            // new DateTime() is DateTime.MinValue, and that is what the caller gets when there is
            // no row or anything inside the try throws, because the catch is empty.
            DateTime nDateTime = new DateTime();
            if (!OpenOracleConn())
                return nDateTime;

            string StrText = "select sysdate  as DT from dual ";
            OracleCommand cmd = new OracleCommand(StrText, OraConn);

            try
            {

                using (OracleDataReader nReader = cmd.ExecuteReader())
                {
                    if (nReader.Read())
                    {
                        // sysdate goes through text and back, so the result relies on
                        // DateTime.Parse under the current culture reading the provider's date
                        // text; a parse failure also yields DateTime.MinValue.
                        nDateTime = DateTime.Parse(nReader["DT"].ToString());
                    }
                }
            }
            catch
            {
            }
            finally
            {
                cmd.Dispose();
            }
            return nDateTime;

        }

        /// <summary>
        /// 执行Sql建立数据读取器。
        /// </summary>
        /// <param name="SQLStr">SQL语句。</param>
        /// <returns>返回OracleDataReader。如果出错抛出异常。</returns>
        public static OracleDataReader CreateReader(string SQLStr)
        {
            // Returns an open reader on the shared connection that the caller must close; callers
            // go on reading from it after the command is disposed here.
            if (!OpenOracleConn())
                return null;


            OracleDataReader oDataReader = null;
            OracleCommand oCommand = new OracleCommand(SQLStr, OraConn);
            try
            {
                oDataReader = oCommand.ExecuteReader();
            }
            catch (OracleException ex)
            {
                throw new Exception(SQLStr + "SQLStr 语句执行错误：" + ex.Message);
            }
            finally
            {
                oCommand.Dispose();
            }

            return oDataReader;
        }

        /// <summary>
        /// 执行带参数的Sql建立数据读取器。
        /// </summary>
        /// <param name="SQLStr">SQL语句（参数格式:名称）。</param>
        /// <param name="parameters">参数。</param>
        /// <returns>返回OracleDataReader。如果出错抛出异常。</returns>
        public static OracleDataReader CreateParamReader(string SQLStr, OracleParameter[] parameters)
        {
            // Same as CreateReader but adds each parameter to the command, with placeholders
            // written as :name in SQLStr; a null array runs the query without parameters.
            if (!OpenOracleConn())
                return null;


            OracleDataReader oDataReader = null;
            OracleCommand oCommand = new OracleCommand(SQLStr, OraConn);
            if (parameters != null)
            {
                foreach (OracleParameter parameter in parameters)
                {
                    oCommand.Parameters.Add(parameter);
                }
            }
            try
            {
                oDataReader = oCommand.ExecuteReader();
            }
            catch (OracleException ex)
            {
                throw new Exception(SQLStr + "SQLStr 语句执行错误：" + ex.Message);
            }
            finally
            {
                oCommand.Dispose();
            }

            return oDataReader;
        }

        /// <summary>
        /// Returns the first column of the first row as an int; an empty or DBNull value counts as
        /// 1, no row gives 0, and non-integer text such as 2.5 throws FormatException, which is not
        /// caught. Unlike GetDataReadCount, Oracle errors are rethrown with the SQL text.
        /// </summary>
        public static int GetDataReaderCount(string SQLStr)
        {
            int nResult = 0;
            if (!OpenOracleConn())
                return 0;


            OracleCommand oCommand = new OracleCommand(SQLStr, OraConn);

            try
            {
                using (OracleDataReader oDataReader = oCommand.ExecuteReader())
                {
                    if (oDataReader.Read())
                    {
                        string strText = oDataReader.GetValue(0).ToString().Trim();
                        if (string.IsNullOrEmpty(strText))
                            nResult = 1;//返回1条数据
                        else
                            nResult = int.Parse(strText);
                    }
                }
            }
            catch (OracleException ex)
            {

                throw new Exception(SQLStr + "SQLStr 语句执行错误：" + ex.Message);
            }
            finally
            {
                oCommand.Dispose();
            }

            return nResult;
        }

        /// <summary>
        /// A null or empty array returns 0 without querying; otherwise the placeholders are filled
        /// as text before counting.
        /// </summary>
        public static int GetDataReaderCount(string SQLStr, object[] objParms)
        {

            if (objParms == null) return 0;

            if (objParms.Length < 1)
                return 0;

            SQLStr = string.Format(SQLStr, objParms);

            return GetDataReaderCount(SQLStr);
        }

        /// <summary>
        /// Returns the trimmed text of zero-based column nNum in the first row, or an empty string
        /// when there is no row or the value is DBNull; an nNum outside the selected columns throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string GetFromIDToName(string SQLStr, int nNum)
        {
            string nResult = "";

            if (!OpenOracleConn())
                return nResult;


            OracleCommand oCommand = new OracleCommand(SQLStr, OraConn);

            using (OracleDataReader oDataReader = oCommand.ExecuteReader())
            {
                if (oDataReader.Read())
                {

                    // The command is disposed before the value is read; the using block still
                    // closes the reader on both branches.
                    oCommand.Dispose();
                    nResult = oDataReader.GetValue(nNum).ToString().Trim();
                }
                else
                {
                    oCommand.Dispose();
                    return nResult;
                }
            }

            return nResult;
        }



        /// <summary>
        /// Runs SQLStr as a stored procedure name with the given parameters and returns
        /// ExecuteNonQuery's result; output values can be read from the passed array afterwards,
        /// and a null array throws NullReferenceException before anything runs.
        /// </summary>
        public static int RunSQLStrPrc(string SQLStr, OracleParameter[] parameters)
        {
            int nResult = -1;

            if (!OpenOracleConn())
                return nResult;


            OracleCommand command = new OracleCommand(SQLStr, OraConn);
            command.CommandType = CommandType.StoredProcedure;

            for (int i = 0; i < parameters.Length; i++)
            {

                command.Parameters.Add(parameters[i]);
            }
            try
            {
                nResult = command.ExecuteNonQuery();
                return nResult;
            }
            catch (OracleException E)
            {
                throw (E);
            }
            finally
            {
                command.Dispose();
            }


        }

        /// <summary>
        /// 捕获数据访问层的异常。
        /// </summary>
        /// <param name="ex">OracleException异常。</param>
        /// <returns>异常提示表。</returns>
        public static DataSet DataError(OracleException ex)
        {
            // Packs the Oracle message into a DataSet named Errors with one table Error, one
            // column Message and one row, read back as Tables["Error"].Rows[0]["Message"].
            DataSet errorDataSet = new DataSet("Errors");
            DataTable errorDataTable = errorDataSet.Tables.Add("Error");

            errorDataTable.Columns.Add("Message");
            errorDataTable.Rows.Add(new object[] { ex.Message });

            return errorDataSet;
        }

        /// <summary>
        /// 指定下拉框内容,并通过存储过程返回单字串
        /// </summary>
        /// <param name="StrText">获取下拉框内容的SQL语句</param>
        /// <param name="objcombox">返回的绑定数据</param>
        /// <returns></returns>
        public static void QueryDataAddComboxName(string StrText, System.Windows.Forms.ComboBox objcombox)
        {
            // Fills the combo box with the first column of every row as plain strings, replacing
            // existing items; CreateReader runs before the items are cleared, so a query error
            // leaves the old items in place.
            OracleDataReader odrResult = CreateReader(StrText);
            string StrResult;
            if (objcombox != null) objcombox.Items.Clear();
            try
            {
                while (odrResult.Read())
                {
                    StrResult = odrResult[0].ToString();
                    objcombox.Items.Add(StrResult);
                }
            }
            finally
            {
                odrResult.Close();
                odrResult.Dispose();
            }
        }


        /// <summary>
        /// 指定下拉框内容，返回ID绑定数据
        /// </summary>
        /// <param name="StrText">获取下拉框内容的SQL语句(第一个字段为ID,第二个字段为显示内容)</param>
        /// <param name="objcombox">返回的绑定数据</param>
        /// <returns></returns>
        public static void QueryDataAddCombox(string StrText, System.Windows.Forms.ComboBox objcombox)
        {
            // Binds a list whose first entry has ID "-1" and an empty name, followed by one entry
            // per row with column 0 as ID and column 1 as text; rows (7, Sales) and (9, HR) give
            // three items whose values are "-1", "7" and "9".
            OracleDataReader nReader = null;
            if (objcombox != null) objcombox.Items.Clear();//清空combox
            try
            {
                nReader = CreateReader(StrText);

                ArrayList oArrayList;
                string strID, strName;

                //开始增加combox选项
                oArrayList = new ArrayList();
                // The empty name makes the first choice show blank, because _Name is the display
                // member.
                ComboxDataBind vnComboxDataBind = new ComboxDataBind("-1", "");

                //添加空数据
                oArrayList.Add(vnComboxDataBind);

                while (nReader.Read())
                {
                    strID = nReader[0].ToString();
                    strName = nReader[1].ToString();

                    vnComboxDataBind = new
                        ComboxDataBind(strID, strName);
                    oArrayList.Add(vnComboxDataBind);
                }//end while

                // DisplayMember and ValueMember name the properties of ComboxDataBind as strings,
                // so renaming _Name or _ID breaks the binding without a compile error.
                objcombox.DataSource =    oArrayList;
                objcombox.DisplayMember = "_Name";
                objcombox.ValueMember =   "_ID";
            }

            finally
            {
                // If CreateReader throws, nReader is still null and this guard skips Close.
                if (nReader != null)
                {
                    nReader.Close();
                    nReader.Dispose();
                }
            }
        }


        /// <summary>
        /// 数据库启用存储过程方式
        /// </summary>
        /// <param name="SFunctionName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static bool RunDBPrc(string SFunctionName, OracleParameter[] parameters)
        {
            // Runs SFunctionName as a stored procedure and returns true when it completes; Oracle
            // errors are rethrown as an Exception with only the Oracle message. Output parameters
            // in the passed array hold their values after the call.
            bool nResult = false;

            if (!OpenOracleConn())
                return nResult;


            OracleCommand command = new OracleCommand();
            command.Connection = OraConn;
            command.CommandText = SFunctionName;
            command.CommandType = CommandType.StoredProcedure;

            foreach (OracleParameter parameter in parameters)
            {
                command.Parameters.Add(parameter);
            }

            try
            {
                command.ExecuteNonQuery();
                nResult = true;
            }
            catch (OracleException ex)
            {
                throw new Exception(ex.Message);
            }

            finally
            {
                command.Dispose();
            }

            return nResult;
        }

        /// <summary>
        /// 带参数下拉项边界
        /// </summary>
        /// <param name="dTable">绑定项的数据集</param>
        /// <param name="sqlString">sql语句</param>
        /// <returns></returns>
        public static bool FillDataTable(System.Data.DataTable dTable, string sqlString)
        {
            // Does not call OpenOracleConn: the adapter opens a closed OraConn for the fill and
            // closes it again, and if OraConn has not been created yet the fill fails and false is
            // returned. Rows are added to dTable; any exception is logged and gives false.
            OracleDataAdapter oDataAdapter = new OracleDataAdapter(sqlString, OraConn);
            try
            {
                oDataAdapter.Fill(dTable);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionLogWriter.WriterLog("读取项目树", ex);
                return false;
            }
        }
    }
}
