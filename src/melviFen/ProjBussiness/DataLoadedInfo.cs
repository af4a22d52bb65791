/*
 * Holds the name of the database link to the ERP and the helpers around it. CreateDBLink rebuilds
 * that link in the local database from the ERP settings in the configuration file, and
 * GetErpSysTime reads the ERP clock. The last two methods read and append the time of the most
 * recent data load in cux_cad_last_loadeddata_info_t. Other code appends DbLink to view names, so
 * "cux_cad_items_v" becomes "cux_cad_items_v@ERPLINK" in the SQL.
 */
using System;
using System.Text;
using System.Data;
using zallaNo.Common;
using zallaNo.CommClass;
using System.Data.OracleClient;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 载入数据的日期/Dblink名称设置
    /// </summary>
    public sealed class DataLoadedInfo
    {
        private const string DbLinkName = @"ERPLINK";
        public const string DbLink = "@" + DbLinkName;

        /// <summary>
        /// 创建Dblink
        /// </summary>
        /// <returns></returns>
        public static bool CreateDBLink()
        {
            StringBuilder sbSQLText;

            //首先删除DBlink,如果不存在也不关系
            try
            {
                // A failed drop, for example when the link does not exist yet, is logged and
                // ignored so that the create below still runs.
                TDBOperate.ExecData(String.Format("drop database link {0}", DbLinkName));
            }
            catch (System.Exception ex)
            {
                ExceptionLogWriter.WriterLog("删除Dblink失败", ex);
            }

            // The database name is used as stored, while the user name and password are decrypted
            // before use.
            string dbName = TDBOperate.IniReadValue(TDBOperate.StrPathName, "ORACLE_ERPDB_CONFIG", "DATABASE_NAME");
            string strUserName = TEncrypt.Decrypt(TDBOperate.IniReadValue(TDBOperate.StrPathName, "ORACLE_ERPDB_CONFIG", "DATABASE_USER_NAME"));
            string strPassword = TEncrypt.Decrypt(TDBOperate.IniReadValue(TDBOperate.StrPathName, "ORACLE_ERPDB_CONFIG", "DATABASE_PASSWORD"));

            sbSQLText = new StringBuilder(1000);
            sbSQLText.Append(String.Format("create database link \"{0}\"", DbLinkName));
            sbSQLText.Append(String.Format(" connect to {0}", strUserName));
            sbSQLText.Append(String.Format(" identified by \"{0}\"", strPassword));
            sbSQLText.Append(String.Format(" using '{0}'", dbName));

            try
            {
                TDBOperate.ExecData(sbSQLText.ToString());

                return true;
            }
            catch
            {
                // Any failure to create the link is reported only as false, and the exception is
                // discarded.
                return false;
            }
        }

        /// <summary>
        /// 得到Erp数据库系统时间
        /// </summary>
        public static DateTime GetErpSysTime()
        {
            string strSQLText;
            IDataReader dr = null;
            // Stays DateTime.MinValue when no row is read or the value is null.
            DateTime dtTemp = DateTime.MinValue;

            strSQLText = @"select sysdate erpSysDate from dual";
            try
            {
                dr = TDBOperate.CreateReader_ERP(strSQLText);
                if (dr != null && dr.Read())
                {
                    int iIndex = dr.GetOrdinal(@"erpSysDate");
                    if (!dr.IsDBNull(iIndex))
                    {
                        dtTemp = dr.GetDateTime(iIndex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }

            return dtTemp;
        }

        /// <summary>
        /// 得到最近一次载入数据的时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetDateTimeOnLastLoaded()
        {
            DateTime loadedTime = DateTime.MinValue;
            string strSQLText;
            IDataReader dr = null;

            // MAX over all rows gives the latest stored time. An empty table yields NULL, which
            // leaves the result at DateTime.MinValue.
            strSQLText = @"select max(last_loaded_datetime) LastLoadedDateTime from cux_cad_last_loadeddata_info_t";
            try
            {
                dr = TDBOperate.CreateReader(strSQLText);
                if (dr != null && dr.Read())
                {
                    int colIndex = dr.GetOrdinal(@"LastLoadedDateTime");
                    if (!dr.IsDBNull(colIndex))
                    {
                        loadedTime = dr.GetDateTime(colIndex);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }

            return loadedTime;

        }

        /// <summary>
        /// 更新最近一次载入数据的时间
        /// </summary>
        /// <param name="LoadedTime"></param>
        /// <returns></returns>
        public static bool UpdateLastLoadedDateTime(DateTime LoadedTime)
        {
            // Each call appends a row rather than changing one, and GetDateTimeOnLastLoaded picks
            // the newest through MAX. Returns false when no row was affected.
            string strSQL = @"insert into cux_cad_last_loadeddata_info_t (last_loaded_dateTime) values ( " + TCommFunction.DateTimeToSQLStr(LoadedTime) + " )";
            try
            {
                int iRtnValue = TDBOperate.ExecData(strSQL);

                if (iRtnValue <= 0)
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return true;
        }

    }
}
