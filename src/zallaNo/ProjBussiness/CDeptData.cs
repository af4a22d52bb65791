/*
 * A plain mutable record of one organization row: an integer ID, a number string and a name, which
 * CUserQuery stores in each tree node's Tag while the name becomes the node text.
 */
using System;

namespace zallaNo.ProjBussiness
{
    class CDeptData
    {
        private Int32    _nORGANIZATION_ID;
        private string _sORGANIZATION_NUMBER;
        private string _sNAME;

        public Int32 nORGANIZATION_ID
        {
            get
            {
                return _nORGANIZATION_ID;
            }
            set
            {
                _nORGANIZATION_ID = value;
            }
        }

        public string sORGANIZATION_NUMBER
        {
            get
            {
                return _sORGANIZATION_NUMBER;
            }
            set
            {
                _sORGANIZATION_NUMBER = value;
            }
        }

        public string sNAME
        {
            get
            {
                return _sNAME;
            }
            set
            {
                _sNAME = value;
            }
        }
    }
}
