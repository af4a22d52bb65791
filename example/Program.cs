// The start: a console program that does the host's part (the CAD program that loads these
// libraries and calls them), one command a job. Run it from the repository root (see README),
// so that DBConfig.bc's relative DATABASE_NAME paths and bctxt/ are found.
using System;

namespace Example
{
    static partial class Program
    {
        const string Usage = "usage: example.exe <command> [arguments]; commands: dblink, download-materials [parentGroupId], download-projects <customerId>, download-pos";

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine(Usage);
                return 2;
            }
            try
            {
                switch (args[0])
                {
                    case "dblink": return DbLink();
                    case "download-materials" when args.Length <= 2: return DownloadMaterials(args);
                    case "download-projects" when args.Length == 2: return DownloadProjects(long.Parse(args[1]));
                    case "download-pos": return DownloadPos();
                    default:
                        Console.WriteLine(Usage);
                        return 2;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("failed: " + ex.Message);
                return 1;
            }
        }
    }
}
