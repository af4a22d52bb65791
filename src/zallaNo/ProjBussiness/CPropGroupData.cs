/*
 * Holds one attribute row: the SMateGUID it belongs to, the attribute group id, the user attribute
 * id and value, and SStraFlag. All five are strings passed through unchanged by their properties.
 */
using System;

namespace zallaNo.ProjBussiness
{
    class CPropGroupData
    {
        /// <summary>
        /// Every field defaults to null. The ids are strings here, so comparing them as numbers
        /// needs parsing first.
        /// </summary>
        private string _SMateGUID;
        private string _SATTRIBUTE_GROUP_ID;
        private string _SUSER_ATTRIBUTE_ID;
        private string _SUSER_ATTRIBUTE_VALUE;
        private string _SStraFlag;

        public string SMateGUID
        {
            get
            {
                return _SMateGUID;
            }
            set
            {
                _SMateGUID = value;
            }
        }

        public string SATTRIBUTE_GROUP_ID
        {
            get
            {
                return _SATTRIBUTE_GROUP_ID;
            }
            set
            {
                _SATTRIBUTE_GROUP_ID = value;
            }
        }

        public string SUSER_ATTRIBUTE_ID
        {
            get
            {
                return _SUSER_ATTRIBUTE_ID;
            }
            set
            {
                _SUSER_ATTRIBUTE_ID = value;
            }
        }

        public string SUSER_ATTRIBUTE_VALUE
        {
            get
            {
                return _SUSER_ATTRIBUTE_VALUE;
            }
            set
            {
                _SUSER_ATTRIBUTE_VALUE = value;
            }
        }

        /// <summary>
        /// The class stores any text for this flag and does not limit its values.
        /// </summary>
        public string SStraFlag
        {
            get
            {
                return _SStraFlag;
            }
            set
            {
                _SStraFlag = value;
            }
        }
    }
}
