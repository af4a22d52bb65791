/*
 * Builds and runs Oracle SQL over PBS structure rows, which form a tree linked by PARENT_ITEM_GUID
 * and COMPONENT_ITEM_GUID. The table picked from the operation type, either the local _T table or
 * the _V view, is walked from a parent GUID with start with/connect by, either to read descendant
 * GUIDs or to build a delete of them. A third builder copies such a subtree from the view over the
 * ERPLINK database link into the local table. Every query filters on structure type name,
 * structure name and, when CUserDeptCode.DeptCode is non-empty, department code, with quotes
 * doubled in each literal.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Collections.Generic;
using System.Text;
using zallaNo.Common;

namespace melviFen.ProjBussiness
{
    public class CBPSStructureManager : CDataAccess
    {

        /// <summary>
        /// Chooses the table from the OptType property, not the optType argument: local data uses
        /// the _T table and any other type the _V view.
        /// </summary>
        protected override void SetOptTableNameByOptType(EDataOptType optType)
        {
            if (OptType == EDataOptType.eOptLocalData)
            {
                OptTableName = "CUX_CAD_PBS_STRUCTURES_T";
            }
            else
            {
                OptTableName = "CUX_CAD_PBS_STRUCTURES_V";
            }
        }

        public CBPSStructureManager(EDataOptType optType)
            : base(optType)
        {

        }


        /// <summary>
        /// Returns the distinct COMPONENT_ITEM_GUID values below parentGUID in OptTableName; null
        /// if GetDataReader returns null, an empty list if no rows match. The reader is closed in
        /// finally whether reading succeeds or throws.
        /// </summary>
        private List<String> GetSubTreeNodeGUIDs(String parentGUID,String structTypeName,String structName)
        {
            String SqlStr;
            IDataReader reader = null;
            List<String> ret = null;
            try
            {
               SqlStr = GetSubTreeNodeGUIDsSQL(OptTableName,
                  parentGUID, structTypeName, structName);

                reader = GetDataReader(SqlStr);
                if (reader != null)
                {
                    ret = new List<string>();
                    while (reader.Read())
                    {
                        int idx = reader.GetOrdinal("COMPONENT_ITEM_GUID");
                        // Rows with a null GUID are skipped, so the list can be shorter than the
                        // number of rows read.
                        if (!reader.IsDBNull(idx))
                        {
                            String itemGuid=reader.GetString(idx);
                            ret.Add(itemGuid);
                        }

                    }
                }
               
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a '...' literal: A'B becomes A''B. Null
        /// stays null, and concatenating null yields nothing, so the literal becomes ''.
        /// </summary>
        private static String EscapeSqlValue(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Starts from rows whose PARENT_ITEM_GUID is parentGUID and, through connect by prior,
        /// follows each row's COMPONENT_ITEM_GUID to rows naming it as parent; for P -&gt; A -&gt;
        /// B the result is A and B. In Oracle the where filters apply after the walk, so a
        /// non-matching row is dropped from the result but its children are still reached.
        /// </summary>
        private String GetSubTreeNodeGUIDsSQL(String tbName,
            String parentGUID, String structTypeName, String structName)
        {
            StringBuilder Sql = new StringBuilder(300);
            Sql.Append("select distinct subTable.COMPONENT_ITEM_GUID");
            Sql.Append(" from " + tbName + " subTable");
            Sql.Append(" where ");
            Sql.Append("subTable.STRUCTURE_TYPE_NAME = "
                + "'" + EscapeSqlValue(structTypeName) + "'");
            Sql.Append(" and subTable.STRUCT_NAME = "
                + "'" + EscapeSqlValue(structName) + "'");

            // Without a department code, rows of every department are included.
            if (!String.IsNullOrEmpty(CUserDeptCode.DeptCode))
            {
                Sql.Append(" and subTable.DEPARTMENT_CODE = " +
                    "'" + EscapeSqlValue(CUserDeptCode.DeptCode) + "'");
            }

            Sql.Append(" start with subTable.PARENT_ITEM_GUID");
            Sql.Append(" = '" + EscapeSqlValue(parentGUID) + "'");
            Sql.Append(" connect by prior ");
            Sql.Append("subTable.COMPONENT_ITEM_GUID = ");
            Sql.Append("subTable.PARENT_ITEM_GUID");
            return Sql.ToString();
        }


        /// <summary>
        /// Deletes every descendant of parentGUID in the current table, but not the parent row
        /// itself; the inner query runs against the same table it deletes from, and the outer
        /// delete keeps to the same structure and department.
        /// </summary>
        public String GetDeleteSubTreeSQL(String parentGUID, String structTypeName, String structName)
        {
            StringBuilder Sql = new StringBuilder(500);
            Sql.Append("delete from " + OptTableName);
            Sql.Append(" where COMPONENT_ITEM_GUID in ( ");
            Sql.Append(GetSubTreeNodeGUIDsSQL(OptTableName,
                parentGUID,structTypeName,structName));
            Sql.Append(" )");
            // Repeating the type, name and department filters outside the subquery keeps rows that
            // share a GUID under another structure or department from being deleted.
            Sql.Append(" and STRUCTURE_TYPE_NAME = '" + EscapeSqlValue(structTypeName) + "'");
            Sql.Append(" and STRUCT_NAME = '" + EscapeSqlValue(structName) + "'");
            if (!String.IsNullOrEmpty(CUserDeptCode.DeptCode))
            {
                Sql.Append(" and DEPARTMENT_CODE = '" + EscapeSqlValue(CUserDeptCode.DeptCode) + "'");
            }
            return Sql.ToString();
        }

        /// <summary>
        /// Always reads from CUX_CAD_PBS_STRUCTURES_V@ERPLINK and writes to
        /// CUX_CAD_PBS_STRUCTURES_T, whatever OptTableName is; the insert column list and the
        /// select list must stay in the same order, since columns are matched by position.
        /// </summary>
        public String GetDownLoadBPSSubTreeSQL(String parentGUID, String structTypeName,
            String structName)
        {
            StringBuilder Sql = new StringBuilder(1000);

            Sql.Append("insert into CUX_CAD_PBS_STRUCTURES_T");
            Sql.Append("( BILL_SEQUENCE_ID,ASSEMBLY_ITEM_ID,STRUCTURE_TYPE_NAME,STRUCT_NAME,GUID,COMPONENT_ITEM_ID,DEPARTMENT_CODE,BOM_ITEM_TYPE,PRIMARY_UOM_CODE,COMPONENT_QUANTITY,EFFECTIVITY_DATE,DISABLE_DATE,LAST_UPDATE_DATE,OPERATION_SEQ_NUM,ROUTING_SEQUENCE_ID,ORGANIZATION_ID,DEPARTMENT_ID,DEPT_DESC,STRUCTURE_TYPE_ID,ALTERNATE_BOM_DESIGNATOR,PARENT_ITEM_GUID,COMPONENT_ITEM_GUID,PIC_NUMBER,REMARK,PBS_PLACE_NUMBER,ORGANIZATION_NUMBER )"
                );

            // Distinct removes identical rows the hierarchical walk returns more than once.
            Sql.Append(" select distinct ");

            Sql.Append("Et.BILL_SEQUENCE_ID,Et.ASSEMBLY_ITEM_ID,Et.STRUCTURE_TYPE_NAME,Et.STRUCT_NAME,Et.GUID,Et.COMPONENT_ITEM_ID,Et.DEPARTMENT_CODE,Et.BOM_ITEM_TYPE,Et.PRIMARY_UOM_CODE,Et.COMPONENT_QUANTITY,Et.EFFECTIVITY_DATE,Et.DISABLE_DATE,Et.LAST_UPDATE_DATE,Et.OPERATION_SEQ_NUM,Et.ROUTING_SEQUENCE_ID,Et.ORGANIZATION_ID,Et.DEPARTMENT_ID,Et.DEPT_DESC,Et.STRUCTURE_TYPE_ID,Et.ALTERNATE_BOM_DESIGNATOR,Et.PARENT_ITEM_GUID,Et.COMPONENT_ITEM_GUID,Et.PIC_NUMBER,Et.REMARK,Et.PBS_PLACE_NUMBER,Et.ORGANIZATION_NUMBER");

            Sql.Append(" from CUX_CAD_PBS_STRUCTURES_V@ERPLINK Et ");
            Sql.Append(" where ");


            Sql.Append("Et.STRUCTURE_TYPE_NAME ="
                + "'" + EscapeSqlValue(structTypeName) + "'");
            Sql.Append(" and Et.STRUCT_NAME = "
                + "'" + EscapeSqlValue(structName) + "'");

            if (!String.IsNullOrEmpty(CUserDeptCode.DeptCode))
            {
                Sql.Append(" and Et.DEPARTMENT_CODE = " +
                    "'" + EscapeSqlValue(CUserDeptCode.DeptCode) + "'");
            }

            Sql.Append(" start with Et.PARENT_ITEM_GUID");
            Sql.Append(" = '" + EscapeSqlValue(parentGUID) + "'");
            Sql.Append(" connect by prior ");
            Sql.Append("Et.COMPONENT_ITEM_GUID = ");
            Sql.Append("Et.PARENT_ITEM_GUID");
            return Sql.ToString();
        }

    }
}
