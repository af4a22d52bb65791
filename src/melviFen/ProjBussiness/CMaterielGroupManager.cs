/*
 * Reads and writes material-group rows, each with an id, category name, parent id, active, end and
 * last-update dates, an enabled flag and, in the local table only, a last-loaded date.
 * SetOptTableNameByOptType picks the table from OptType: the local table for eOptLocalData,
 * otherwise the view. SQL is built as text and run through GetDataReader, ExecSingleSQL or
 * TDBOperate. GetMaterielGroupFromDataReader turns each row into a CMaterielGroup. Int64.MinValue
 * for the parent and DateTime.MaxValue for a date mean "unset", and such fields are left out of
 * INSERT and UPDATE text. DownLoadMaterielGroup copies one group from the ERP view into the local
 * table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using zallaNo.Common;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 物料组管理
    /// </summary>
    public class CMaterielGroupManager:CDataAccess
    {
        #region 构造函数
        /// <summary>
        /// All setup happens in the base constructor; OptType later decides the table name and
        /// whether LAST_LOADED_DATE is read or written.
        /// </summary>
        public CMaterielGroupManager(EDataOptType optType)
            :
            base(optType)
        {

        }
        #endregion

        #region 根据父ID获取该父对应的物料组
        /// <summary>
        /// 根据父ID获取该父对应的物料组
        /// </summary>
        public List<CMaterielGroup> GetChildMeterielGroupForParent(Int64 parentId)
        {
            //包括最大值和最小值
            string sqlCmd = @"select distinct * " +
                @" from " + OptTableName + " where parent_catalog_group_id";
            // Int64.MinValue means top level, so the query matches rows whose parent column is
            // null. Any other id is compared as a quoted literal; for example, 42 gives
            // "parent_catalog_group_id = '42'".
            if (parentId == Int64.MinValue)
            {
                sqlCmd += " is null";
            }
            else
            {
                sqlCmd += " = '" + parentId + "'";
            }

            IDataReader idata = null;
            try
            {
                idata = GetDataReader(sqlCmd);
                // A null reader returns null rather than an empty list, so callers must handle
                // both results; a reader with no rows gives an empty list.
                if (idata != null)
                {
                    List<CMaterielGroup> materielGroupList = new List<CMaterielGroup>();
                    while (idata.Read())
                    {
                        CMaterielGroup materielGroup = GetMaterielGroupFromDataReader(idata);

                        materielGroupList.Add(materielGroup);
                    }

                    return materielGroupList;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                // Closes the reader whether the row mapping succeeds or throws.
                if (idata != null)
                {
                    idata.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// 该物料组是否存在
        /// </summary>
        public bool MaterielGroupIsExisted(Int64 groupId)
        {
            // Stays 0 when no row is read or the count is null, so the method then reports false.
            int countNum = 0;
            IDataReader idata = null;
            string sqlCmd = "select count(*) as count from "
                + OptTableName + " where ITEM_CATALOG_GROUP_ID = "
                + groupId;
            try
            {
                idata = GetDataReader(sqlCmd);
                if (idata != null && idata.Read())
                {
                    int fieldIndex = idata.GetOrdinal("count");
                    if (!idata.IsDBNull(fieldIndex))
                    {
                        countNum = idata.GetInt32(fieldIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (idata != null)
                {
                    idata.Close();
                }
            }

            // Any count above zero means the group exists, including a count above one from
            // duplicate rows.
            if (countNum > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #region 获取更新和插入SQL语句
        /// <summary>
        /// 获取Insert语句
        /// </summary>
        public string GetInsertSQL(CMaterielGroup materielGroup)
        {
            StringBuilder tagSqlCmdSBuilder = new StringBuilder(1000);
            StringBuilder colNamePart = new StringBuilder(1000);
            StringBuilder valuePart = new StringBuilder(1000);


            tagSqlCmdSBuilder.Append("Insert into " + OptTableName);

            // The id column always comes first, so the value list never starts with a comma and
            // every later part can prefix its own comma.
            colNamePart.Append("ITEM_CATALOG_GROUP_ID");
            valuePart.Append(materielGroup.Id);

            if (!string.IsNullOrEmpty(materielGroup.Name))
            {
                colNamePart.Append(",CATALOG_CATEGORY");
                // Doubles each single quote so the name stays one SQL literal; for example, A'B
                // becomes 'A''B'.
                valuePart.Append(",'" + materielGroup.Name.Replace("'", "''") + "'");
            }

            // A MinValue parent is left out of the column list entirely instead of being written
            // as a number.
            if (materielGroup.ParentId != Int64.MinValue)
            {
                colNamePart.Append(",PARENT_CATALOG_GROUP_ID");
                valuePart.Append("," + materielGroup.ParentId);
            }

            // Each date column is written only when its value is not the DateTime.MaxValue
            // sentinel; TCommFunction.DateTimeToSQLStr produces the literal.
            if (materielGroup.ActiveTime != DateTime.MaxValue)
            {
                colNamePart.Append(",START_DATE_ACTIVE");
                valuePart.Append("," + TCommFunction.DateTimeToSQLStr(materielGroup.ActiveTime));
            }

            if (materielGroup.LastUpdatedTime != DateTime.MaxValue)
            {
                colNamePart.Append(",LAST_UPDATE_DATE");
                valuePart.Append("," + TCommFunction.DateTimeToSQLStr(materielGroup.LastUpdatedTime));
            }

            if (materielGroup.EndTime != DateTime.MaxValue)
            {
                colNamePart.Append(",END_DATE_ACTIVE");
                valuePart.Append("," + TCommFunction.DateTimeToSQLStr(materielGroup.EndTime));
            }

            // Always written, as 'Y' or 'N', the same two values GetMaterielGroupFromDataReader
            // maps back to true and false.
            colNamePart.Append(",ENABLED_FLAG");
            if (materielGroup.EnabledFlag)
            {
                valuePart.Append(",'Y'");
            }
            else
            {
                valuePart.Append(",'N'");
            }

            // LAST_LOADED_DATE exists only in the local table, and unlike the other dates its
            // "unset" sentinel is DateTime.MinValue.
            if (OptType == EDataOptType.eOptLocalData)
            {
                if (materielGroup.LastLoadedTime != DateTime.MinValue)
                {
                    colNamePart.Append(",LAST_LOADED_DATE");
                    valuePart.Append("," + TCommFunction.DateTimeToSQLStr(materielGroup.LastLoadedTime));
                }
            }

            // For example, id 5, name "Steel", enabled, every date at its sentinel, on the local
            // table with no loaded time gives: Insert into
            // cux_cad_item_catalog_groups_T(ITEM_CATALOG_GROUP_ID,CATALOG_CATEGORY,ENABLED_FLAG)
            // values (5,'Steel','Y').
            tagSqlCmdSBuilder.Append("(");
            tagSqlCmdSBuilder.Append(colNamePart.ToString());
            tagSqlCmdSBuilder.Append(")");

            tagSqlCmdSBuilder.Append(" values (");
            tagSqlCmdSBuilder.Append(valuePart.ToString());
            tagSqlCmdSBuilder.Append(")");

            return tagSqlCmdSBuilder.ToString();
        }

        /// <summary>
        /// 更新SQL
        /// </summary>
        public string GetUpdateSQL(CMaterielGroup materielGroup)
        {
            StringBuilder tagSqlCmdSBuilder = new StringBuilder(500);
            // Each set part ends with a comma; the last one is removed before the where clause is
            // added.
            tagSqlCmdSBuilder.Append("update " + OptTableName + " set ");

            if (!string.IsNullOrEmpty(materielGroup.Name))
            {
                tagSqlCmdSBuilder.Append("CATALOG_CATEGORY = '" + materielGroup.Name.Replace("'", "''") + "',");
            }

            if (materielGroup.ParentId != Int64.MinValue)
            {
                tagSqlCmdSBuilder.Append("PARENT_CATALOG_GROUP_ID = " + materielGroup.ParentId + ",");
            }

            if (materielGroup.ActiveTime != DateTime.MaxValue)
            {
                tagSqlCmdSBuilder.Append("START_DATE_ACTIVE = " + TCommFunction.DateTimeToSQLStr(materielGroup.ActiveTime) + ",");
            }

            if (materielGroup.LastUpdatedTime != DateTime.MaxValue)
            {
                tagSqlCmdSBuilder.Append("LAST_UPDATE_DATE = " + TCommFunction.DateTimeToSQLStr(materielGroup.LastUpdatedTime) + ",");
            }

            if (materielGroup.EndTime != DateTime.MaxValue)
            {
                tagSqlCmdSBuilder.Append("END_DATE_ACTIVE = " + TCommFunction.DateTimeToSQLStr(materielGroup.EndTime) + ",");
            }

            if (materielGroup.EnabledFlag)
            {
                tagSqlCmdSBuilder.Append("ENABLED_FLAG = 'Y',");
            }
            else
            {
                tagSqlCmdSBuilder.Append("ENABLED_FLAG = 'N',");
            }

            if (OptType == EDataOptType.eOptLocalData)
            {
                if (materielGroup.LastLoadedTime != DateTime.MinValue)
                {
                    tagSqlCmdSBuilder.Append("LAST_LOADED_DATE = " + TCommFunction.DateTimeToSQLStr(materielGroup.LastLoadedTime) + ",");
                }
            }

            // A trailing comma shows at least one set part was added. It is dropped and a where
            // clause keyed on Id is appended; otherwise an empty string is returned. For example,
            // id 5, name "A", enabled, dates unset gives: update T set CATALOG_CATEGORY =
            // 'A',ENABLED_FLAG = 'Y' where ITEM_CATALOG_GROUP_ID = 5.
            if (tagSqlCmdSBuilder[tagSqlCmdSBuilder.Length - 1] != ',')
            {
                return string.Empty;
            }
            else
            {
                tagSqlCmdSBuilder.Remove(tagSqlCmdSBuilder.Length - 1, 1);
                tagSqlCmdSBuilder.Append(" where ");
                tagSqlCmdSBuilder.Append("ITEM_CATALOG_GROUP_ID = " + materielGroup.Id);
            }

            return tagSqlCmdSBuilder.ToString();
        }
        #endregion












        #region 从ERP服务器装载单个物料组
        /// <summary>
        /// 从ERP服务器装载单个物料组
        /// </summary>
        /// <param name="materielGroupId">物料ID</param>
        public void DownLoadMaterielGroup(Int64 materielGroupId)
        {
            // Always targets the local table by name, whatever OptType is. Deleting first means a
            // repeated download replaces the row instead of adding a second copy.
            StringBuilder tagSbuilder = new StringBuilder(1000);
            //先执行删除
            tagSbuilder.Append("delete from cux_cad_item_catalog_groups_T");
            tagSbuilder.Append(" where ITEM_CATALOG_GROUP_ID = " + materielGroupId + ";");

            //先往中间库插入数据
            tagSbuilder.Append("insert into cux_cad_item_catalog_groups_T");
            // LAST_LOADED_DATE is not filled here; UpdateLoadedTimeForLocalGroup sets it
            // separately.
            tagSbuilder.Append("(CATALOG_CATEGORY,PARENT_CATALOG_GROUP_ID,START_DATE_ACTIVE,LAST_UPDATE_DATE,END_DATE_ACTIVE,ENABLED_FLAG,ITEM_CATALOG_GROUP_ID)");
            tagSbuilder.Append(" select distinct ");
            tagSbuilder.Append("t.CATALOG_CATEGORY,t.PARENT_CATALOG_GROUP_ID,t.START_DATE_ACTIVE,t.LAST_UPDATE_DATE,t.END_DATE_ACTIVE,t.ENABLED_FLAG,t.ITEM_CATALOG_GROUP_ID");
            tagSbuilder.Append(" from cux_cad_item_catalog_groups_v@ERPLINK t ");
            tagSbuilder.Append(" where ");
            tagSbuilder.Append("t.ITEM_CATALOG_GROUP_ID = " + materielGroupId + "" );
            // Both statements go in one semicolon-separated text to ExecDataTran; the insert reads
            // the ERP view through ERPLINK, and select distinct collapses identical view rows into
            // one insert.
            TDBOperate.ExecDataTran(tagSbuilder.ToString());
        }


        #endregion

        #region 插入物料组
        /// <summary>
        /// 插入物料组
        /// </summary>
        public bool InsertMaterielGroup(CMaterielGroup materielGroup)
        {
            string tagSqlCmd = GetInsertSQL(materielGroup);
            return ExecSingleSQL(tagSqlCmd);
        }

        /// <summary>
        /// 更新物料组
        /// </summary>
        public bool UpdateMaterielGroup(CMaterielGroup materielGroup)
        {
            return ExecSingleSQL(GetUpdateSQL(materielGroup));//执行数据
        }


        /// <summary>
        /// 删除本地数据库中物料组
        /// </summary>
        public virtual bool DeleteMaterielGroup(CMaterielGroup materielGroup)
        {
            try
            {
                string sqlCmd = "delete from " + OptTableName
                    + " where ITEM_CATALOG_GROUP_ID = " + materielGroup.Id;

                // Runs through TDBOperate.ExecData rather than ExecSingleSQL, so true is returned
                // whenever no exception is raised, even if no row matched.
                TDBOperate.ExecData(sqlCmd);

                return true;

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
        #endregion


        /// <summary>
        /// 设置物料组的最后装载时间
        /// </summary>
        /// <param name="groupId">物料组ID</param>
        /// <param name="loadedTime">装载时间</param>
        public bool UpdateLoadedTimeForLocalGroup(Int64 groupId
            , DateTime loadedTime)
        {
            // Only the local table has LAST_LOADED_DATE, so any other operation type returns false
            // without touching the database.
            if (OptType != EDataOptType.eOptLocalData)
            {
                return false;

            }

            string sqlCmd = "update " + OptTableName
                + " set LAST_LOADED_DATE = "
                + TCommFunction.DateTimeToSQLStr(loadedTime)
                + " where ITEM_CATALOG_GROUP_ID = " + groupId;

            return ExecSingleSQL(sqlCmd);

        }

        /// <summary>
        /// 根据物料组Id获取最后装载时间
        /// </summary>
        public DateTime GetLastLoadedTimeByGroupId(Int64 groupId)
        {
            // Reads the local table by name whatever OptType is set to.
            string sqlCmd = "select LAST_LOADED_DATE from "
                + "cux_cad_item_catalog_groups_T where ITEM_CATALOG_GROUP_ID = "
                + groupId;

            IDataReader idata = null;
            // DateTime.MinValue is returned when no row matches or the column is null; it is the
            // same "never loaded" sentinel GetInsertSQL checks.
            DateTime lastLoadedDateTime = DateTime.MinValue;
            try
            {
                idata = GetDataReader(sqlCmd);
                if (idata != null && idata.Read())
                {
                    int fieldIndex = idata.GetOrdinal("LAST_LOADED_DATE");
                    if (!idata.IsDBNull(fieldIndex))
                    {
                        lastLoadedDateTime = idata.GetDateTime(fieldIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                if (idata != null)
                {
                    idata.Close();
                }
            }

            return lastLoadedDateTime;
        }
        /// <summary>
        /// 从DataReader中获取物料组
        /// </summary>
        /// <param name="dbReader"></param>
        private CMaterielGroup GetMaterielGroupFromDataReader(IDataReader dbReader)
        {
            // Null columns are skipped, so the new object's own defaults remain for those fields.
            CMaterielGroup materielGroup = new CMaterielGroup();

            //读取物料组Id列
            int fieldIndex = dbReader.GetOrdinal("ITEM_CATALOG_GROUP_ID");
            if (!dbReader.IsDBNull(fieldIndex))
            {
                materielGroup.Id = dbReader.GetInt64(fieldIndex);
            }
            //物料组类别
            fieldIndex = dbReader.GetOrdinal("CATALOG_CATEGORY");
            if (!dbReader.IsDBNull(fieldIndex))
            {
                materielGroup.Name = dbReader.GetString(fieldIndex);
            }
            //父组ID
            fieldIndex = dbReader.GetOrdinal("PARENT_CATALOG_GROUP_ID");
            if (!dbReader.IsDBNull(fieldIndex))
            {
                materielGroup.ParentId = dbReader.GetInt64(fieldIndex);
            }
            //有效时间
            fieldIndex = dbReader.GetOrdinal("START_DATE_ACTIVE");
            if (!dbReader.IsDBNull(fieldIndex))
            {
                materielGroup.ActiveTime = dbReader.GetDateTime(fieldIndex);
            }
            
            //最后更新时间
            fieldIndex = dbReader.GetOrdinal("LAST_UPDATE_DATE");
            if (!dbReader.IsDBNull(fieldIndex))
            {
                materielGroup.LastUpdatedTime = dbReader.GetDateTime(fieldIndex);
            }
                       
            //最终有效时间
            fieldIndex = dbReader.GetOrdinal("END_DATE_ACTIVE");
            if (!dbReader.IsDBNull(fieldIndex))
            {
                materielGroup.EndTime = dbReader.GetDateTime(fieldIndex);
            }

            //启用标志
            fieldIndex = dbReader.GetOrdinal("ENABLED_FLAG");
            if (!dbReader.IsDBNull(fieldIndex))
            {
                // Only exactly "Y" enables; any other non-null value, such as "y" or "N",
                // disables, and a null column leaves the default unchanged.
                string enabledFlag = dbReader.GetString(fieldIndex);
                if (enabledFlag == "Y")
                {
                    materielGroup.EnabledFlag = true;
                }
                else
                {
                    materielGroup.EnabledFlag = false;
                }
            }

            //获取最后装载时间
            if (OptType == EDataOptType.eOptLocalData)
            {
                // Read only for the local table, which has this column; GetOrdinal would throw for
                // a result set that lacks it.
                fieldIndex = dbReader.GetOrdinal("LAST_LOADED_DATE");
                if (!dbReader.IsDBNull(fieldIndex))
                {
                    materielGroup.LastLoadedTime = dbReader.GetDateTime(fieldIndex);
                }
            }

            return materielGroup;
        }


        /// <summary>
        /// Reads the OptType property rather than the optType parameter; any type other than
        /// eOptLocalData uses the view.
        /// </summary>
        protected override void SetOptTableNameByOptType(EDataOptType optType)
        {
            if (OptType == EDataOptType.eOptLocalData)
            {
                OptTableName = "cux_cad_item_catalog_groups_T";
            }
            else
            {
                OptTableName = "cux_cad_item_catalog_groups_v";
            }
        }
    }
}
