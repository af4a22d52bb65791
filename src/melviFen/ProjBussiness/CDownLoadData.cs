/*
 * Runs a subclass's download of tree-shaped data on a background thread.
 * CreateProcessForLoadingDataFromErp starts DownLoadDataProcess, which calls the abstract
 * DownLoadDataFromErpServer and sets StopDownLoad back to true when it ends. StopDownLoad
 * therefore also acts as an idle flag: true means no download is running and a new one may start.
 * Subclasses fill LoadedGroupList and can call GetChildrenOjbsForLoadedObjs to pull in all
 * descendants through the three child hooks. A failure is recorded on LoadedProcess and logged,
 * not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Threading;
using zallaNo.Common;

namespace melviFen.ProjBussiness
{   
    /// <summary>
    /// 下载数据操作类
    /// </summary>
    public abstract class CDownLoadData<T> 
    {        
        /// <summary>
        /// 一次从ERP服务器获取的最大记录数
        /// </summary>
        protected const int G_MaxCountOnceATran = 200;        

        /// <summary>
        /// Starts true so that the first call to CreateProcessForLoadingDataFromErp is allowed to
        /// start a thread.
        /// </summary>
        private bool m_fStopDownload = true;

        /// <summary>
        /// Not created here: it must be assigned before GetChildrenOjbsForLoadedObjs runs, because
        /// that method both enumerates it and appends to it.
        /// </summary>
        private List<T> m_loadedGroupList;

        private CRunProcess m_loadedProcess;
        #region 抽象方法

        /// <summary>
        /// 某个对象的子对象是否已经装载
        /// </summary>
        protected abstract bool ChildrenIsLoaded(T obj);

        /// <summary>
        /// 获取某对象的子节点对象
        /// </summary>
        protected abstract List<T> GetChildrenForParentObj(T obj);

        /// <summary>
        /// 设置父对象的子节点
        /// </summary>
        protected abstract void SetChildrenForParentObj(T parentObj, List<T> childrenList);

        /// <summary>
        /// 从数据库服务器下载数据，具体某类对象继承实现
        /// </summary>
        public abstract void DownLoadDataFromErpServer();

        #endregion

        #region 公共属性

        public List<T> LoadedGroupList
        {
            set
            {
                m_loadedGroupList = value;
            }
            get
            {
                return m_loadedGroupList;
            }
        }

        /// <summary>
        /// 设置停止下载
        /// </summary>
        public bool StopDownLoad
        {
            set
            {
                m_fStopDownload = value;
            }
            get
            {
                return m_fStopDownload;
            }
        }

        /// <summary>
        /// 装载进程
        /// </summary>
        public CRunProcess LoadedProcess
        {            
            get
            {
                // Created on first read and kept for the object's lifetime; there is no setter, so
                // every caller shares this one instance.
                if (m_loadedProcess == null)
                {
                    m_loadedProcess = new CRunProcess();
                }

                return m_loadedProcess;
            }
        }
        #endregion

        #region 得到各装载分组对象的子对象（因为子对象有可能根父对象在同一个表中）
        /// <summary>
        /// 得到各装载分组对象的子对象（因为子对象有可能根父对象在同一个表中）
        /// </summary>
        protected void GetChildrenOjbsForLoadedObjs()
        {
            Queue<T> tagQueue = new Queue<T>();
            // Seeds the queue with each loaded object whose children are not yet loaded; objects
            // that already have their children are not expanded again.
            foreach (T tagObj in LoadedGroupList)
            {

                if (!ChildrenIsLoaded(tagObj))
                {
                    tagQueue.Enqueue(tagObj);
                }
            }

            T childItem;
            List<T> childrenMaterielGroupList;
            // Breadth-first: each fetched child is queued as well, so the whole subtree under a
            // seed is fetched. For example, seed A with children B and C, where B has child D: A
            // gives B and C, then B gives D, then C and D give empty lists and the loop ends.
            while (tagQueue.Count > 0)
            {
                childItem = tagQueue.Dequeue();
                //获取子节点
                childrenMaterielGroupList = GetChildrenForParentObj(childItem);
                // The hook must return a list, which may be empty; an empty list ends that branch.
                foreach (T childMaterielGroup in childrenMaterielGroupList)
                {
                    tagQueue.Enqueue(childMaterielGroup);
                }
                //设置子节点
                SetChildrenForParentObj(childItem, childrenMaterielGroupList);
                // Appending to LoadedGroupList is safe here because the foreach over it has
                // already finished.
                LoadedGroupList.AddRange(childrenMaterielGroupList);
            }
        }
        #endregion
        #region 创建新Process来执行下载数据，以防止耗时过长
        /// <summary>
        /// 创建新Process来执行下载数据，以防止耗时过长
        /// </summary>
        public bool CreateProcessForLoadingDataFromErp()
        {
            // StopDownLoad is cleared here, before the worker starts, so a second call made before
            // the worker runs sees false and starts no second download.
            if (StopDownLoad)
            {
                StopDownLoad = false;
                //创建后台线程来执行下载操作
                Thread threadDownLoad = new Thread(new ThreadStart(DownLoadDataProcess));
                //设置为后台线程
                threadDownLoad.IsBackground = true;

                threadDownLoad.Start();

                return true;
            }
            return false;
        }

        private void DownLoadDataProcess()
        {
            try
            {
                //开始下载工作
                StopDownLoad = false;

                // The subclass does the actual work here; any exception it throws is caught below.
                DownLoadDataFromErpServer();


            }
            catch (Exception ex)
            {
                // The failure goes onto LoadedProcess state and description and is then logged;
                // nothing is rethrown, so the background thread ends normally.
                LoadedProcess.ProcessState = EProcessState.eOccurException;
                LoadedProcess.TaskDescription = "在本次下载数据过程中，发生异常，数据下载未能完成！";

                ExceptionLogWriter.WriterLog("数据下载", ex);


            }
            finally
            {
                // Runs after success and after failure, marking the worker idle so the next
                // CreateProcessForLoadingDataFromErp call can start a new download.
                StopDownLoad = true;
            }
        }
        #endregion
    }
}
