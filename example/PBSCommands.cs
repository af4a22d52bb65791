// The PBS functions of the query library, called through TelvaRio.WELREVELQueryClass
// as the host calls them, inside Query(...).
using System;
using System.IO;
using System.Windows.Forms;
using TelvaRio;

namespace Example
{
    static partial class Program
    {
        /// <summary>The map XML opened when one is given, then the PBS dialog.</summary>
        static int Pbs(string mapXml)
        {
            return Query(() =>
            {
                if (!OpenMap(mapXml))
                    return 1;
                WELREVELQueryClass.ShowPBSDataQuery();
                return 0;
            });
        }

        /// <summary>SelectMaterialFromPBS and SelectMaterial: the result and what bctxt/selpara.xml holds.</summary>
        static int Select(bool fromPBS, string project, string pbsPlace, string mapXml)
        {
            return Query(() =>
            {
                if (!OpenMap(mapXml))
                    return 1;
                bool ok = fromPBS ? WELREVELQueryClass.SelectMaterialFromPBS(project, pbsPlace) : WELREVELQueryClass.SelectMaterial(project, pbsPlace);
                Console.WriteLine((fromPBS ? "SelectMaterialFromPBS: " : "SelectMaterial: ") + ok);
                string selpara = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "bctxt", "selpara.xml");
                Console.WriteLine(File.Exists(selpara) ? selpara + ":\n" + File.ReadAllText(selpara) : selpara + " is missing");
                return ok ? 0 : 1;
            });
        }

        /// <summary>False when a map is given and does not open: the host goes no further with it.</summary>
        static bool OpenMap(string mapXml)
        {
            if (mapXml == null)
                return true;
            bool opened = WELREVELQueryClass.OpenMapXML(mapXml);
            Console.WriteLine("OpenMapXML: " + opened);
            return opened;
        }
    }
}
