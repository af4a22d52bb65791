/*
 * Stores a single string in a static property that the whole application shares.
 */
namespace zallaNo.CommClass
{
    class CUserDeptCode
    {
        private static string _DeptCode;
        public static string DeptCode
        {
            get { return _DeptCode; }
            set { _DeptCode = value; }
        }
    }
}
