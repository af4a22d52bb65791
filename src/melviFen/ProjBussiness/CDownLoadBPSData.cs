/*
 * Runs the download of a list of projects and reports progress through LoadedProcess as it goes.
 * For each project it reads a cutoff time from the local side, using DateTime.MinValue for a
 * project not yet stored locally. That cutoff drives both the deliverable copy and the PBS copy,
 * and the project is then stamped with a time read once before the loop began. The PBS copy makes
 * two passes over one list of changed keys: every local subtree is deleted in batches first, then
 * every subtree is reloaded in batches. The managers and the PBS helper are built once in the
 * constructor and reused for every project.
 */
using System;
using System.Collections.Generic;
using System.Text;
using zallaNo.Common;
using brareDor;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// Copies the selected projects, their deliverables and PBS structures from the ERP database into the local
    /// database, one project per progress step. A project has no child projects, so the child hooks
    /// of the base class do nothing.
    /// </summary>
    public class CDownLoadBPSData : CDownLoadData<CProject>
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public CDownLoadBPSData() 
        {
            // The two project managers are created with different EDataOptType values; the
            // properties below can replace any of these helpers after construction.
            m_erpProjectManager = new CProjectManager(EDataOptType.eOptErpServerData);
            m_localProjectManager = new CProjectManager(EDataOptType.eOptLocalData);
            m_localBPSStructureManager = new CBPSStructureManager(EDataOptType.eOptLocalData);

            // This helper supplies the first PBS copy statement and the list of PBS keys changed
            // since the cutoff.
            m_downLoadProjectBPS = new CDownLoadProjectBPS();
        }
        #endregion

        #region 成员变量
        private CProjectManager m_localProjectManager;
        private CProjectManager m_erpProjectManager;
        private CBPSStructureManager m_localBPSStructureManager;

        private CDownLoadProjectBPS m_downLoadProjectBPS;
        #endregion

        #region
        public CProjectManager LocalProjectManager
        {
            set { m_localProjectManager = value; }
            get { return m_localProjectManager; }
        }

        public CProjectManager ErpProjectManager
        {
            set { m_erpProjectManager = value; }
            get { return m_erpProjectManager; }
        }

        public CBPSStructureManager LocalBPSStructureManager
        {
            set { m_localBPSStructureManager = value; }
            get { return m_localBPSStructureManager; }
        }

        public CDownLoadProjectBPS DownLoadProjectBPS
        {
            set { m_downLoadProjectBPS = value; }
            get { return m_downLoadProjectBPS; }
        }

        #endregion

        #region 类的方法
        /// <summary>
        /// 由于项目没有子项目，所以直接返回true
        /// </summary>
        protected override bool ChildrenIsLoaded(CProject obj)
        {
            return true;
        }


        protected override List<CProject> GetChildrenForParentObj(CProject obj)
        {
            return null;
        }

 
        protected override void SetChildrenForParentObj(CProject parentObj, List<CProject> childrenList)
        {
        }

        /// <summary>
        /// Throws when no project list was set. Each project is copied, then its deliverables, then
        /// its PBS structures, then its load time is stamped, in that order, so the time moves
        /// forward only after all three copies ran.
        /// </summary>
        public override void DownLoadDataFromErpServer()
        {
            // Only a null list is an error; an empty list runs through with TotalTasks set to 0,
            // no loop passes, and a percent of 100.
            if (LoadedGroupList == null)
            {
                throw new Exception("下载列表为空!");
            }

            // Resetting sets TotalTasks back to int.MaxValue, which keeps TaskFinishedPercent at 0
            // until the real count is assigned below.
            LoadedProcess.ResetProcessToInit();
            LoadedProcess.TaskTitle = "项目资料下载";
            SetProcessState(EProcessState.ePreparing);
            System.Threading.Thread.Sleep(10);

            //记录相应数据的更新时间
            DateTime nowTime = DataLoadedInfo.GetErpSysTime();

            //设置下载
            LoadedProcess.TotalTasks = LoadedGroupList.Count;
            SetProcessState(EProcessState.eStart);
            System.Threading.Thread.Sleep(10);


            DateTime lastLoadedTime;
            // The stamp time was read before any project is copied, so an ERP row updated while
            // this loop runs has an update date at or after the stamp and is picked up again on
            // the next run.
            foreach (CProject proj in LoadedGroupList)
            {
                // Set before the project is copied, so the percent in the description counts only
                // earlier projects; with 2 of 4 done it shows 50.
                SetProcessState(EProcessState.eProcessing);

                // Read before the project itself is copied, so the existence check sees the local
                // state from before this run.
                lastLoadedTime = GetLastedLoadedTime(proj);


                //项目下载成功，则加载对应的交付物
                m_localProjectManager.DownLoadProject(proj.Id);

                //下载相应的交付物
                DownLoadDeliverables(proj.Id, lastLoadedTime);
                // Uses the same cutoff as the deliverables, so both copies cover the same window
                // of changes.
                DownLoadBPSData(proj.Id, lastLoadedTime);

                //更新本地项目的下载时间
                m_localProjectManager.UpdateLoadedTimeForLocalProject(proj.Id, nowTime);

                // Counted only after the stamp; nothing here catches exceptions, so a failing step
                // leaves this method with the count and state where they were.
                LoadedProcess.AddFinishedTasks(1);
            }

            SetProcessState(EProcessState.eFinished);
        }

        /// <summary>
        /// For a project missing locally the cutoff is DateTime.MinValue, which compares earlier
        /// than any stored update date, so every row of that project is copied.
        /// </summary>
        private DateTime GetLastedLoadedTime(CProject project)
        {
            DateTime lastLoadedTime;
            if (!m_localProjectManager.ProjectIsExisted(project.Id))
            {
                //当本地数据库中还不存在项目时，需要下载所有的数据信息
                lastLoadedTime = DateTime.MinValue;
            }
            else
            {
                lastLoadedTime = m_localProjectManager.GetLastLoadedTimeByProjectId(project.Id);
            }
            return lastLoadedTime;
        }

        /// <summary>
        /// Builds one two-statement batch: first it deletes each local deliverable whose
        /// PROJ_ELEMENT_ID has any ERP row for this project updated at or after the cutoff, then it
        /// inserts every ERP row of those same elements, not only the changed rows. The delete runs
        /// first, so reinserted rows do not sit beside their old copies.
        /// </summary>
        private void DownLoadDeliverables(long projectId, DateTime lastLoadedTime)
        {
            StringBuilder sbSql = new StringBuilder(1000);
            //更改交付物 

            //1、先删除已经发生改变的交付物
            sbSql.Append("delete from CUX_CAD_DELIVERABLES_T");
            sbSql.Append(" where PROJ_ELEMENT_ID in (");
            sbSql.Append(" select distinct t.PROJ_ELEMENT_ID");
            sbSql.Append(" from CUX_CAD_DELIVERABLES_V@ERPLINK t ");
            sbSql.Append("where t.");
            sbSql.Append("PROJECT_ID = " + projectId);
            sbSql.Append(" and t.");
            sbSql.Append("LAST_UPDATE_DATE >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime));
            // The semicolon separates the delete from the insert inside the single string passed
            // to ExecDataTran.
            sbSql.Append(");");

            //2、再插入新交付物
            sbSql.Append("insert into CUX_CAD_DELIVERABLES_T");
            sbSql.Append("(PROJECT_NUMBER,TASK_TYPE,PROJ_ELEMENT_ID,DLV_NUMBER,DLV_NAME,LAST_UPDATE_DATE,PROJECT_NAME,PROJECT_ID,DLVR_TYPE_ID,ELEMENT_NUMBER,SPECIALITY_CODE,SPECIALITY_NAME,DEPT_NUMBER,DEPT_NAME,ORGANIZATION_ID,PBS_NUMBER,PBS_NAME,DOC_TYPE_CODE,DOC_TYPE)");
            sbSql.Append(" select distinct ");
            sbSql.Append("t.PROJECT_NUMBER,t.TASK_TYPE,t.PROJ_ELEMENT_ID,t.DLV_NUMBER,t.DLV_NAME,t.LAST_UPDATE_DATE,t.PROJECT_NAME,t.PROJECT_ID,t.DLVR_TYPE_ID,t.ELEMENT_NUMBER,t.SPECIALITY_CODE,t.SPECIALITY_NAME,t.DEPT_NUMBER,t.DEPT_NAME,t.ORGANIZATION_ID,t.PBS_NUMBER,t.PBS_NAME,t.DOC_TYPE_CODE,t.DOC_TYPE");
            sbSql.Append(" from CUX_CAD_DELIVERABLES_V@ERPLINK t ");
            sbSql.Append(" where ");
            sbSql.Append("t.PROJECT_ID = " + projectId);
            sbSql.Append(" and t.PROJ_ELEMENT_ID in (select t.PROJ_ELEMENT_ID from CUX_CAD_DELIVERABLES_V@ERPLINK t where t.PROJECT_ID = " + projectId + " and ");
            sbSql.Append("t.LAST_UPDATE_DATE >= " + TCommFunction.DateTimeToSQLStr(lastLoadedTime) + ")");

            TDBOperate.ExecDataTran(sbSql.ToString());
        }

        /// <summary>
        /// Runs the SQL from GetDownLoadSQL, then asks for the keys of PBS entries changed since
        /// the cutoff. A null key list skips both passes below, and an empty list runs no batch
        /// because the counter stays 0.
        /// </summary>
        private void DownLoadBPSData(long projectId, DateTime lastLoadedTime)
        {
            StringBuilder strbInsertSql = new StringBuilder(1000);
            StringBuilder sbSqlDelete = new StringBuilder(1000);
            StringBuilder sbSqlInsert = new StringBuilder(1000);

            //接着根据具体的条目进行下载
            strbInsertSql.Append(DownLoadProjectBPS.GetDownLoadSQL(projectId, lastLoadedTime));
            TDBOperate.ExecDataTran(strbInsertSql.ToString());
            //对于已经下载下来的数据,记录最近所有已经发生改变了的PBS的Guid
            List<PBSPK> pbsPKList = DownLoadProjectBPS.GetRecentlyUpdatedPBSGUID(projectId, lastLoadedTime);

            if (pbsPKList != null)
            {
                #region 删除本地原来存储的内容，防止出现重名的情况
                //处理其中的多级结构
                int i = 0;
                string strTemp = string.Empty;
                foreach (PBSPK pk in pbsPKList)
                {
                    //1、需要根据GUID、Pbs名称、类型名称三个内容来处理本地现有的对象数据
                    strTemp = LocalBPSStructureManager.GetDeleteSubTreeSQL(pk.ItemGuid, pk.StructTypeName, pk.StructName);

                    // Keys for which the manager returns no SQL are skipped and do not count
                    // toward the batch size.
                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        sbSqlDelete.Append(strTemp);
                        sbSqlDelete.Append(";");
                        i++;
                    }

                    //以200条数据一次提交
                    if (i >= G_MaxCountOnceATran)
                    {
                        #region
                        // Drops the trailing semicolon so the batch does not end with an empty
                        // statement.
                        sbSqlDelete.Remove(sbSqlDelete.Length - 1, 1);
                        TDBOperate.ExecDataTran(sbSqlDelete.ToString());
                        // The builder is reused, so it must be emptied here; otherwise the next
                        // batch would run the statements already executed again.
                        sbSqlDelete.Remove(0, sbSqlDelete.Length);
                        i = 0;
                        #endregion
                    }
                }
                //如果i不为0，则将后面多余的数据也处理掉
                if (i > 0)
                {
                    // Flushes the remainder: with a batch size of N and 2N+3 non-empty statements,
                    // the loop runs two full batches and this runs the last 3.
                    sbSqlDelete.Remove(sbSqlDelete.Length - 1, 1);
                    TDBOperate.ExecDataTran(sbSqlDelete.ToString());
                }
                #endregion

                #region 重新处理结构数据
                #region 1、如果每次更改数据，只记录发生更改的PBS号就可以了。那么这样的话，对于PBS下的多级结构，如何处
                //理呢？
                //如果之前没有，而且数据也很少的话，这样的处理是可行的。
                //但是如果之前有，则就有些麻烦了。
                //处理方式如下：
                //1.根据GUID、Pbs名称、类型名称先删除对应的所有子数据，
                //2.然后基于以前相同删除的PBS号查询出对应的所有结构数据(在Erp端)
                #endregion
                i = 0;
                //处理其中的多级结构
                foreach (PBSPK pk in pbsPKList)
                {
                    //1、需要根据GUID、Pbs名称、类型名称三个内容来处理本地现有的对象数据
                    strTemp = LocalBPSStructureManager.GetDownLoadBPSSubTreeSQL(pk.ItemGuid, pk.StructTypeName, pk.StructName);

                    // The reload pass mirrors the delete pass and starts only after the last
                    // delete batch, so no delete ever runs after a reload.
                    if (!string.IsNullOrEmpty(strTemp))
                    {
                        sbSqlInsert.Append(strTemp);
                        sbSqlInsert.Append(";");
                        i++;
                    }

                    //以200条数据一次提交
                    if (i >= G_MaxCountOnceATran)
                    {
                        #region
                        sbSqlInsert.Remove(sbSqlInsert.Length - 1, 1);
                        TDBOperate.ExecDataTran(sbSqlInsert.ToString());
                        sbSqlInsert.Remove(0, sbSqlInsert.Length);
                        i = 0;
                        #endregion
                    }
                }
                //如果i不为0，则将后面多余的数据也处理掉
                if (i > 0)
                {
                    // Same remainder flush as in the delete pass, for the reload statements.
                    sbSqlInsert.Remove(sbSqlInsert.Length - 1, 1);
                    TDBOperate.ExecDataTran(sbSqlInsert.ToString());
                }
                #endregion
            }  
        }

        /// <summary>
        /// Sets the state and picks a matching description. eOccurException and any state not
        /// listed change only the state and keep the previous description. The processing text
        /// embeds the percent at call time, so 1 of 3 done shows 33, since 33.33 is truncated.
        /// </summary>
        private void SetProcessState(EProcessState eProcessState)
        {
            LoadedProcess.ProcessState = eProcessState;

            switch (eProcessState)
            {
                case EProcessState.ePreparing:
                    LoadedProcess.TaskDescription = "正在计算需要下载的项目信息，请稍后...";
                    break;
                case EProcessState.eStart:
                    LoadedProcess.TaskDescription = "开始从Erp服务端下载数据，请稍后...";
                    break;
                case EProcessState.eProcessing:
                    LoadedProcess.TaskDescription = "正在从Erp服务端下载数据，已完成 " + LoadedProcess.TaskFinishedPercent + "% ,请稍后...";
                    break;
                case EProcessState.eFinished:
                    LoadedProcess.TaskDescription = "项目资料数据下载已完成!";
                    break;
                case EProcessState.eOccurException:
                    //不进行处理
                    break;
            }
        }
        #endregion
    }
}
