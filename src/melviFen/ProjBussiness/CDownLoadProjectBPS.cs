/*
 * Builds and runs queries for project PBS rows held in the ERP. GetDownLoadSQL only returns a
 * delete-and-insert statement pair that refreshes one project's local CUX_CAD_PROJECT_PBS_T rows
 * changed since a given time, and the caller runs it. GetRecentlyUpdatedPBSGUID reads straight
 * from the ERP connection and returns the item GUID and structure names of the same changed rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using zallaNo.Common;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// Erp工程BPS数据下载
    /// </summary>
    public class CDownLoadProjectBPS
    {

        /// <summary>
        /// Both statements filter on project ID and on last update date &gt;= lastLoadedTime
        /// through the ERPLINK link, the same name DataLoadedInfo.DbLink holds. Deleting by
        /// EXTENSION_ID first means each changed row is replaced rather than duplicated when the
        /// insert reads it again. Passing DateTime.MinValue selects every row of the project.
        /// </summary>
        public string GetDownLoadSQL(long projectId, DateTime lastLoadedTime)
        {
            StringBuilder sbSQLText = new StringBuilder(1000);

            sbSQLText.Append(@"delete from CUX_CAD_PROJECT_PBS_T");
            sbSQLText.Append(" where EXTENSION_ID in (");
            sbSQLText.Append(" select distinct t." + ProjectBPSTableInfo.ColExtensionId);
            sbSQLText.Append(" from CUX_CAD_PROJECT_PBS_V@ERPLINK t ");
            sbSQLText.Append(@"where t.");
            sbSQLText.Append(@"PROJECT_ID = " + projectId);
            sbSQLText.Append(@" and t.");
            sbSQLText.Append(ProjectBPSTableInfo.ColLastUpdatedTime + " >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(")");
            sbSQLText.Append(";");

            sbSQLText.Append(@"insert into CUX_CAD_PROJECT_PBS_T");
            sbSQLText.Append(@" ( EXTENSION_ID,PROJECT_NUMBER,ASSEMBLY_ITEM_ID,STRUCTURE_TYPE_NAME,STRUCT_NAME,LAST_UPDATE_DATE,PROJECT_ID,ALTERNATE_BOM_DESIGNATOR,BILL_SEQUENCE_ID,STRUCT_TYPE_INT_NAME,STRUCTURE_TYPE_ID,ASSEMBLY_TYPE,COMMON_BILL_SEQUENCE_ID,SOURCE_BILL_SEQUENCE_ID,ASSEMBLY_ITEM_GUID,ASSEMBLY_ITEM_NUMBER) ");
            sbSQLText.Append(@" select distinct ");
            sbSQLText.Append(@"t.EXTENSION_ID,t.PROJECT_NUMBER,t.ASSEMBLY_ITEM_ID,t.STRUCTURE_TYPE_NAME,t.STRUCT_NAME,t.LAST_UPDATE_DATE,t.PROJECT_ID,t.ALTERNATE_BOM_DESIGNATOR,t.BILL_SEQUENCE_ID,t.STRUCT_TYPE_INT_NAME,t.STRUCTURE_TYPE_ID,t.ASSEMBLY_TYPE,t.COMMON_BILL_SEQUENCE_ID,t.SOURCE_BILL_SEQUENCE_ID,t.ASSEMBLY_ITEM_GUID,t.ASSEMBLY_ITEM_NUMBER ");
            sbSQLText.Append(" from CUX_CAD_PROJECT_PBS_V@ERPLINK t ");
            sbSQLText.Append(@"where ");
            sbSQLText.Append(@"t." + ProjectBPSTableInfo.ColProjectId + @" = " + projectId);
            sbSQLText.Append(" and ");
            sbSQLText.Append(@"t." + ProjectBPSTableInfo.ColLastUpdatedTime + @" >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));

            return sbSQLText.ToString();
        }

        /// <summary>
        /// Returns null when the ERP reader could not be created and an empty list when no row
        /// matches. DISTINCT keeps one entry per combination of GUID and the two names, and a null
        /// column leaves the matching PBSPK property at its default.
        /// </summary>
        internal List<PBSPK> GetRecentlyUpdatedPBSGUID(long projectId, DateTime lastLoadedTime)
        {
            StringBuilder sbSQLText;
            List<PBSPK> rptList = null;

            IDataReader dReader = null;

            sbSQLText = new StringBuilder(500);
            // Runs on the ERP connection itself, so the view is named without the database link.
            sbSQLText.Append("Select distinct assembly_item_guid,structure_type_name,struct_name from CUX_CAD_PROJECT_PBS_V");
            sbSQLText.Append(" where ");
            sbSQLText.Append(@"" + ProjectBPSTableInfo.ColProjectId + " = " + projectId);
            sbSQLText.Append(" and ");
            sbSQLText.Append(ProjectBPSTableInfo.ColLastUpdatedTime + " >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));

            try
            {
                dReader = TDBOperate.CreateReader_ERP(sbSQLText.ToString());
                if (dReader != null)
                {
                    rptList = new List<PBSPK>();

                    while (dReader.Read())
                    {
                        int ordinalIndex;
                        PBSPK info = new PBSPK();
                        
                        ordinalIndex = dReader.GetOrdinal(ProjectBPSTableInfo.ColAssemblyItemGUID);
                        if (!dReader.IsDBNull(ordinalIndex))
                        {
                            info.ItemGuid = dReader.GetString(ordinalIndex);
                        }

                        ordinalIndex = dReader.GetOrdinal(ProjectBPSTableInfo.ColStructureTypeName);
                        if (!dReader.IsDBNull(ordinalIndex))
                        {
                            info.StructTypeName = dReader.GetString(ordinalIndex);
                        }

                        ordinalIndex = dReader.GetOrdinal(ProjectBPSTableInfo.ColStructName);
                        if (!dReader.IsDBNull(ordinalIndex))
                        {
                            info.StructName = dReader.GetString(ordinalIndex);
                        }

                        rptList.Add(info);
                    }
                }

                return rptList;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the reader whether the read succeeded or threw.
                if (dReader != null)
                {
                    dReader.Close();
                }
            }

        }
    }

}
