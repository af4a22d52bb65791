/*
 * Pairs an id with a display name for a combo box. Both are fixed at construction and read-only
 * afterward, and ToString joins them as id, a spaced dash, then the name.
 */
namespace zallaNo.Common
{
    /// <summary>
    ///ComboxDataBind 的摘要说明
    /// </summary>
    public class ComboxDataBind
    {
        public ComboxDataBind(string strID, string strName)
        {
            sID = strID;
            sShowName = strName;
        }

        private string sID;
        private string sShowName;

        public string _ID
        {
            get
            {
                return sID;
            }
        }

        public string _Name
        {
            get
            {
                return sShowName;
            }
        }

        public override string ToString()
        {
            //Combox中显示的信息
            return _ID + " - " + _Name;
        }

    }
}
