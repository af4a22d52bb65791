/*
 * Holds a three-part key made of an item GUID, an attribute group id and an attribute id, and
 * compares two keys by value, so two separate instances with the same three values count as equal.
 */
using System;

namespace brareDor
{
    /// <summary>
    /// 属性类型一般分为两种;一是纯材料属性，如"长度","宽度","厚度"等
    /// 另外一种是物料分类类别的属性，如表面处理方式，材料织构，坯料状态等，这种类别的属性是
    /// 和物料编码有关系的，即不同的物料对应的该类型属性的值一般不相同，因此把物料编码也作为主键之一
    /// </summary>
    class AttrPK
    {
        
        #region 属性
        /// <summary>
        /// 物料编码，是属性对应物料的主键
        /// </summary>
        public string ItemGuid
        {
            set
            {
                this.m_itemGuid = value;
            }
            get
            {
                return this.m_itemGuid;
            }
        }

        /// <summary>
        /// 属性类型(属性类型分为如"长度","宽度","厚度"等等或'表面处理方式'(该种类型的
        /// ATTR_GROUP_ID不等于0))
        /// </summary>
        public long AttrGroupId
        {
            set
            {
                this.m_attrGroupId = value;
            }
            get
            {
                return this.m_attrGroupId;
            }
        }

        /// <summary>
        /// 属性ID
        /// </summary>
        public long AttrId
        {
            set
            {
                this.m_attrId = value;
            }
            get
            {
                return this.m_attrId;
            }
        }
        #endregion

        #region 私有成员
        /// <summary>
        /// Starts as an empty string rather than null, so Equals can call ItemGuid.Equals on a key
        /// whose GUID was never assigned.
        /// </summary>
        private string m_itemGuid = string.Empty;
        private Int64 m_attrGroupId;
        private Int64 m_attrId;

        /// <summary>
        /// Returns false for null and for any object whose runtime type differs, including a
        /// subclass instance, then compares the parts in order and stops at the first mismatch. For
        /// example, ("A",1,2) against ("A",1,3) passes the GUID and group checks and fails on
        /// AttrId; the GUID comparison is case-sensitive.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            AttrPK attrPK = (AttrPK)obj;
            if (!this.ItemGuid.Equals(attrPK.ItemGuid))
            {
                return false;
            }

            if (!this.AttrGroupId.Equals(attrPK.AttrGroupId))
            {
                return false;
            }

            if (!this.AttrId.Equals(attrPK.AttrId))
            {
                return false;
            }
            return true;
        }

        #endregion

    }
}
