/*
 * Holds five values, two ints and three strings, each behind a read-write property that stores and
 * returns its private field unchanged, with no checks and no link between them.
 */
namespace zallaNo.ProjBussiness
{
    class CItemMateDate
    {
        private int _nITEM_CATALOG_GROUP_ID;
        public int nITEM_CATALOG_GROUP_ID
        {
            get { return _nITEM_CATALOG_GROUP_ID; }
            set { _nITEM_CATALOG_GROUP_ID = value; }
        }

        private int _ninventory_item_id;
        public int ninventory_item_id
        {
            get { return _ninventory_item_id; }
            set { _ninventory_item_id = value; }
        }

        /// <summary>
        /// The string properties stay null until set, while the int properties start at 0.
        /// </summary>
        private string _sITEM_TYPE;
        public string sITEM_TYPE
        {
            get { return _sITEM_TYPE; }
            set { _sITEM_TYPE = value; }
        }

        private string _sitem_number;
        public string sitem_number
        {
            get { return _sitem_number; }
            set { _sitem_number = value; }
        }

        private string _sdescription;
        public string sdescription
        {
            get { return _sdescription; }
            set { _sdescription = value; }
        }
    }
}
