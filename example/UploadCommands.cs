// The upload library's functions, called as the host calls them.
using System;
using System.Windows.Forms;
using brareDor;

namespace Example
{
    static partial class Program
    {
        /// <summary>DlgUpLoadProcess shown (modeless; DoEvents paints it before the upload holds the
        /// thread) while the PBS XML file is uploaded, closed after.</summary>
        static int Upload(string xml)
        {
            zallaNo.Common.TDBOperate.InitDBConntion();
            DlgUpLoadProcess dlg = new DlgUpLoadProcess();
            dlg.Show();
            Application.DoEvents();
            try
            {
                new CUploadPBSData(xml).UpLoadAllPBSNodesToErp();
            }
            finally
            {
                dlg.Close();
            }
            Console.WriteLine("upload of " + xml + " finished");
            return 0;
        }
    }
}
