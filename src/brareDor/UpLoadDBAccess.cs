/*
 * Uploads engineering-tree structure nodes and item attribute values into ERP interface tables,
 * filling each record first from the local database. The constructor opens the connections, reads
 * the keys of ERP rows already flagged PROCESSED, and draws one batch number from an ERP sequence.
 * Callers fill a node or item with FillPBSNode or FillItem, which stamp that batch number and copy
 * extra columns from local tables, then send it with UpLoadPBSNodeToErp or UpLoadItemToErp. Each
 * upload skips keys in the PROCESSED snapshot; otherwise it sends a delete of the same key
 * followed by an insert with PROCESS_FLAG 'NEW'. SaveBatchNum and CloseConn finish the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using zallaNo.Common;
using melviFen.ProjBussiness;

namespace brareDor
{
    /// <summary>
    /// One instance covers one upload run: the batch number and both PROCESSED snapshots are fixed
    /// when it is built. A new instance draws a new sequence value and reloads the snapshots.
    /// </summary>
    internal class UpLoadDBAccess
    {
        /// <summary>
        /// Schema prefix for the ERP interface tables read or written through the _Erp calls. The
        /// local tables CUX_CAD_PBS_STRUCTURES_T, CUX_CAD_ITEM_ATTR_VALUES_T and CUX_CAD_BATCH_T
        /// are named without it.
        /// </summary>
        internal const string G_CUX = "CUX.";

        /// <summary>
        /// Keys of PBS rows already flagged PROCESSED in the ERP table, loaded once in the
        /// constructor. No method adds to it, so a node uploaded earlier in this run is not skipped
        /// on a second upload.
        /// </summary>
        private List<PBSPK> m_processedPBSNodePBSPKList;
        /// <summary>
        /// Keys of attribute rows already flagged PROCESSED, loaded once in the constructor and
        /// never changed afterwards.
        /// </summary>
        private List<AttrPK> m_processedItemAttrPKList;
        /// <summary>
        /// Sequence value drawn once per instance and written into UPLOAD_BATCH_ID of every node
        /// and attribute row this instance inserts.
        /// </summary>
        private long m_batchNum;
        /// <summary>
        /// 构造函数
        /// </summary>
        public UpLoadDBAccess()
        {
            // Must run first, because the three loads below all read through the connections it
            // opens. If it fails, the exception ends construction before any list is loaded.
            InitConn();
            // The snapshots are read before any upload, so they hold only rows that were PROCESSED
            // when this instance was created.
            m_processedPBSNodePBSPKList = GetProcessedPBSNodes();
            m_processedItemAttrPKList = GetProcessedItemAttr();
            // Each construction calls nextval, so every instance gets its own batch number even if
            // SaveBatchNum is never called.
            m_batchNum = GetBatchNum();
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string Quote(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example it's becomes it''s. Null stays null, and concatenating null between two
            // quotes yields an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 判断属性是否已上载
        /// </summary>
        /// <param name="itemGuid"></param>
        /// <param name="attrGroupId"></param>
        /// <param name="attrId"></param>
        /// <returns></returns>
        private bool ItemAttrHadProcessed(string itemGuid, long attrGroupId, long attrId)
        {

            // Linear scan over the snapshot, so checking m attributes against n processed rows
            // costs m times n comparisons.
            foreach (AttrPK pk in this.m_processedItemAttrPKList)
            {
                // A hit needs all three parts to match: item GUID by string equality and both
                // numeric ids by value.
                if (pk.ItemGuid.Equals(itemGuid))
                {
                    if (pk.AttrGroupId.Equals(attrGroupId))
                    {
                        if (pk.AttrId.Equals(attrId))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 判断PBS关系是否已上载
        /// </summary>
        /// <param name="comGuid"></param>
        /// <param name="itemGuid"></param>
        /// <param name="structType"></param>
        /// <param name="structName"></param>
        /// <returns></returns>
        private bool PBSNodeHadProcessed(string comGuid, string itemGuid, string structType, string structName)
        {
            // All four text parts must be equal. String Equals is ordinal and case-sensitive, and
            // a null argument never matches, so a node with a null part is never treated as
            // processed.
            foreach (PBSPK pk in this.m_processedPBSNodePBSPKList)
            {
                if (pk.ComGuid.Equals(comGuid) &&
                    pk.ItemGuid.Equals(itemGuid) &&
                    pk.StructTypeName.Equals(structType) &&
                    pk.StructName.Equals(structName))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取已上载的PBS关系
        /// </summary>
        /// <returns></returns>
        private List<PBSPK> GetProcessedPBSNodes()
        {
            // Reads the four key columns that PBSNodeHadProcessed compares, only for rows whose
            // PROCESS_FLAG is PROCESSED.
            StringBuilder sbSQL = new StringBuilder(200);
            sbSQL.Append("select GUID,COMPONENT_ITEM_GUID,STRUCTURE_TYPE_NAME,STRUCT_NAME from ");
            sbSQL.Append(G_CUX + "CUX_CAD_PBS_STRUCTURES_ACT");
            sbSQL.Append(" where PROCESS_FLAG = 'PROCESSED'");

            IDataReader reader = null;
            try
            {
                List<PBSPK> PBSNodePBSPKList = new List<PBSPK>();
                // Uses the ERP connection, because the _ACT tables live on the ERP side. A null
                // reader gives an empty list, not an error.
                reader = TDBOperate.CreateReader_ERP(sbSQL.ToString());
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        int index;
                        PBSPK pbsPK = new PBSPK();

                        // A NULL column leaves the matching PBSPK field unset instead of failing
                        // the read.
                        index = reader.GetOrdinal("GUID");
                        if (!reader.IsDBNull(index))
                        {
                            pbsPK.ComGuid = reader.GetString(index);
                        }

                        index = reader.GetOrdinal("COMPONENT_ITEM_GUID");
                        if (!reader.IsDBNull(index))
                        {
                            pbsPK.ItemGuid = reader.GetString(index);
                        }
                        index = reader.GetOrdinal("STRUCTURE_TYPE_NAME");
                        if (!reader.IsDBNull(index))
                        {
                            pbsPK.StructTypeName = reader.GetString(index);
                        }
                        index = reader.GetOrdinal("STRUCT_NAME");
                        if (!reader.IsDBNull(index))
                        {
                            pbsPK.StructName = reader.GetString(index);
                        }

                        // Every row is added, including repeated keys, and a repeat only makes the
                        // scan longer.
                        PBSNodePBSPKList.Add(pbsPK);
                    }
                }
                return PBSNodePBSPKList;
            }
            finally
            {
                // The reader is closed in the finally block whether the loop ends normally or
                // throws.
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// 获取批次号
        /// </summary>
        /// <returns></returns>
        private long GetBatchNum()
        {
            // Stays 0 if the query returns no row or a NULL value, and that 0 then becomes the
            // batch number for the whole instance.
            long batchNum = 0;
            string sql;
            IDataReader reader = null;
            // Reads the next value of the Oracle sequence from DUAL, so each call advances the
            // sequence by one.
            sql = "select cux_cad_batch_id_s.nextval AS BATCH_NUM from DUAL";
            try
            {
                reader = TDBOperate.CreateReader_ERP(sql);
                if (reader != null && reader.Read())
                {
                    int index = reader.GetOrdinal("BATCH_NUM");
                    if (!reader.IsDBNull(index))
                    {
                        batchNum = reader.GetInt64(index);
                    }
                }
                return batchNum;
            }
            finally
            {
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// 上载选定的工程树结点到erp后，记住工程树该批次号已使用
        /// </summary>
        internal void SaveBatchNum()
        {
            // The statement has no where clause, so it sets BATCH_NUM on every row of
            // CUX_CAD_BATCH_T. It runs through ExecData, not the ERP variant.
            string sql = "update CUX_CAD_BATCH_T set BATCH_NUM = " + this.m_batchNum;
            TDBOperate.ExecData(sql);
        }
        /// <summary>
        /// 获取已上载的属性值
        /// </summary>
        /// <returns></returns>
        private List<AttrPK> GetProcessedItemAttr()
        {
            StringBuilder sbSQL = new StringBuilder(300);
            sbSQL.Append("select ");
            // These three columns are the key that ItemAttrHadProcessed and GetDeleteAttrSQL use.
            sbSQL.Append("GUID,ATTRIBUTE_GROUP_ID,USER_ATTRIBUTE_ID");
            sbSQL.Append(" from ");
            sbSQL.Append(G_CUX + "CUX_CAD_ITEM_ATTRIBUTES_ACT");
            sbSQL.Append(" where PROCESS_FLAG = 'PROCESSED'");
            IDataReader reader = null;
            try
            {
                List<AttrPK> attrPKList = new List<AttrPK>();
                reader = TDBOperate.CreateReader_ERP(sbSQL.ToString());
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        int index;
                        AttrPK itemAttr = new AttrPK();

                        index = reader.GetOrdinal("GUID");
                        if (!reader.IsDBNull(index))
                        {
                            itemAttr.ItemGuid = reader.GetString(index);
                        }
                        index = reader.GetOrdinal("ATTRIBUTE_GROUP_ID");
                        if (!reader.IsDBNull(index))
                        {
                            // Both ids are read with GetInt64, matching the long parameters of
                            // ItemAttrHadProcessed.
                            itemAttr.AttrGroupId = reader.GetInt64(index);
                        }
                        index = reader.GetOrdinal("USER_ATTRIBUTE_ID");
                        if (!reader.IsDBNull(index))
                        {
                            itemAttr.AttrId = reader.GetInt64(index);
                        }

                        attrPKList.Add(itemAttr);
                    }
                }
                return attrPKList;
            }
            catch (System.Exception)
            {
                // Rethrows with the stack trace unchanged. The catch adds nothing beyond letting
                // finally close the reader.
                throw;
            }
            finally
            {
                if (reader != null) reader.Close();
            }
        }
        internal void FillPBSNode(CPBSNode PBSNode)
        {
            // The batch number is set before the local fill, and that fill never touches it, so it
            // comes through unchanged.
            PBSNode.BatchNum = this.m_batchNum;
            this.FillPBSNodeFromLocalDb(PBSNode);
        }
        /// <summary>
        /// 从本地数据库补齐PBS节点信息
        /// </summary>
        /// <param name="PBSNode"></param>
        private void FillPBSNodeFromLocalDb(CPBSNode PBSNode)
        {
            StringBuilder sbSQL;
            sbSQL = new StringBuilder(300);
            sbSQL.Append("select ");
            sbSQL.Append("BILL_SEQUENCE_ID,BOM_ITEM_TYPE," +
                "EFFECTIVITY_DATE,DISABLE_DATE,LAST_UPDATE_DATE,OPERATION_SEQ_NUM,ROUTING_SEQUENCE_ID," +
                "ORGANIZATION_ID,DEPARTMENT_ID,DEPT_DESC,STRUCTURE_TYPE_ID,ALTERNATE_BOM_DESIGNATOR," +
                "REMARK");
            sbSQL.Append(" from CUX_CAD_PBS_STRUCTURES_T");
            // The same four key parts that identify the node in the ERP table select its row in
            // the local table. Each text part is quoted.
            sbSQL.Append(" where COMPONENT_ITEM_GUID = '" + Quote(PBSNode.ItemGuid) + "'");
            sbSQL.Append(" and STRUCTURE_TYPE_NAME = '" + Quote(PBSNode.StructType) + "'");
            sbSQL.Append(" and STRUCT_NAME = '" + Quote(PBSNode.StructName) + "'");
            sbSQL.Append(" and GUID = '" + Quote(PBSNode.ComGuid) + "'");
            IDataReader reader = null;
            try
            {
                // CreateReader, not CreateReader_ERP, because this table is read from the local
                // database.
                reader = TDBOperate.CreateReader(sbSQL.ToString());
                // Only the first matching row is used. If no row matches, the node keeps whatever
                // values it already had.
                if (reader != null && reader.Read())
                {
                    int index;
                    index = reader.GetOrdinal("BILL_SEQUENCE_ID");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.BillSequenceId = reader.GetInt64(index);
                    }

                    index = reader.GetOrdinal("BOM_ITEM_TYPE");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.BomItemType = reader.GetInt64(index);
                    }
                    index = reader.GetOrdinal("EFFECTIVITY_DATE");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.StartTime = reader.GetDateTime(index);
                    }
                    else
                    {
                        // A NULL date is replaced with the current time, so after a successful
                        // read all three time fields are set and never left at DateTime.MaxValue.
                        PBSNode.StartTime = DateTime.Now;
                    }
                    index = reader.GetOrdinal("DISABLE_DATE");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.EndTime = reader.GetDateTime(index);
                    }
                    else
                    {
                        PBSNode.EndTime = DateTime.Now;
                    }
                    index = reader.GetOrdinal("LAST_UPDATE_DATE");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.LastUpdatedTime = reader.GetDateTime(index);
                    }
                    else
                    {
                        PBSNode.LastUpdatedTime = DateTime.Now;
                    }
                    index = reader.GetOrdinal("OPERATION_SEQ_NUM");
                    if (!reader.IsDBNull(index))
                    {
                        // NULL numeric columns leave the node field as it was, which
                        // GetInsertPBSNodeSQL treats as unset when it still holds long.MaxValue.
                        PBSNode.OperationSeqNum = reader.GetInt64(index);
                    }
                    index = reader.GetOrdinal("ROUTING_SEQUENCE_ID");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.RoutingSeqId = reader.GetInt64(index);
                    }
                    index = reader.GetOrdinal("ORGANIZATION_ID");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.OrgId = reader.GetInt64(index);
                    }
                    index = reader.GetOrdinal("DEPARTMENT_ID");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.DepartmentId = reader.GetInt64(index);
                    }
                    index = reader.GetOrdinal("DEPT_DESC");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.DeptDesc = reader.GetString(index);
                    }
                    index = reader.GetOrdinal("STRUCTURE_TYPE_ID");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.StructTypeId = reader.GetInt64(index);
                    }
                    index = reader.GetOrdinal("ALTERNATE_BOM_DESIGNATOR");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.BomDesignator = reader.GetString(index);
                    }

                    index = reader.GetOrdinal("REMARK");
                    if (!reader.IsDBNull(index))
                    {
                        PBSNode.Remark = reader.GetString(index);
                    }
                }
            }
            catch (System.Exception)
            {
                // Rethrows unchanged so the finally block still closes the reader before the error
                // reaches the caller.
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
        /// <summary>
        /// 上载PBSNode到Erp的PBS_STRUCTURE
        /// </summary>
        /// <param name="PBSNode"></param>
        internal void UpLoadPBSNodeToErp(CPBSNode PBSNode)
        {
            // Keys already PROCESSED in ERP are left alone: nothing is deleted or inserted for
            // them.
            if (!this.PBSNodeHadProcessed(PBSNode.ComGuid, PBSNode.ItemGuid, PBSNode.StructType, PBSNode.StructName))
            {
                StringBuilder sbSQL = new StringBuilder(2000);
                //先删除可能存在的PBS节点，重建PBS，避免出现“一个数据项的组件数量不能超过或低于最小值”问题
                sbSQL.Append(this.GetDeletePBSNodeSQL(PBSNode));
                sbSQL.Append(";");
                sbSQL.Append(this.GetInsertPBSNodeSQL(PBSNode));
                // Delete and insert are joined by a semicolon and passed in one ExecDataTran_Erp
                // call, so the delete always runs before the insert.
                TDBOperate.ExecDataTran_Erp(sbSQL.ToString());
            }
        }
        /// <summary>
        /// 获取PBSNode插入语句
        /// </summary>
        /// <param name="PBSNode"></param>
        /// <returns></returns>
        private string GetInsertPBSNodeSQL(CPBSNode PBSNode)
        {
            StringBuilder sbSQL = new StringBuilder(2000);
            StringBuilder sbFirstPart = new StringBuilder(1000);
            StringBuilder sbSecondPart = new StringBuilder(1000);

            sbSQL.Append("Insert into ");
            sbSQL.Append(G_CUX + "CUX_CAD_PBS_STRUCTURES_ACT");

            // COMPONENT_ITEM_GUID is always the first column, so every later column and value can
            // start with a comma. Each optional field appends to both lists together to keep them
            // aligned.
            sbFirstPart.Append("COMPONENT_ITEM_GUID");
            sbSecondPart.Append("'" + Quote(PBSNode.ItemGuid) + "'");

            // Empty or null strings leave the column out, so the table default applies. The key
            // columns are treated the same way; GetDeletePBSNodeSQL matches such a part as NULL.
            if (!string.IsNullOrEmpty(PBSNode.StructType))
            {
                sbFirstPart.Append(",STRUCTURE_TYPE_NAME");
                sbSecondPart.Append(",'" + Quote(PBSNode.StructType) + "'");
            }
            if (!string.IsNullOrEmpty(PBSNode.StructName))
            {
                sbFirstPart.Append(",STRUCT_NAME");
                sbSecondPart.Append(",'" + Quote(PBSNode.StructName) + "'");
            }

            if (!string.IsNullOrEmpty(PBSNode.ComGuid))
            {
                sbFirstPart.Append(",GUID");
                sbSecondPart.Append(",'" + Quote(PBSNode.ComGuid) + "'");
            }

            // long.MaxValue marks a numeric field that is not set. Such a field is left out of the
            // insert rather than written as a number.
            if (PBSNode.ItemId != long.MaxValue)
            {
                sbFirstPart.Append(",COMPONENT_ITEM_ID");
                sbSecondPart.Append("," + PBSNode.ItemId);
            }

            if (PBSNode.BillSequenceId != long.MaxValue)
            {
                sbFirstPart.Append(",BILL_SEQUENCE_ID");
                sbSecondPart.Append("," + PBSNode.BillSequenceId);
            }
            if (PBSNode.ParentItemId != long.MaxValue)
            {
                sbFirstPart.Append(",ASSEMBLY_ITEM_ID");
                sbSecondPart.Append("," + PBSNode.ParentItemId);
            }
            if (PBSNode.BomItemType != long.MaxValue)
            {
                sbFirstPart.Append(",BOM_ITEM_TYPE");
                sbSecondPart.Append("," + PBSNode.BomItemType);
            }
            if (!string.IsNullOrEmpty(PBSNode.Uom))
            {
                sbFirstPart.Append(",PRIMARY_UOM_CODE");
                sbSecondPart.Append(",'" + Quote(PBSNode.Uom) + "'");
            }
            if (PBSNode.Quantity != long.MaxValue)
            {
                sbFirstPart.Append(",COMPONENT_QUANTITY");
                sbSecondPart.Append("," + PBSNode.Quantity);
            }
            // EFFECTIVITY_DATE is always written with the current time; the node's StartTime is
            // not used here.
            sbFirstPart.Append(",EFFECTIVITY_DATE");
            sbSecondPart.Append("," + TCommFunction.DateTimeToSQLStr(DateTime.Now));
            // LastUpdatedTime only decides whether the column is included; the value written is
            // the current time.
            if (PBSNode.LastUpdatedTime != DateTime.MaxValue)
            {
                sbFirstPart.Append(",LAST_UPDATE_DATE");
                sbSecondPart.Append("," + TCommFunction.DateTimeToSQLStr(DateTime.Now));
            }

            if (PBSNode.OperationSeqNum != long.MaxValue)
            {
                sbFirstPart.Append(",OPERATION_SEQ_NUM");
                sbSecondPart.Append("," + PBSNode.OperationSeqNum);
            }
            if (PBSNode.RoutingSeqId != long.MaxValue)
            {
                sbFirstPart.Append(",ROUTING_SEQUENCE_ID");
                sbSecondPart.Append("," + PBSNode.RoutingSeqId);
            }
            if (PBSNode.OrgId != long.MaxValue)
            {
                sbFirstPart.Append(",ORGANIZATION_ID");
                sbSecondPart.Append("," + PBSNode.OrgId);
            }
            if (PBSNode.DepartmentId != long.MaxValue)
            {
                sbFirstPart.Append(",DEPARTMENT_ID");
                sbSecondPart.Append("," + PBSNode.DepartmentId);
            }
            if (!string.IsNullOrEmpty(PBSNode.DeptDesc))
            {
                sbFirstPart.Append(",DEPT_DESC");
                sbSecondPart.Append(",'" + Quote(PBSNode.DeptDesc) + "'");
            }
            if (PBSNode.StructTypeId != long.MaxValue)
            {
                sbFirstPart.Append(",STRUCTURE_TYPE_ID");
                sbSecondPart.Append("," + PBSNode.StructTypeId);
            }
            if (!string.IsNullOrEmpty(PBSNode.BomDesignator))
            {
                sbFirstPart.Append(",ALTERNATE_BOM_DESIGNATOR");
                sbSecondPart.Append(",'" + Quote(PBSNode.BomDesignator) + "'");
            }
            if (!string.IsNullOrEmpty(PBSNode.Status))
            {
                sbFirstPart.Append(",ACTION");
                sbSecondPart.Append(",'" + Quote(PBSNode.Status) + "'");
            }
            if (!string.IsNullOrEmpty(PBSNode.Remark))
            {
                sbFirstPart.Append(",REMARK");
                sbSecondPart.Append(",'" + Quote(PBSNode.Remark) + "'");
            }

            if (!string.IsNullOrEmpty(PBSNode.ParentItemGuid))
            {
                sbFirstPart.Append(",PARENT_ITEM_GUID");
                sbSecondPart.Append(",'" + Quote(PBSNode.ParentItemGuid) + "'");
            }

            if (!string.IsNullOrEmpty(PBSNode.OrgNum))
            {
                sbFirstPart.Append(",ORGANIZATION_NUMBER");
                sbSecondPart.Append(",'" + Quote(PBSNode.OrgNum) + "'");
            }

            if (!string.IsNullOrEmpty(PBSNode.DepartmentCode))
            {
                sbFirstPart.Append(",DEPARTMENT_CODE");
                sbSecondPart.Append(",'" + Quote(PBSNode.DepartmentCode) + "'");
            }
            if (!string.IsNullOrEmpty(PBSNode.PicNum))
            {
                sbFirstPart.Append(",PIC_NUMBER");
                sbSecondPart.Append(",'" + Quote(PBSNode.PicNum) + "'");
            }
            if (!string.IsNullOrEmpty(PBSNode.PBSPlaceCode))
            {
                sbFirstPart.Append(",pbs_place_number");
                sbSecondPart.Append(",'" + Quote(PBSNode.PBSPlaceCode) + "'");
            }

            // Every row inserted by this instance carries the same batch number, so the whole
            // upload can be found by UPLOAD_BATCH_ID.
            sbFirstPart.Append(",UPLOAD_BATCH_ID");
            sbSecondPart.Append("," + this.m_batchNum);

            // New rows start as NEW. This class never writes PROCESSED, so a row is skipped only
            // after its flag is changed elsewhere.
            sbFirstPart.Append(",PROCESS_FLAG");
            sbSecondPart.Append(",'NEW'");

            // Example: ItemGuid A1, StructType S, batch 7, all other fields unset and
            // LastUpdatedTime still MaxValue gives Insert into
            // CUX.CUX_CAD_PBS_STRUCTURES_ACT(COMPONENT_ITEM_GUID,STRUCTURE_TYPE_NAME,EFFECTIVITY_DATE,UPLOAD_BATCH_ID,PROCESS_FLAG)
            // values ('A1','S', then the current date text, then 7,'NEW').
            sbSQL.Append("(");
            sbSQL.Append(sbFirstPart.ToString());
            sbSQL.Append(")");
            sbSQL.Append(" values (");
            sbSQL.Append(sbSecondPart.ToString());
            sbSQL.Append(")");

            return sbSQL.ToString();
        }
        /// <summary>
        /// 获取删除PBS节点语句
        /// </summary>
        /// <param name="PBSNode"></param>
        /// <returns></returns>
        private string GetDeletePBSNodeSQL(CPBSNode PBSNode)
        {
            StringBuilder sbSQL = new StringBuilder(200);

            // The delete targets the same ERP table as the insert, so the pair replaces any
            // earlier row with this key.
            sbSQL.Append("delete from ");
            sbSQL.Append(G_CUX + "CUX_CAD_PBS_STRUCTURES_ACT");
            // This matches the four key parts checked in PBSNodeHadProcessed. An empty part is
            // left out by the insert, so it matches NULL here.
            sbSQL.Append(" where COMPONENT_ITEM_GUID = '" + Quote(PBSNode.ItemGuid) + "'");
            sbSQL.Append(string.IsNullOrEmpty(PBSNode.StructType) ? " and STRUCTURE_TYPE_NAME is null" : " and STRUCTURE_TYPE_NAME = '" + Quote(PBSNode.StructType) + "'");
            sbSQL.Append(string.IsNullOrEmpty(PBSNode.StructName) ? " and STRUCT_NAME is null" : " and STRUCT_NAME = '" + Quote(PBSNode.StructName) + "'");
            sbSQL.Append(string.IsNullOrEmpty(PBSNode.ComGuid) ? " and GUID is null" : " and GUID = '" + Quote(PBSNode.ComGuid) + "'");
            return sbSQL.ToString();
        }
        /// <summary>
        ///  补齐属性值
        /// </summary>
        /// <param name="item"></param>
        internal void FillItem(CUpLoadedItem item)
        {
            // Each attribute is filled with its own local query, so an item with k attributes
            // makes k round trips.
            foreach (CItemAttr attr in item.AttrList)
            {
                this.FillItemAttrFromLocalDb(item, attr);
            }
            // BatchNum is set here and read by GetInsertAttrSQL. FillItem must run before
            // UpLoadItemToErp, or UPLOAD_BATCH_ID gets whatever BatchNum held before.
            item.BatchNum = this.m_batchNum;
        }
        /// <summary>
        /// 从本地数据库补齐属性信息
        /// </summary>
        /// <param name="item"></param>
        /// <param name="attr"></param>
        private void FillItemAttrFromLocalDb(CUpLoadedItem item, CItemAttr attr)
        {
            StringBuilder sbSQL;
            sbSQL = new StringBuilder(300);
            sbSQL.Append("select ");
            sbSQL.Append("ATTRIBUTE_NAME,USER_ATTRIBUTE_NAME,USER_GROUP_NAME,LAST_UPDATE_DATE");
            sbSQL.Append(" from CUX_CAD_ITEM_ATTR_VALUES_T");
            // The ids are appended as plain numbers without quotes. The item is matched by
            // BaseItemId, not by ItemId.
            sbSQL.Append(" where USER_ATTRIBUTE_ID = " + attr.AttrId);
            sbSQL.Append(" and ATTRIBUTE_GROUP_ID = " + attr.AttrGroupId);
            sbSQL.Append(" and INVENTORY_ITEM_ID = " + item.BaseItemId);

            IDataReader reader = null;
            try
            {
                reader = TDBOperate.CreateReader(sbSQL.ToString());
                // Only the first matching row is read. With no match the attribute's names stay as
                // they were and LastUpdatedTime is not changed.
                if (reader != null && reader.Read())
                {
                    int index;
                    index = reader.GetOrdinal("ATTRIBUTE_NAME");
                    if (!reader.IsDBNull(index))
                    {
                        attr.AttrName = reader.GetString(index);
                    }
                    index = reader.GetOrdinal("USER_ATTRIBUTE_NAME");
                    if (!reader.IsDBNull(index))
                    {
                        attr.UserAttrName = reader.GetString(index);
                    }
                    index = reader.GetOrdinal("USER_GROUP_NAME");
                    if (!reader.IsDBNull(index))
                    {
                        attr.UserGroupName = reader.GetString(index);
                    }
                    index = reader.GetOrdinal("LAST_UPDATE_DATE");
                    if (!reader.IsDBNull(index))
                    {
                        attr.LastUpdatedTime = reader.GetDateTime(index);
                    }
                    else
                    {
                        // A NULL update date falls back to the current time, as in the PBS node
                        // fill.
                        attr.LastUpdatedTime = DateTime.Now;
                    }

                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// 上载选定的工程树
        /// </summary>
        internal void UpLoadItemToErp(CUpLoadedItem item)
        {
            // Attributes are checked and uploaded one at a time, so an item can be partly uploaded
            // when some of its attributes are already PROCESSED.
            foreach (CItemAttr attr in item.AttrList)
            {
                if (!this.ItemAttrHadProcessed(item.ItemGuid, attr.AttrGroupId, attr.AttrId))
                {
                    StringBuilder sbSQL = new StringBuilder(300);
                    sbSQL.Append(this.GetDeleteAttrSQL(item, attr));
                    sbSQL.Append(";");
                    sbSQL.Append(this.GetInsertAttrSQL(item, attr));
                    // Each attribute gets its own delete and insert call. An exception stops the
                    // loop, and calls already made for earlier attributes stay as they are.
                    TDBOperate.ExecDataTran_Erp(sbSQL.ToString());
                }
            }
        }
        /// <summary>
        ///  拼写属性更新语句。组合GUID, ATTRIBUTE_GROUP_ID,USER_ATTRIBUTE_ID, INVENTORY_ITEM_ID, ITEM_CATALOG_GROUP_ID,
        /// ACTION, ITEM_DESCRIPTION, ATTRIBUTE_NAME, USER_ATTRIBUTE_NAME, USER_GROUP_NAME, USER_ATTRIBUTE_VALUE, LAST_UPDATE_DATE, 
        /// UPLOAD_BATCH_ID, CREATION_DATE, ITEM_ATTR_ACTION_ID
        /// </summary>
        /// <param name="item"></param>
        /// <param name="attr"></param>
        /// <returns></returns>
        private string GetInsertAttrSQL(CUpLoadedItem item, CItemAttr attr)
        {
            StringBuilder sbSQL = new StringBuilder(1000);
            StringBuilder sbFirstPart = new StringBuilder(1000);
            StringBuilder sbSecondPart = new StringBuilder(1000);

            sbSQL.Append("Insert into ");
            sbSQL.Append(G_CUX + "CUX_CAD_ITEM_ATTRIBUTES_ACT ");

            // GUID, ATTRIBUTE_GROUP_ID and USER_ATTRIBUTE_ID are always written, and they form the
            // key that GetDeleteAttrSQL and ItemAttrHadProcessed match on.
            sbFirstPart.Append("GUID");
            sbSecondPart.Append("'" + Quote(item.ItemGuid) + "'");

            sbFirstPart.Append(",ATTRIBUTE_GROUP_ID");
            sbSecondPart.Append("," + attr.AttrGroupId);
            sbFirstPart.Append(",USER_ATTRIBUTE_ID");
            sbSecondPart.Append("," + attr.AttrId);
            if (item.ItemId != long.MaxValue)
            {
                sbFirstPart.Append(",INVENTORY_ITEM_ID");
                sbSecondPart.Append("," + item.ItemId);
            }
            if (item.ItemGroupId != long.MaxValue)
            {
                sbFirstPart.Append(",ITEM_CATALOG_GROUP_ID");
                sbSecondPart.Append("," + item.ItemGroupId);
            }
            if (!string.IsNullOrEmpty(item.Status))
            {
                sbFirstPart.Append(",ACTION");
                sbSecondPart.Append(",'" + Quote(item.Status) + "'");
            }
            if (!string.IsNullOrEmpty(item.Description))
            {
                sbFirstPart.Append(",ITEM_DESCRIPTION");
                sbSecondPart.Append(",'" + Quote(item.Description) + "'");
            }
            if (!string.IsNullOrEmpty(attr.AttrName))
            {
                sbFirstPart.Append(",ATTRIBUTE_NAME");
                sbSecondPart.Append(",'" + Quote(attr.AttrName) + "'");
            }
            if (!string.IsNullOrEmpty(attr.UserAttrName))
            {
                sbFirstPart.Append(",USER_ATTRIBUTE_NAME");
                sbSecondPart.Append(",'" + Quote(attr.UserAttrName) + "'");
            }

            if (!string.IsNullOrEmpty(attr.UserGroupName))
            {
                sbFirstPart.Append(",USER_GROUP_NAME");
                sbSecondPart.Append(",'" + Quote(attr.UserGroupName) + "'");
            }
            if (!string.IsNullOrEmpty(attr.AttrValue))
            {
                sbFirstPart.Append(",USER_ATTRIBUTE_VALUE");
                sbSecondPart.Append(",'" + Quote(attr.AttrValue) + "'");
            }
            sbFirstPart.Append(",LAST_UPDATE_DATE");
            // The update date is the current time, not the LastUpdatedTime read from the local
            // table.
            sbSecondPart.Append("," + TCommFunction.DateTimeToSQLStr(DateTime.Now));

            sbFirstPart.Append(",UPLOAD_BATCH_ID");
            // Taken from the item, not from m_batchNum, so it holds the value set by FillItem.
            sbSecondPart.Append("," + item.BatchNum);

            sbFirstPart.Append(",CREATION_DATE");
            // CREATION_DATE comes from the attribute's CreatedTime, which is written as is without
            // a MaxValue check.
            sbSecondPart.Append("," + TCommFunction.DateTimeToSQLStr(attr.CreatedTime));

            sbFirstPart.Append(",ITEM_ATTR_ACTION_ID");
            // The action id is not a literal; the database takes the next value of this sequence
            // when it runs the insert.
            sbSecondPart.Append(",cux.item_attr_action_id_s.nextval");

            sbFirstPart.Append(",PROCESS_FLAG");
            sbSecondPart.Append(",'NEW'");

            // BASE_ITEM_ID and ITEM_VERSION come last and are added only when set, after the fixed
            // PROCESS_FLAG column.
            if (item.BaseItemId != long.MaxValue)
            {
                sbFirstPart.Append(",BASE_ITEM_ID");
                sbSecondPart.Append("," + item.BaseItemId);
            }
            if (!string.IsNullOrEmpty(item.Version))
            {
                sbFirstPart.Append(",ITEM_VERSION");
                sbSecondPart.Append(",'" + Quote(item.Version) + "'");
            }

            sbSQL.Append("(");
            sbSQL.Append(sbFirstPart.ToString());
            sbSQL.Append(")");
            sbSQL.Append(" values (");
            sbSQL.Append(sbSecondPart.ToString());
            sbSQL.Append(")");

            return sbSQL.ToString();
        }
        /// <summary>
        /// Builds the delete for one attribute row, matched on item GUID and both numeric ids. All
        /// three are always inserted, so there is no NULL case as in the PBS delete.
        /// </summary>
        private string GetDeleteAttrSQL(CUpLoadedItem item, CItemAttr attr)
        {
            StringBuilder sbSQL = new StringBuilder(300);

            sbSQL.Append("delete from ");
            sbSQL.Append(G_CUX + "CUX_CAD_ITEM_ATTRIBUTES_ACT");
            sbSQL.Append(" where ");
            sbSQL.Append("GUID = '" + Quote(item.ItemGuid) + "' and ");
            sbSQL.Append("ATTRIBUTE_GROUP_ID = " + attr.AttrGroupId + " and ");
            sbSQL.Append("USER_ATTRIBUTE_ID = " + attr.AttrId);

            return sbSQL.ToString();
        }
        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        internal void CloseConn()
        {
            // Both the local and the ERP connections are closed. Any later call on this instance
            // that reads or writes the database depends on InitConn running again.
            TDBOperate.CloseOracleConn();
            TDBOperate.CloseOracleERPConn();
        }

        /// <summary>
        /// 初始化数据库连接。直接使用zallaNo.dll中的连接
        /// </summary>
        internal void InitConn()
        {
            // A false result becomes an exception, so the constructor fails instead of producing
            // an instance with no working connection.
            if (!TDBOperate.InitDBConntion())
            {
                throw new Exception("数据库初始化失败，请检查你的配置信息及网络连接是否正常!");
            }
        }
    }
}
