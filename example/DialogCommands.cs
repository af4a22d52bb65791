// The query library's dialogs, shown through TelvaRio.WELREVELQueryClass as the host
// shows them; the pick commands print what was chosen.
using System;
using System.Linq;
using System.Windows.Forms;
using TelvaRio;

namespace Example
{
    static partial class Program
    {
        /// <summary>A dialog shown for browsing; nothing is read back.</summary>
        static int Show(Action dialog)
        {
            return Query(() => { dialog(); return 0; });
        }

        /// <summary>The chosen row's values, tab-separated (an empty line when nothing was chosen).</summary>
        static int Pick(Func<ListViewItem> dialog)
        {
            return Query(() =>
            {
                Console.WriteLine(string.Join("\t", dialog().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                return 0;
            });
        }
    }
}
