/*
 * Static helpers for a WinForms client: kernel32 imports, a process-wide user name and password,
 * membership checks on lists and split strings, Oracle to_Date literals, grid styling, next-number
 * lookup, a message box, starting or killing processes, and random strings. The only shared state
 * is the two credential fields and one Random instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices; 
using System.Security;
using System.Drawing;
namespace zallaNo.Common
{
    /// <summary>
    ///TCommFunction 的摘要说明
    /// </summary>
    public class TCommFunction
    {
        /// <summary>
        /// Direct Win32 imports; Sleep blocks the calling thread for the given milliseconds.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void Sleep(int dwMilliseconds);
        [DllImport("kernel32.dll")]
        public static extern int GetModuleFileName(int hModule, StringBuilder SysDir, int nSize);

        /// <summary>
        /// 设置当前用户名
        /// </summary>
        public static string g_sUserName
        {
            get { return sUserName; }
            set { sUserName = value; }

        }
        /// <summary>
        /// Static, so one value is shared by the whole process; it starts empty, not null.
        /// </summary>
        private static string sUserName = "";

        /// <summary>
        /// 设置当前用户名用户密码
        /// </summary>
        public static string g_SPassword
        {
            get { return sPassWord; }
            set { sPassWord = value; }
        }

        private static string sPassWord = "";

        #region 通用函数
        /// <summary>
        /// Compares one column of every row without regard to case and returns true at the first
        /// match. nColIndex must be a valid sub-item index for each row checked, or the SubItems
        /// indexer throws.
        /// </summary>
        public static bool CheckRepertListViewItem(ListView _ListView, string SItemValue, int nColIndex)
        {
            if (_ListView.Items.Count < 1)
            {
                return false;
            }
            for (int i = 0; i < _ListView.Items.Count; i++)
            {
                ListViewItem _Item = _ListView.Items[i];
                if (_Item.SubItems[nColIndex].Text.ToLower() == SItemValue.ToLower())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 判断sSubItem是否是字串strings按分隔符chars拆分后的某一项
        /// </summary>
        public static bool IsSubStrings(string sSubItem, string strings, char chars)
        {
            bool bTempIsSub = false;
            // Blank or whitespace-only inputs return false before any split; a null argument
            // throws at Trim.
            if (sSubItem.Trim() == "" || strings.Trim() == "")
            {
                return bTempIsSub;
            }
            // Split keeps empty pieces and does not trim, so "a, b" split on ',' yields " b",
            // which does not match "b".
            string[] atrSs = strings.Split(chars);
            foreach (string s in atrSs)
            {
                if (s.ToLower() == sSubItem.ToLower())
                {
                    bTempIsSub = true;
                    break;
                }
            }
            return bTempIsSub;
        }

        /// <summary>
        /// 判断sSubItem是否是List列表strs中的项目
        /// </summary>
        public static bool IsSubStrings(string sSubItem, List<string> strings)
        {
            bool bTempIsSub = false;
            if (sSubItem.Trim() == "" || strings.Count == 0)
            {
                return bTempIsSub;
            }

            for (int i = 0; i < strings.Count; i++)
            {
                // Unlike the overload above, this comparison is case-sensitive and exact.
                if (strings[i] == sSubItem)
                {
                    bTempIsSub = true;
                    break;
                }
            }

            return bTempIsSub;
        }

        /// <summary>
        /// 将List列表转成Sql语句的形式
        /// </summary>
        public static string ListToSqlString(ref List<string> _SQLList)
        {
            // Joins the non-blank entries, each followed by ';', so {"a", " ", "b"} gives "a;b;".
            // The ref parameter is never reassigned, so the caller's list is left as it was.
            string temString = "";

            for (int i = 0; i < _SQLList.Count; i++)
            {
                if (_SQLList[i].Trim() == "")
                {
                    continue;
                }
                temString += _SQLList[i] + ";";
            }

            return temString;
        }


        /// <summary>
        /// 日期时间转化为Sql语句
        /// </summary>
        public static string DateTimeToSQLStr(DateTime dt)
        {
            // Month, day and time parts are written without leading zeros, so 9 hours 5 minutes 0
            // seconds appears as 9:5:0; milliseconds are dropped.
            return "to_Date('"+ String.Format("{0}-{1}-{2} {3}:{4}:{5}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second) + "','YYYY-MM-DD HH24:MI:SS')";
        }


        /// <summary>
        /// 日期时间转化为字符串
        /// </summary>
        public static string DateTimeToStr(DateTime dt)
        {
            // Gives only the date part, also without leading zeros; the time is dropped.
            return string.Format("{0}-{1}-{2}", dt.Year, dt.Month, dt.Day);
        }

        /// <summary>
        /// 将字符串格式转为日期时间格式
        /// </summary>
        public static DateTime StrtoDateTime(string sDateTime)
        {
            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read.
            return DateTime.Parse(sDateTime);
        }

        #endregion

        #region 初始化通用函数

        /// <summary>
        /// 初始化DataGridView的表头属性
        /// </summary>
        public static void InitializeDataGridView(DataGridView dataGrid)
        {
            dataGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The header style keeps using the font, so it is not disposed here.
            dataGrid.ColumnHeadersDefaultCellStyle.Font = new Font(dataGrid.DefaultCellStyle.Font.FontFamily, 9, FontStyle.Bold);
            dataGrid.RowHeadersWidth = 16;
            dataGrid.ColumnHeadersHeight = 20;
            dataGrid.RowTemplate.Height = 18;
            // No added or deleted rows, together with ReadOnly below, make the grid display-only;
            // users can still reorder and resize columns.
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


        #endregion

        #region 编号管理


        /// <summary>
        /// 获取表格中记录 编号值
        /// </summary>
        public static int GetMaxNO(string _TableName, string _FieldName)
        {
            // Reads the current maximum of the column and returns one more. A blank result, as
            // from an empty table, yields 1, and a non-integer result makes int.Parse throw.
            string strsql = "select Max(" + _FieldName + ") as MaxID  from " + _TableName;
            string SID = TDBOperate.GetFromIDToName(strsql, 0).Trim();
            if (SID == "")
            {
                return 1;
            }

            return int.Parse(SID) + 1;
        }
        #endregion

        #region MessageBox

        /// <summary>
        /// 对话框
        /// </summary>
        public static void ShowMessage(string strMes)
        {
            MessageBox.Show("提示：" + strMes, "系统提示",
              MessageBoxButtons.OK, MessageBoxIcon.Information,
              MessageBoxDefaultButton.Button1);
        }

        #endregion

       


        #region 运行或停止程序

        /// <summary>
        /// 运行程序
        /// </summary>
        /// <param name="SFileName">文件名称</param>
        /// <param name="bisRun">true为运行  false为停止</param>
        public static bool ExcuteExe(string SFileName, bool bisRun)
        {
            // true starts SFileName through ProcessStartInfo; false kills every running process
            // that GetProcessesByName matches, by name without the .exe extension. Any exception
            // from starting or killing returns false, while finding no matching process still
            // returns true.
            bool bResult = true;
            try
            {
                if (bisRun)
                {
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                    psi.FileName = SFileName;
                    System.Diagnostics.Process.Start(psi);
                }
                else
                {
                    System.Diagnostics.Process[] MyProcesses = System.Diagnostics.Process.GetProcessesByName(SFileName);
                    foreach (System.Diagnostics.Process MyProcess in MyProcesses)
                    {
                        MyProcess.Kill();
                    }
                }
            }
            catch
            {
                bResult = false;
            }

            return bResult;
        }


        #endregion

        #region 得到字母随机数
        // One shared Random, so calls made very close together do not share a clock seed.
        private static readonly Random s_random = new Random();

        /// <summary>
        /// 得到随机字符串
        /// </summary>
        /// <param name="s">用于得到随机字符串的string字符串</param>
        /// <param name="len">string字符串的长度</param>
        public static string MakeRand(string s, int len)
        {
            if (s == null || s == "")
            {
                throw new Exception("String:s not null");
            }
            string strrand = "";		//用来保存随机的一组字符串
            int index;
            // A len of 0 or less skips the loop and returns an empty string.
            for (int i = 0; i < len; i++)
            {
                // Next(s.Length) returns 0 to Length-1, so each index is valid, and characters may
                // repeat.
                index = s_random.Next(s.Length);	//得到随机整数以确定取出的字符
                strrand += s[index];	//保存取出的字符
            }
            return strrand;
        }

        /// <summary>
        /// 得到随机字符串
        /// </summary>
        /// <param name="len">字符串的长度</param>
        public static string MakeRand(int len)
        {
            // The pool has 62 characters: lowercase letters, digits and uppercase letters;
            // MakeRand(8) draws 8 of them.
            string s = "abcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            return MakeRand(s, len);
        }
        #endregion
    }
}
