/*
 * Keeps one department code for the whole process in a static field that starts empty and that any
 * code can read or set.
 */
using System.Windows.Forms;

namespace zallaNo.Common
{
    public class CUserDeptCode
    {
        private static string s_deptCode = string.Empty;

        public static string DeptCode
        {
            get
            {
                return CUserDeptCode.s_deptCode;
            }
            set
            {
                CUserDeptCode.s_deptCode = value;
            }
        }
    }
}
