/*
 * Reads name and code pairs from one of two database views, departments or specialities, into
 * lists of CQueryData. QueryDept and QuerySpec only choose the view and its two columns, then hand
 * off to QueryData, which builds the SQL, reads each row through TDBOperate.CreateReader and puts
 * placeholder text where a value is null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using zallaNo.CommClass;

namespace QueryDeptAndSpec
{
    /// <summary>
    /// Name and code of one row; as a struct, a copy read out of a list does not change the stored
    /// element.
    /// </summary>
    public struct CQueryData
    {
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Code
        {
            get { return m_code; }
            set {m_code = value;}
        }

        private string m_name;
        private string m_code;

    }
    public class CQueryDeptAndSpec
    {
        /// <summary>
        /// 查询当前部门
        /// </summary>
        public static List<CQueryData> QueryDept(string queryStr)
        {
            string tableName = "CUX_CAD_ORGANIZATION_V";
            string colName = "NAME"; 
            string colCode = "ORGANIZATION_NUMBER";
            // queryStr is appended unchanged as the body of a where clause, so callers pass a
            // complete condition on this view's columns; null or empty returns every row.
            return QueryData(tableName, colName, colCode, queryStr);
        }

        public static List<CQueryData> QuerySpec(string queryStr)
        {
            string tableName = "CUX_CAD_SPECIALITY_V";
            string colName = "SPECIALITY_NAME";
            string colCode = "SPECIALITY_CODE";
            return QueryData(tableName, colName, colCode, queryStr);
        }

        /// <summary>
        /// Both columns get fixed aliases so the reading loop can find ColName and ColCode
        /// whichever view was chosen.
        /// </summary>
        private static List<CQueryData> QueryData(string tableName, string colName, string colCode, string queryStr)
        {
            IDataReader readerDatas = null;
            List<CQueryData> lists = new List<CQueryData>();
            try
            {
                string sSQL = "select distinct " +
                                    colName + " AS ColName," +
                                    colCode + " AS ColCode " +
                                    " from " + tableName;
                if (!string.IsNullOrEmpty(queryStr))
                {
                    sSQL += " where "+queryStr;
                }
                sSQL += " order by "+colName;

                readerDatas = TDBOperate.CreateReader(sSQL);
                // A null reader yields an empty list instead of an error.
                if (null != readerDatas)
                {
                    while (readerDatas.Read())
                    {
                        // Counts the null columns in this row; with one null the row is kept with
                        // placeholder text, e.g. a null name and code D01 gives the placeholder
                        // name and D01.
                        int errCount = 0;
                        CQueryData item = new CQueryData();
                        int ordinal = readerDatas.GetOrdinal("ColName");
                        if (!readerDatas.IsDBNull(ordinal))
                        {
                            item.Name = readerDatas.GetString(ordinal);
                        }
                        else
                        {
                            item.Name = "未输入名称";
                            ++errCount;
                        }
                        ordinal = readerDatas.GetOrdinal("ColCode");
                        if (!readerDatas.IsDBNull(ordinal))
                        {
                            item.Code = readerDatas.GetString(ordinal);
                        }
                        else
                        {
                            item.Code = "未输入编码";
                            ++errCount;
                        }
                        // Don't let dept and code both empty.
                        if(errCount == 2)
                        {
                            continue;
                        }
                        lists.Add(item);
                    }
                }
                return lists;
            }
            catch (Exception exp)
            {
                // On any failure the error is logged with the view name and the rows read so far
                // are returned without an exception.
                ExceptionLogWriter.WriterLog("访问列表" + tableName, exp);
                return lists;
            }
            finally
            {
                // Runs whether reading finished, returned or threw.
                if (null != readerDatas)
                    readerDatas.Close();
            }
        }
    }
}
