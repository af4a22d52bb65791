/*
 * Static helpers shared by the Windows Forms code. They hold a process-wide user name and
 * password, check ListView columns and delimited strings for matches, and build SQL and date text.
 * Other helpers start or kill processes, generate random strings, apply a standard DataGridView
 * setup and look up the next id. Most methods stand alone. MakeRand(int) delegates to
 * MakeRand(string, int), and GetMaxNO depends on TDBOperate.GetFromIDToName to run its query.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;

namespace zallaNo.CommClass
{
    public class TCommFunction
    {
        /// <summary>
        /// These back g_sUserName and g_SPassword. Being static, they are shared by the whole
        /// process and stay null until set.
        /// </summary>
        private static string sUserName = null;
        private static string sPassWord = null;


        [DllImport("kernel32.dll")]
        public static extern void Sleep(int dwMilliseconds);

        [DllImport("kernel32.dll")]
        public static extern int GetModuleFileName(int hModule, StringBuilder SysDir, int nSize);

        public static string g_SPassword
        {
            set
            {
                sPassWord = value;
            }
            get
            {
                return sPassWord;
            }
        }

        public static string g_sUserName
        {
            set
            {
                sUserName = value;
            }
            get
            {
                return sUserName;
            }
        }

        /// <summary>
        /// Compares column nColIndex of each row with SItemValue, ignoring case through ToLower,
        /// and returns true at the first match. An empty list returns false. nColIndex must exist
        /// in every row scanned, or the SubItems indexer throws.
        /// </summary>
        public static bool CheckRepertListViewItem(ListView _ListView, string SItemValue, int nColIndex)
        {
            if (_ListView.Items.Count < 1) return false;
            for (int nIndex = 0; nIndex < _ListView.Items.Count; nIndex++)
            {
                ListViewItem _modelItem = _ListView.Items[nIndex];
                if (_modelItem.SubItems[nColIndex].Text.ToLower() == SItemValue.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits strings on chars and looks for a part equal to sSubItem, ignoring case. Parts are
        /// not trimmed, so splitting "a, b" on ',' gives " b", and a search for "b" fails. Blank or
        /// whitespace-only inputs return false at once.
        /// </summary>
        public static bool IsSubStrings(string sSubItem, string strings, char chars)
        {
            bool bReturn = false;
            if ((sSubItem.Trim() == "") || (strings.Trim() == "")) return bReturn;
            string[] sValues = strings.Split(chars);
            for (int nIndex = 0; nIndex < sValues.Length; nIndex++)
            {
                if (sValues[nIndex].ToLower() == sSubItem.ToLower())
                {
                    bReturn = true;
                    break;
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Unlike the split overload, this comparison is exact and case-sensitive.
        /// </summary>
        public static bool IsSubStrings(string sSubItem, List<string> strings)
        {
            bool bReturn = false;
            if ((sSubItem.Trim() == "") || (strings.Count == 0)) return bReturn;
            for (int nIndex = 0; nIndex < strings.Count; nIndex++)
            {
                if (strings[nIndex] == sSubItem)
                {
                    bReturn = true;
                    break;
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Appends each non-blank entry followed by a semicolon: ["a", " ", "b"] gives "a;b;". An
        /// empty list gives "". The list itself is not changed.
        /// </summary>
        public static string ListToSqlString(ref List<string> _SQLList)
        {
            string SQLValues = "";
            for (int nIndex = 0; nIndex < _SQLList.Count; nIndex++)
            {
                if (_SQLList[nIndex].Trim() == "") { continue; }
                SQLValues += _SQLList[nIndex] + ";";
            }
            return SQLValues;
        }

        public static string DateTimeToSQLStr(DateTime dt)
        {
            // Date and time parts are not zero-padded, so month 3, day 1 at 9:05:07 gives "…-3-1
            // 9:5:7" inside the TO_DATE mask.
            return "to_Date('" + string.Format("{0}-{1}-{2} {3}:{4}:{5}", new object[] { dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second }) + "','YYYY-MM-DD HH24:MI:SS')";
        }

        public static string DateTimeToStr(DateTime dt)
        {
            // Uses the same unpadded year-month-day layout with no time part.
            return string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
        }

        public static DateTime StrtoDateTime(string sDateTime)
        {
            // DateTime.Parse reads the text using the current culture and throws FormatException
            // on text it cannot read.
            return DateTime.Parse(sDateTime);
        }

        public static void ShowMessage(string strMes)
        {
            MessageBox.Show("提示：" + strMes, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// When bisRun is true, starts SFileName and disposes the Process handle at once, without
        /// waiting for it. When false, SFileName is used as a process name for GetProcessesByName,
        /// and every match is killed. Any exception returns false. A name with no running process
        /// returns true.
        /// </summary>
        public static bool ExcuteExe(string SFileName, bool bisRun)
        {
            bool bReturn = true;
            try
            {
                if (bisRun)
                {
                    System.Diagnostics.ProcessStartInfo ProcessInfo = new System.Diagnostics.ProcessStartInfo();
                    ProcessInfo.FileName = SFileName;
                    System.Diagnostics.Process ps = System.Diagnostics.Process.Start(ProcessInfo);
                    if (ps != null) ps.Dispose();
                }
                else
                {
                    System.Diagnostics.Process[] CurrRunProcess = System.Diagnostics.Process.GetProcessesByName(SFileName);
                    for (int nIndex = 0; nIndex < CurrRunProcess.Length; nIndex++)
                    {
                        CurrRunProcess[nIndex].Kill();
                        CurrRunProcess[nIndex].Dispose();
                    }
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Each character costs four random bytes, read as an unsigned int and reduced modulo
        /// s.Length. With the 62-character set, a value of 100 picks index 38. A len of zero or
        /// less returns "".
        /// </summary>
        public static string MakeRand(string s, int len)
        {
            if ((s == null) || (s == "")) throw new Exception("String:s not null");
            string pwdchar = "";
            using (System.Security.Cryptography.RandomNumberGenerator r = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                int rnd;
                for (int i = 0; i < len; i++)
                {
                    r.GetBytes(buffer);
                    rnd = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)s.Length);
                    pwdchar += s[rnd];
                }
            }
            return pwdchar;
        }

        public static string MakeRand(int len)
        {
            string s = "abcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            return MakeRand(s, len);
        }

        /// <summary>
        /// Makes the grid read-only, with single full-row selection, no adding or deleting rows,
        /// and fixed header and row heights. Columns can still be reordered and resized.
        /// </summary>
        public static void InitializeDataGridView(DataGridView dataGrid)
        {

            dataGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The header style takes its font family from the grid's default cell font, at 9
            // points bold.
            // The header style keeps using the font, so it is not disposed here.
            dataGrid.ColumnHeadersDefaultCellStyle.Font = new Font(dataGrid.DefaultCellStyle.Font.FontFamily, 9f, FontStyle.Bold);
            dataGrid.RowHeadersWidth = 16;
            dataGrid.ColumnHeadersHeight = 20;
            dataGrid.RowTemplate.Height = 18;
            dataGrid.AllowUserToAddRows = false;
            dataGrid.AllowUserToDeleteRows = false;
            dataGrid.AllowUserToOrderColumns = true;
            dataGrid.DefaultCellStyle.SelectionBackColor = Color.MidnightBlue;
            dataGrid.DefaultCellStyle.SelectionForeColor = Color.White;
            dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGrid.ReadOnly = true;
            dataGrid.MultiSelect = false;
            dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGrid.AllowUserToResizeColumns = true;
            dataGrid.AllowUserToResizeRows = false;

        }

        /// <summary>
        /// Returns one more than the text GetFromIDToName yields for MAX(_FieldName), or 1 when
        /// that text is blank. Non-blank text must parse as an int, or int.Parse throws.
        /// </summary>
        public static int GetMaxNO(string _TableName, string _FieldName)
        {
            string SQLString = "select Max(" + _FieldName + ") as MaxID " + " from " + _TableName;
            string sNo = TDBOperate.GetFromIDToName(SQLString, 0).Trim();
            if (sNo == "") return 1;
            return int.Parse(sNo) + 1;
        }
    }
}
