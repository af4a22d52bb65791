/*
 * Pairs an ID string with a display string for combo-box binding: both are set once in the
 * constructor and exposed read-only, and ToString joins them as "ID - Name", so ID "7" and name
 * "Sales" give "7 - Sales".
 */
namespace zallaNo.CommClass
{
    public class ComboxDataBind
    {
        /// <summary>
        /// 组合框绑定类
        /// </summary>
        /// <param name="strID">相当于Value</param>
        /// <param name="strName">相当于显示Text</param>
        public ComboxDataBind(string strID,string strName)
        {
            sID = strID;
            sShowName = strName;
        }

        private string sID;
        public string _ID
        {
            get { return sID; }
        }

        private string sShowName;
        public string _Name
        {
            get { return sShowName; }
        }

        //重写ToString
        public override string ToString()
        {
            return this._ID + " - " + this._Name;
        }
    }
}
