using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using zallaNo.Common;



namespace melviFen.ProjBussiness
{
    public class CDownLoadPOSData
    {
        /// <summary>
        /// The ERP clock is read before any table is copied, so rows changed during the download
        /// have a later time and are fetched again next run. Every step must succeed before the
        /// stored time moves; an exception in any table leaves it unchanged and the whole set is
        /// copied again from the old time.
        /// </summary>
        public void DownLoadDataFromErpServer()
        {
            //下载ERP数据库中的时间
            DateTime currentTime = DataLoadedInfo.GetErpSysTime();
            //获取本地上次下载的时间
            DateTime dtLastLoaded = DataLoadedInfo.GetDateTimeOnLastLoaded();
            //下载人员信息
            DownLoadPeopleData(dtLastLoaded);
            //下载部门信息
            DownLoadOrgData(dtLastLoaded);
            //下载专业信息
            DownLoadSpeciality(dtLastLoaded);
            //下载Lookup信息
            DownLoadLookupValues(dtLastLoaded);
            //更新操作时间
            DataLoadedInfo.UpdateLastLoadedDateTime(currentTime);
        }

        private void DownLoadPeopleData(DateTime lastLoadedTime)
        {
            string erpTable = "CUX_CAD_PEOPLE_V";
            string localTable = "CUX_CAD_PEOPLE_T";
            // Rows are replaced by organization, so all people of a touched department are deleted
            // and copied again together.
            string colKeyName = "ORGANIZATION_ID"; //PEOPLE_ID可能会一个人员对应多个部门，所以不能分开下载
            string InsertColNames = "PERSON_ID,EMPLOYEE_NUMBER,FULL_NAME,ORGANIZATION_ID,SPECIALITY,EFFECTIVE_START_DATE,LAST_UPDATE_DATE,EFFECTIVE_END_DATE,PINYIN_NAME,ENGLISH_NAME";
            string colLastUpdatedTimeName = "LAST_UPDATE_DATE";
            DownLoadDataForTables(erpTable, localTable, colKeyName,
                                    InsertColNames,
                                    colLastUpdatedTimeName,
                                    lastLoadedTime);
        }

        private void DownLoadOrgData(DateTime lastLoadedTime)
        {
            string erpTable = "CUX_CAD_ORGANIZATION_V";
            string localTable = "CUX_CAD_ORGANIZATION_T";
            string colKeyName = "ORGANIZATION_ID";
            string InsertColNames = "ORGANIZATION_ID,ORGANIZATION_NUMBER,NAME,LAST_UPDATE_DATE,CREATION_DATE,DATE_TO,DATE_FROM";
            string colLastUpdatedTimeName = "LAST_UPDATE_DATE";
            DownLoadDataForTables(erpTable, localTable, colKeyName,
                                    InsertColNames,
                                    colLastUpdatedTimeName,
                                    lastLoadedTime);
        }

        private void DownLoadSpeciality(DateTime lastLoadedTime)
        {
            string erpTable = "CUX_CAD_SPECIALITY_V";
            string localTable = "CUX_CAD_SPECIALITY_T";
            string colKeyName = "SPECIALITY_CODE";
           string InsertColNames = "SPECIALITY_CODE,SPECIALITY_NAME,LAST_UPDATE_DATE,CREATION_DATE,END_DATE_ACTIVE,ENABLED_FLAG,START_DATE_ACTIVE";
            string colLastUpdatedTimeName = "LAST_UPDATE_DATE";
            DownLoadDataForTables(erpTable, localTable, colKeyName,
                                    InsertColNames,
                                    colLastUpdatedTimeName,
                                    lastLoadedTime);
        }

        private void DownLoadLookupValues(DateTime lastLoadedTime)
        {
            string erpTable = "CUX_CAD_LOOKUP_VALUES_V";
            string localTable = "CUX_CAD_LOOKUP_VALUES_T";
            string colKeyName = "LOOKUP_CODE";
            string InsertColNames = "LOOKUP_CODE,MEANING,ERP_LOOKUP_TYPE,COLUMN_NAME,ENABLED_FLAG,START_DATE_ACTIVE,END_DATE_ACTIVE,LANGUAGE,DESCRIPTION,LAST_UPDATE_DATE,LEAF_NODE,TERRITORY_CODE,VIEW_APPLICATION_ID,SECURITY_GROUP_ID,SOURCE_LANG";
            string colLastUpdatedTimeName = "LAST_UPDATE_DATE";
            DownLoadDataForTables(erpTable, localTable, colKeyName,
                                    InsertColNames,
                                    colLastUpdatedTimeName,
                                    lastLoadedTime);
        }

        /// <summary>
        /// Builds two statements, a delete then an insert, separated by ';' and run in one call.
        /// The delete removes every local row whose key appears in any ERP row changed since
        /// lastLoadedTime; the insert copies every ERP row with those keys. The comparison is &gt;=, so
        /// rows stamped exactly at the last load time are copied again, and the delete-first order
        /// keeps that from leaving duplicates. Table and column names are joined in as text and
        /// must be plain identifiers.
        /// </summary>
        private void DownLoadDataForTables(string ErpTable, string LocalTable,
                                           string colKeyName, 
                                            String insertColNames,
                                           string colLastUpdatedTimeName,                       
                                           DateTime lastLoadedTime)
        {
            //构造sql语句
            StringBuilder strBuilder = new StringBuilder(500);
//             1.Delete
//             from LocalTable
//               where colKeyName in (select distinct Et.colKeyName from ErpTable@ERPLINK Et where Et.colLastUpdatedTimeName >= lastLoadedTime
//                                    )
//             2.insert into LocalTable(insertColNames)
//               select distinct Et.colName1, Et.colName2, ....., Et.colNameN from ErpTable@ERPLINK Et
//               where Et.colKeyName in (select Et.colKeyName from ErpTable@ERPLINK Et where Et.colLastUpdatedTimeName >= lastLoadedTime)

            strBuilder.Append("delete from " + LocalTable);
            strBuilder.Append(" where " + colKeyName + " in (");
            strBuilder.Append(" select distinct Et." + colKeyName);
            strBuilder.Append(" from " + ErpTable + "@ERPLINK Et ");
            strBuilder.Append("where Et.");
            strBuilder.Append(colLastUpdatedTimeName + " >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            strBuilder.Append(")");
            strBuilder.Append(";");

            // Each column is prefixed with the alias, e.g. "A,B" becomes "Et.A,Et.B,".
            string[] colNames = insertColNames.Split(',');
            strBuilder.Append("insert into " + LocalTable);
            strBuilder.Append(" (" + insertColNames + ") ");
            strBuilder.Append(" select distinct ");
            foreach (string col in colNames)
            {
                strBuilder.Append("Et."+ col + ",");
            }
            // Turns the comma after the last column into a space, giving "Et.A,Et.B " before the
            // from clause.
            strBuilder.Replace(',',' ',strBuilder.Length - 1, 1);

            strBuilder.Append(" from " + ErpTable + "@ERPLINK Et ");
            strBuilder.Append("where Et." + colKeyName + " in (select Et." + colKeyName + " from " + ErpTable + "@ERPLINK Et where ");
            // Must use the same column and time as the delete, so the deleted keys and the
            // inserted rows match.
            strBuilder.Append("Et." + colLastUpdatedTimeName + " >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime) + ")");

            try
            {
                TDBOperate.ExecDataTran(strBuilder.ToString());
            }
            catch (Exception e)
            {
                ExceptionLogWriter.WriterLog(LocalTable + "表下载", e);
                // Logs the table name, then rethrows so the caller skips the remaining tables and
                // does not update the last-loaded time.
                throw;
            }
        }

    }
}
