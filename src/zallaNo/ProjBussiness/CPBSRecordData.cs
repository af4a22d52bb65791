/*
 * Carries one PBS structure record: two item ids as 32-bit integers, the structure type and struct
 * names, three GUID strings and the IsTOP flag. It is a plain bag of get/set properties, with no
 * checks, defaults or links between the values.
 */
using System;

namespace zallaNo.ProjBussiness
{
    class CPBSRecordData
    {
        /// <summary>
        /// There is no not-set marker: the ids default to 0, the strings to null and IsTOP to
        /// false. A long id can only be stored here through an explicit cast, which loses values
        /// beyond the Int32 range.
        /// </summary>
        private Int32 _nASSEMBLY_ITEM_ID;
        private Int32 _nCOMPONENT_ITEM_ID;
        private string _sSTRUCTURE_TYPE_NAME;
        private string _sSTRUCT_NAME;
        /// <summary>
        /// The GUIDs are kept as strings exactly as set, with no format check, so matching them is
        /// plain string comparison, which is case-sensitive with ==.
        /// </summary>
        private string _sNodeGuid;
        private string _sMateGuid;
        private string _sPMateGuid;
        private bool _IsTOP;

        public Int32 nASSEMBLY_ITEM_ID
        {
            get
            {
                return _nASSEMBLY_ITEM_ID;
            }
            set
            {
                _nASSEMBLY_ITEM_ID = value;
            }
        }

        public Int32 nCOMPONENT_ITEM_ID
        {
            get
            {
                return _nCOMPONENT_ITEM_ID;
            }
            set
            {
                _nCOMPONENT_ITEM_ID = value;
            }
        }

        public string sSTRUCTURE_TYPE_NAME
        {
            get
            {
                return _sSTRUCTURE_TYPE_NAME;
            }
            set
            {
                _sSTRUCTURE_TYPE_NAME = value;
            }
        }

        public string sSTRUCT_NAME
        {
            get
            {
                return _sSTRUCT_NAME;
            }
            set
            {
                _sSTRUCT_NAME = value;
            }
        }

        public string sNodeGuid
        {
            get
            {
                return _sNodeGuid;
            }
            set
            {
                _sNodeGuid = value;
            }
        }

        public string sMateGuid
        {
            get
            {
                return _sMateGuid;
            }
            set
            {
                _sMateGuid = value;
            }
        }

        public string sPMateGuid
        {
            get
            {
                return _sPMateGuid;
            }
            set
            {
                _sPMateGuid = value;
            }
        }

        /// <summary>
        /// A record whose IsTOP was never set reads false.
        /// </summary>
        public bool IsTOP
        {
            get
            {
                return _IsTOP;
            }
            set
            {
                _IsTOP = value;
            }
        }
    }
}
