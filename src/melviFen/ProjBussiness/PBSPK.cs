/*
 * Holds the four strings that identify one PBS structure row and compares two instances value by
 * value. All four start empty. Equals returns false for null or for any object whose runtime type
 * differs, then compares the four strings in turn and stops at the first mismatch. The comparisons
 * call Equals on this instance's strings, so none of them may be null on the instance Equals is
 * called on.
 */
using System;

namespace melviFen.ProjBussiness
{
    class PBSPK
    {
        private String m_comGuid = String.Empty; 
        private String m_itemGuid = String.Empty;
        private String m_structTypeName= String.Empty;
        private String m_structName=String.Empty;

        public String ComGuid
        {
            get { return m_comGuid; }
            set { m_comGuid = value; }
        }

        public String ItemGuid
        {
            get { return m_itemGuid; }
            set { m_itemGuid = value; }
        }

        public String StructTypeName
        {
            get { return m_structTypeName; }
            set { m_structTypeName = value; }
        }

        public String StructName
        {
            get { return m_structName; }
            set { m_structName = value; }
        }

        public override bool Equals(object obj)
        {
            // If parameter is null, return false.
            if (Object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // The exact type test means an instance of a derived class never equals a PBSPK, or
            // the reverse.
            if (GetType() != obj.GetType())
            {
                return false;
            }
            
            PBSPK pbsPkObj = (PBSPK)obj;

            // String.Equals is ordinal and case-sensitive, so GUIDs differing only in letter case,
            // such as "ab" and "AB", do not match.
            if (!ComGuid.Equals(pbsPkObj.ComGuid))
            {
                return false;
            }

            if (!ItemGuid.Equals(pbsPkObj.ItemGuid))
            {
                return false;
            }

            if (!StructTypeName.Equals(pbsPkObj.StructTypeName))
            {
                return false;
            }

            if(!StructName.Equals(pbsPkObj.StructName))
            { 
                return false;
            }

            return true;
        }
    }
}
