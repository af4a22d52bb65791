// The download library's functions, called as the host calls them.
using System;
using System.Collections.Generic;
using melviFen.Dlg;
using melviFen.ProjBussiness;

namespace Example
{
    static partial class Program
    {
        /// <summary>Drop and create the link ERPLINK from the ERP section's DATABASE_NAME.</summary>
        static int DbLink()
        {
            zallaNo.Common.TDBOperate.InitDBConntion();
            bool created = DataLoadedInfo.CreateDBLink();
            Console.WriteLine(created ? "database link ERPLINK created" : "database link ERPLINK could not be created");
            return created ? 0 : 1;
        }

        /// <summary>The connections, and ERPLINK, which the download SQL reads the ERP views through and
        /// which the library leaves to the host to create.</summary>
        static void Connect()
        {
            zallaNo.Common.TDBOperate.InitDBConntion();
            if (!DataLoadedInfo.CreateDBLink()) throw new Exception("database link ERPLINK could not be created");
        }

        /// <summary>The ERP groups under the parent (the root groups without one), with their sub-groups.</summary>
        static int DownloadMaterials(string parentGroupId)
        {
            Connect();
            CDownLoadMaterielData download = new CDownLoadMaterielData();
            download.LoadedGroupList = download.ErpMaterielGroupManager.GetChildMeterielGroupForParent(parentGroupId != null ? long.Parse(parentGroupId) : CMaterielGroup.G_RootID);
            foreach (CMaterielGroup group in download.LoadedGroupList)
                Console.WriteLine("group " + group.Id + " " + group.Name);
            CRunProcess process = download.LoadedProcess; // made before the worker thread would make its own
            download.CreateProcessForLoadingDataFromErp();
            return ShowProgress(process);
        }

        /// <summary>The customer's projects, by project set and parent project, with their deliverables and PBS structures.</summary>
        static int DownloadProjects(long customerId)
        {
            Connect();
            CDownLoadBPSData download = new CDownLoadBPSData();
            List<CProject> projects = new List<CProject>();
            foreach (CProjectSet set in download.ErpProjectManager.GetProjectedSetByCustomId(customerId))
                foreach (CParentProject parent in download.ErpProjectManager.GetParentProjectsForProjectSet(set))
                    projects.AddRange(download.ErpProjectManager.GetChildProjectsForParent(parent));
            foreach (CProject project in projects)
                Console.WriteLine("project " + project.Id + " " + project.Number + " " + project.Name);
            download.LoadedGroupList = projects;
            CRunProcess process = download.LoadedProcess; // made before the worker thread would make its own
            download.CreateProcessForLoadingDataFromErp();
            return ShowProgress(process);
        }

        /// <summary>People, departments, specialities and lookup values changed since the last load.</summary>
        static int DownloadPos()
        {
            Connect();
            Console.WriteLine("last load: " + DataLoadedInfo.GetDateTimeOnLastLoaded());
            new CDownLoadPOSData().DownLoadDataFromErpServer();
            Console.WriteLine("downloaded; last load now: " + DataLoadedInfo.GetDateTimeOnLastLoaded());
            return 0;
        }

        /// <summary>FormProgress on the running download until it ends and its message is closed.</summary>
        static int ShowProgress(CRunProcess process)
        {
            using (FormProgress form = new FormProgress(process))
                form.ShowDialog();
            Console.WriteLine(process.TaskTitle + ": " + process.TaskDescription + " (" + process.TaskFinishedPercent + "%)");
            return process.ProcessState == EProcessState.eFinished ? 0 : 1;
        }
    }
}
