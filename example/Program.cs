// The example: a console program that does the host's part (the CAD program that loads these
// libraries and calls them), one command per library call. Run it from the repository root (see README),
// so that DBConfig.bc's relative DATABASE_NAME paths are found.
using System;
using TelvaRio;

namespace Example
{
    static partial class Program
    {
        /// <summary>
        /// Printed both when no command is given and for an unknown one. Arguments in angle
        /// brackets are read straight from args, so leaving one out throws
        /// IndexOutOfRangeException, which the catch below reports as a failure. Square-bracketed
        /// ones go through Arg and become null.
        /// </summary>
        const string Usage = "usage: example.exe <command> [arguments]; commands: dblink, download-materials [parentGroupId], download-projects <customerId>, download-pos, init, dept [where], spec [where], doctypes, pbsnames, user <number>, userid <id>, users, pickuser, projects, pickproject, materials, pbs [map.xml], selectpbs <project> <pbsPlace> [map.xml], selectmaterial <project> <pbsPlace>, upload <xml>";

        /// <summary>
        /// Windows Forms expects its UI thread to be a single-threaded apartment, and several
        /// commands show forms and dialogs on this main thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine(Usage);
                // Exit codes: 2 for a usage error, 1 for a caught exception, otherwise whatever
                // the command returns (0 or 1).
                return 2;
            }
            // Any exception from a command lands here and gives exit code 1. That includes a
            // missing required argument, or a non-numeric id rejected by long.Parse.
            try
            {
                switch (args[0])
                {
                    case "dblink": return DbLink();
                    case "download-materials": return DownloadMaterials(Arg(args, 1));
                    // The customer id is parsed before any connection is made, so
                    // "download-projects abc" fails with FormatException and touches no database.
                    case "download-projects": return DownloadProjects(long.Parse(args[1]));
                    case "download-pos": return DownloadPos();
                    case "init": return Init();
                    case "dept": return DeptOrSpec(true, Arg(args, 1));
                    case "spec": return DeptOrSpec(false, Arg(args, 1));
                    case "doctypes": return Lookups(true);
                    case "pbsnames": return Lookups(false);
                    case "user": return User(false, args[1]);
                    // The id stays text here; User parses it to long only after InitDateBase
                    // succeeds.
                    case "userid": return User(true, args[1]);
                    case "users": return Show(WELREVELQueryClass.ShowUserDataQuery);
                    case "pickuser": return Pick(WELREVELQueryClass.GetUserInfo);
                    case "projects": return Show(WELREVELQueryClass.ShowProjMapDataQuery);
                    case "pickproject": return Pick(WELREVELQueryClass.GetProjMapInfo);
                    case "materials": return Show(WELREVELQueryClass.ShowMaterielDataQuery);
                    case "upload": return Upload(args[1]);
                    case "pbs": return Pbs(Arg(args, 1));
                    case "selectpbs": return Select(true, args[1], args[2], Arg(args, 3));
                    // A null map makes OpenMap skip OpenMapXML, and any fourth argument is
                    // ignored.
                    case "selectmaterial": return Select(false, args[1], args[2], null);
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

        /// <summary>
        /// Example: for args {"pbs"} and i = 1, Length 1 is not greater than 1, so the result is
        /// null and Pbs opens no map.
        /// </summary>
        static string Arg(string[] args, int i)
        {
            return args.Length > i ? args[i] : null;
        }
    }
}
