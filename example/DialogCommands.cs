// The query library's dialogs (Q6, Q7, Q8), shown through TelvaRio.WELREVELQueryClass as the host
// shows them; the pick commands print what was chosen.
using System;
using System.Linq;
using System.Windows.Forms;
using TelvaRio;

namespace Example
{
    static partial class Program
    {
        /// <summary>Q6, Q7, Q8: a dialog shown for browsing; nothing is read back.</summary>
        static int Show(Action dialog)
        {
            return Query(() => { dialog(); return 0; });
        }

        /// <summary>Q6 and Q7: the chosen row's values, tab-separated (an empty line when nothing was chosen).</summary>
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
