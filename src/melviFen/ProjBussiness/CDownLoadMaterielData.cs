/*
 * Downloads material classification data from the ERP database into local tables, one group at a
 * time, and reports progress through the inherited LoadedProcess. DownLoadDataFromErpServer drives
 * the run. It first calls the inherited GetChildrenOjbsForLoadedObjs, which the three overrides at
 * the end serve, and reads the ERP clock once. For each group in LoadedGroupList it then refreshes
 * the group record, its attribute groups and attributes, and its items and item attribute values.
 * It finishes each group by recording the ERP time as that group's load time. Each refresh is
 * incremental: only ERP rows updated at or after the group's previous load time are deleted
 * locally and reinserted through the database link.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using zallaNo.Common;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// Erp物料数据下载
    /// </summary>
    public class CDownLoadMaterielData : CDownLoadData<CMaterielGroup>
    {
        /// <summary>
        /// The ERP-side manager supplies child groups to GetChildrenForParentObj. The local manager
        /// checks, downloads and timestamps groups in the local database. The constructor builds
        /// the two with different EDataOptType values.
        /// </summary>
        private CMaterielGroupManager m_erpMaterielGroupManager;
        private CMaterielGroupManager m_localMaterielGroupManager;

        /// <summary>
        /// Both managers are settable, so a caller can replace either one after construction, and
        /// the download uses whatever instance is set when it runs.
        /// </summary>
        public CMaterielGroupManager ErpMaterielGroupManager
        {
            get { return m_erpMaterielGroupManager; }
            set { m_erpMaterielGroupManager = value; }
        }

        public CMaterielGroupManager LocalMaterielGroupManager
        {
            get { return m_localMaterielGroupManager; }
            set { m_localMaterielGroupManager = value; }
        }
        public CDownLoadMaterielData()
        {
            m_erpMaterielGroupManager = new CMaterielGroupManager(EDataOptType.eOptErpServerData);
            m_localMaterielGroupManager = new CMaterielGroupManager(EDataOptType.eOptLocalData);
        }

        /// <summary>
        /// Stores the state on LoadedProcess and sets a matching task description. Any state
        /// outside the four listed keeps the previous description.
        /// </summary>
        private void SetProcessState(EProcessState eProcessState)
        {
            this.LoadedProcess.ProcessState = eProcessState;
            switch (eProcessState)
            {
                case EProcessState.ePreparing:
                    this.LoadedProcess.TaskDescription = @"正在计算需要下载的物料分类信息，请稍后...";
                    break;
                case EProcessState.eStart:
                    this.LoadedProcess.TaskDescription = @"开始从Erp服务端下载数据，请稍后...";
                    break;
                case EProcessState.eProcessing:
                    // The percentage is read when the state is set, so each loop iteration shows
                    // progress from the groups finished before the current one.
                    this.LoadedProcess.TaskDescription = @"正在从Erp服务端下载数据，已完成 " + LoadedProcess.TaskFinishedPercent + "% ,请稍后...";
                    break;
                case EProcessState.eFinished:
                    this.LoadedProcess.TaskDescription = @"物料数据下载已完成!";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 从Erp服务器下载数据
        /// </summary>
        public override void DownLoadDataFromErpServer()
        {
            // A null list throws. An empty list runs through with zero total tasks and goes
            // straight to the finished state.
            if (this.LoadedGroupList == null)
            {
                throw new System.Exception(@"物料类别下载列表为空!");
            }

            LoadedProcess.ResetProcessToInit();
            LoadedProcess.TaskTitle = @"物料资料下载";
            SetProcessState(EProcessState.ePreparing);

            //避免界面不响应
            Thread.Sleep(10);

            // Runs before TotalTasks is taken, so the count is that of LoadedGroupList after this
            // call.
            this.GetChildrenOjbsForLoadedObjs();

            // Taken from the ERP server once, before any group is processed, and later written as
            // every group's load time. Rows changed in the ERP during the run have an update date
            // at or after this time, so the >= filter of the next run fetches them again instead
            // of missing them.
            DateTime dtCurrentTime = DataLoadedInfo.GetErpSysTime();
            LoadedProcess.TotalTasks = this.LoadedGroupList.Count;
            SetProcessState(EProcessState.eStart);

            //避免界面不响应
            Thread.Sleep(10);

            foreach (CMaterielGroup item in this.LoadedGroupList)
            {
                SetProcessState(EProcessState.eProcessing);

                // Read before step 4 below overwrites it with the current ERP time.
                DateTime dtLastedLoadTime = GetLastedLoadedTime(item);

                //1.更新分类信息
                m_localMaterielGroupManager.DownLoadMaterielGroup(item.Id);

                //2.更新分类属性信息
                this.DownLoadMeterielAttrInfoData(item.Id, dtLastedLoadTime);

                //3.更新物料信息
                this.DownLoadMeterielData(item.Id,dtLastedLoadTime);

                //4.更新上次的以上时间
                m_localMaterielGroupManager.UpdateLoadedTimeForLocalGroup(item.Id, dtCurrentTime);

                // Counted only after the group's four steps complete. An exception from any step
                // skips step 4 for that group and ends the run with the state left at processing.
                LoadedProcess.AddFinishedTasks(1);
            }

            SetProcessState(EProcessState.eFinished);
        }

        /// <summary>
        /// A group missing locally gets DateTime.MinValue, so the &gt;= filters in the download SQL
        /// match every ERP row of that group and it is loaded in full. A known group gets its
        /// stored time; with 10:00 stored, rows updated at 09:59 are skipped and those at 10:00 or
        /// later are replaced.
        /// </summary>
        private DateTime GetLastedLoadedTime(CMaterielGroup materielGroup)
        {
            DateTime dtLastedLoadedTime;

            if (!m_localMaterielGroupManager.MaterielGroupIsExisted(materielGroup.Id))
            {
                dtLastedLoadedTime = DateTime.MinValue;
            }
            else
            {
                dtLastedLoadedTime = m_localMaterielGroupManager.GetLastLoadedTimeByGroupId(materielGroup.Id);
            }

            return dtLastedLoadedTime;
        }

        /// <summary>
        /// Builds four statements joined by semicolons and runs them in one ExecDataTran call. It
        /// deletes the local item attribute values and local items whose IDs appear among the
        /// group's changed ERP items, then inserts those items and their attribute values from the
        /// ERP views. Deleting first keeps a reinsert from duplicating rows that were loaded
        /// before.
        /// </summary>
        private void DownLoadMeterielData(long materielGroupId, DateTime lastLoadedTime)
        {
            StringBuilder sbSQLText = new StringBuilder(1000);

            // Attribute values are removed by item ID, so every value of a changed item is
            // replaced, not just the values that changed themselves.
            sbSQLText.Append(@"delete from CUX_CAD_ITEM_ATTR_VALUES_T");
            sbSQLText.Append(" where INVENTORY_ITEM_ID in (");
            sbSQLText.Append(" select distinct t.INVENTORY_ITEM_ID");
            sbSQLText.Append(" from cux_cad_items_v" + DataLoadedInfo.DbLink + @" t ");
            sbSQLText.Append(@"where t.");
            sbSQLText.Append(@"ITEM_CATALOG_GROUP_ID = " + materielGroupId);
            sbSQLText.Append(@" and t.");
            sbSQLText.Append(@"LAST_UPDATE_DATE >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(")");
            sbSQLText.Append(";");


            sbSQLText.Append(@"delete from cux_cad_items_t");
            sbSQLText.Append(" where INVENTORY_ITEM_ID in (");
            sbSQLText.Append(" select distinct t.INVENTORY_ITEM_ID");
            sbSQLText.Append(" from cux_cad_items_v" + DataLoadedInfo.DbLink + @" t ");
            sbSQLText.Append(@"where t.");
            sbSQLText.Append(@"ITEM_CATALOG_GROUP_ID = " + materielGroupId);
            sbSQLText.Append(@" and t.");
            sbSQLText.Append(@"LAST_UPDATE_DATE >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(")");
            sbSQLText.Append(";");

            //插入数据
            sbSQLText.Append(@"insert into cux_cad_items_t");
            sbSQLText.Append(@" (INVENTORY_ITEM_ID,ITEM_NUMBER,DESCRIPTION,PRIMARY_UNIT_OF_MEASURE,ITEM_TYPE,ITEM_CATALOG_GROUP_ID,ITEM_CATEGORY,START_DATE_ACTIVE,LAST_UPDATE_DATE,END_DATE_ACTIVE,PRIMARY_UOM_CODE,CATEGORY_ID,CATALOG_CATEGORY,GUID,ITEM_VERSION) ");
            sbSQLText.Append(@" select distinct ");
            sbSQLText.Append(@"t.INVENTORY_ITEM_ID,t.ITEM_NUMBER,t.DESCRIPTION,t.PRIMARY_UNIT_OF_MEASURE,t.ITEM_TYPE,t.ITEM_CATALOG_GROUP_ID,t.ITEM_CATEGORY,t.START_DATE_ACTIVE,t.LAST_UPDATE_DATE,t.END_DATE_ACTIVE,t.PRIMARY_UOM_CODE,t.CATEGORY_ID,t.CATALOG_CATEGORY,t.GUID,t.ITEM_VERSION");
            sbSQLText.Append(@" from cux_cad_items_v" + DataLoadedInfo.DbLink + @" t ");
            sbSQLText.Append(@"where t.");
            sbSQLText.Append(@"ITEM_CATALOG_GROUP_ID = " + materielGroupId);
            sbSQLText.Append(@" and t.");
            sbSQLText.Append(@"LAST_UPDATE_DATE >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(";");

            // Values are selected by their item's update date in cux_cad_items_v, not by their own
            // date, which matches the set deleted above. This last statement has no trailing
            // semicolon.
            sbSQLText.Append(@"insert into CUX_CAD_ITEM_ATTR_VALUES_T");
            sbSQLText.Append(@" (ROW_ID,INVENTORY_ITEM_ID,ITEM_CATALOG_GROUP_ID,ATTRIBUTE_NAME,ATTRIBUTE_GROUP_ID,USER_ATTRIBUTE_NAME,USER_GROUP_NAME,LAST_UPDATE_DATE,USER_ATTRIBUTE_VALUE,GUID,USER_ATTRIBUTE_ID)");
            sbSQLText.Append(@" select distinct ");
            sbSQLText.Append(@"t.ROW_ID,t.INVENTORY_ITEM_ID,t.ITEM_CATALOG_GROUP_ID,t.ATTRIBUTE_NAME,t.ATTRIBUTE_GROUP_ID,t.USER_ATTRIBUTE_NAME,t.USER_GROUP_NAME,t.LAST_UPDATE_DATE,t.USER_ATTRIBUTE_VALUE,t.GUID,t.USER_ATTRIBUTE_ID");
            sbSQLText.Append(@" from CUX_CAD_ITEM_ATTR_VALUES_V" + DataLoadedInfo.DbLink + @" t ");
            sbSQLText.Append(@" where t.");
            sbSQLText.Append("INVENTORY_ITEM_ID in (");
            sbSQLText.Append(" select m.INVENTORY_ITEM_ID");
            sbSQLText.Append(" from cux_cad_items_v" + DataLoadedInfo.DbLink + @" m ");
            sbSQLText.Append(@"where m.");
            sbSQLText.Append(@"ITEM_CATALOG_GROUP_ID = " + materielGroupId);
            sbSQLText.Append(@" and m.");
            sbSQLText.Append(@"LAST_UPDATE_DATE >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(")");

            TDBOperate.ExecDataTran(sbSQLText.ToString());
        }

        /// <summary>
        /// Follows the same pattern for attribute metadata. It deletes the local attributes under
        /// this classification's changed attribute groups and the local attribute-group rows by
        /// association ID, then inserts both again from the ERP views. The classification is
        /// matched through the column MaterielAttrGroupTableInfo gives as ColMaterielGroupId.
        /// </summary>
        private void DownLoadMeterielAttrInfoData(long materielGroupId, DateTime lastLoadedTime)
        {
            StringBuilder sbSQLText = new StringBuilder(1000);

            // Attributes are removed by attribute group ID taken from the ERP groups view, so all
            // attributes of a changed attribute group are reloaded together.
            sbSQLText.Append(@"delete from CUX_CAD_ITEM_ATTRIBUTES_T");
            sbSQLText.Append(" where ATTRIBUTE_GROUP_ID_GUI in (");
            sbSQLText.Append(" select distinct t." + MaterielAttrGroupTableInfo.ColAttrGroupId);
            sbSQLText.Append(" from " + MaterielAttrGroupTableInfo.Erp_TableName + DataLoadedInfo.DbLink + @" t ");
            sbSQLText.Append(@"where t.");
            sbSQLText.Append(MaterielAttrGroupTableInfo.ColMaterielGroupId + @" = " + materielGroupId);
            sbSQLText.Append(@" and t.");
            sbSQLText.Append(MaterielAttrGroupTableInfo.ColLastUpdatedTime + " >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(")");
            sbSQLText.Append(";");

            sbSQLText.Append(@"delete from CUX_CAD_CATALOG_ATTR_GROUPS_T");
            sbSQLText.Append(" where " + MaterielAttrGroupTableInfo.ColAssociationId + " in (");
            sbSQLText.Append(" select distinct t." + MaterielAttrGroupTableInfo.ColAssociationId);
            sbSQLText.Append(" from " + MaterielAttrGroupTableInfo.Erp_TableName + DataLoadedInfo.DbLink + @" t ");
            sbSQLText.Append(@"where t.");
            sbSQLText.Append(MaterielAttrGroupTableInfo.ColMaterielGroupId + @" = " + materielGroupId);
            sbSQLText.Append(@" and t.");
            sbSQLText.Append(MaterielAttrGroupTableInfo.ColLastUpdatedTime + " >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(")");
            sbSQLText.Append(";");

            //插入数据
            sbSQLText.Append(@"insert into CUX_CAD_CATALOG_ATTR_GROUPS_T");
            sbSQLText.Append(@" (ASSOCIATION_ID,CLASSIFICATION_CODE,ATTR_GROUP_ID,ATTR_GROUP_DISP_NAME,LAST_UPDATE_DATE,ENABLED_CODE,ATTR_GROUP_TYPE,ATTR_GROUP_NAME,CLASSIFICATION_MEANING) ");
            sbSQLText.Append(@" select distinct ");
            sbSQLText.Append(@"t.ASSOCIATION_ID,t.CLASSIFICATION_CODE,t.ATTR_GROUP_ID,t.ATTR_GROUP_DISP_NAME,t.LAST_UPDATE_DATE,t.ENABLED_CODE,t.ATTR_GROUP_TYPE,t.ATTR_GROUP_NAME,t.CLASSIFICATION_MEANING");
            sbSQLText.Append(@" from " + MaterielAttrGroupTableInfo.Erp_TableName + DataLoadedInfo.DbLink + @" t ");
            sbSQLText.Append(@"where t.");
            sbSQLText.Append(MaterielAttrGroupTableInfo.ColMaterielGroupId + @" = " + materielGroupId);
            sbSQLText.Append(@" and t.");
            sbSQLText.Append(MaterielAttrGroupTableInfo.ColLastUpdatedTime + " >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(";");

            // Attributes are selected by whether their attribute group is in the changed set, not
            // by each attribute's own update date.
            sbSQLText.Append(@"insert into CUX_CAD_ITEM_ATTRIBUTES_T");
            sbSQLText.Append(@" (ATTRIBUTE_GROUP_ID_GUI,USER_ATTRIBUTE_ID,SEQUENCE_GUI,ATTRIBUTE_NAME,USER_ATTRIBUTE_NAME_GUI,DATA_TYPE,LAST_UPDATE_DATE)");
            sbSQLText.Append(@" select distinct ");
            sbSQLText.Append(@"t.ATTRIBUTE_GROUP_ID_GUI,t.USER_ATTRIBUTE_ID,t.SEQUENCE_GUI,t.ATTRIBUTE_NAME,t.USER_ATTRIBUTE_NAME_GUI,t.DATA_TYPE,t.LAST_UPDATE_DATE");
            sbSQLText.Append(@" from CUX_CAD_ITEM_ATTRIBUTES_V" + DataLoadedInfo.DbLink + @" t ");
            sbSQLText.Append(@" where t.");
            sbSQLText.Append("ATTRIBUTE_GROUP_ID_GUI in (");
            sbSQLText.Append(" select distinct m."+ MaterielAttrGroupTableInfo.ColAttrGroupId);
            sbSQLText.Append(" from " + MaterielAttrGroupTableInfo.Erp_TableName + DataLoadedInfo.DbLink + @" m ");
            sbSQLText.Append(@"where m.");
            sbSQLText.Append(MaterielAttrGroupTableInfo.ColMaterielGroupId + @" = " + materielGroupId);
            sbSQLText.Append(@" and m.");
            sbSQLText.Append(MaterielAttrGroupTableInfo.ColLastUpdatedTime + " >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            sbSQLText.Append(")");

            TDBOperate.ExecDataTran(sbSQLText.ToString());
        }


        /// <summary>
        /// An empty list counts as loaded; only null means the children have not been fetched.
        /// </summary>
        protected override bool ChildrenIsLoaded(CMaterielGroup obj)
        {
            if (obj.Children != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据父成员获取子成员集合
        /// </summary>
        protected override List<CMaterielGroup> GetChildrenForParentObj(CMaterielGroup obj)
        {
            // Queries the ERP-side manager, so children come from the server rather than the local
            // tables.
            return ErpMaterielGroupManager.GetChildMeterielGroupForParent(obj.Id);
        }

        /// <summary>
        /// 置父成员的子成员列表
        /// </summary>
        protected override void SetChildrenForParentObj(CMaterielGroup parentObj, List<CMaterielGroup> childrenList)
        {
            parentObj.Children = childrenList;
        }

    }

}
