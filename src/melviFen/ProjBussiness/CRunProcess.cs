/*
 * Tracks one task run as a total, a finished count, a title, a description and a state, which a
 * download routine writes and a display can read. A TotalTasks of int.MaxValue marks an unset
 * total, and ResetProcessToInit restores it along with the other defaults.
 */
using System;

namespace melviFen.ProjBussiness
{
    public class CRunProcess
    {
        #region 成员变量
        private int m_totalTasks = int.MaxValue;

        private int m_finishedTasksCount = 0;

        private string m_taskTitle = string.Empty;

        private string m_taskDescription = string.Empty;

        private EProcessState m_processState;

        #endregion

        #region 属性设置
        public int TotalTasks
        {
            set { m_totalTasks = value; }
            get { return m_totalTasks; }
        }

        public int FinishedTasksCount
        {
            set { m_finishedTasksCount = value; }
            get { return m_finishedTasksCount; }
        }

        public string TaskTitle
        {
            set { m_taskTitle = value; }
            get { return m_taskTitle; }
        }

        public string TaskDescription
        {
            set { m_taskDescription = value; }
            get { return m_taskDescription; }
        }

        public EProcessState ProcessState
        {
            set { m_processState = value; }
            get { return m_processState; }
        }

        #endregion

        public void ResetProcessToInit()
        {
            m_totalTasks = int.MaxValue;
            m_finishedTasksCount = 0;
            m_taskTitle = string.Empty;
            m_taskDescription = string.Empty;
            m_processState = EProcessState.eNoTask;
        }
        #region 

        public int TaskFinishedPercent
        {
            get
            {
                // An unset or reset total reports 0 rather than a tiny fraction.
                if (TotalTasks == int.MaxValue)
                {
                    return 0;
                }

                // A zero total counts as complete and skips the division.
                if (TotalTasks == 0)
                {
                    return 100;
                }
                //已完成的百分比
                double dPerecent = FinishedTasksCount * 100.0 / TotalTasks;
                //已完成的百分比
                return (int)(Math.Truncate(dPerecent));
            }
        }
        #endregion

        #region
        /// <summary>
        /// Adds without checking against TotalTasks.
        /// </summary>
        public void AddFinishedTasks(int recentlyFinishedTasks)
        {
            m_finishedTasksCount += recentlyFinishedTasks;
        }
        #endregion
    }
}
