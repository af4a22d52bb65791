/*
 * Holds one material item for upload: its GUID, item, group and base ids, PBS structure type and
 * name, name, description, unit, version, status, batch number and attribute list. Each is a plain
 * get/set property over a field, and none of them checks or converts what it is given.
 */
using System;
using System.Collections.Generic;

namespace brareDor
{
    /// <summary>
    /// 上载的物料
    /// </summary>
    internal class CUpLoadedItem
    {
        #region 成员变量
        /// <summary>
        /// Numbers start at MaxValue and strings start empty to mean "not set". AttrList stays null
        /// until the reader sets it.
        /// </summary>
        private string m_itemGuid = string.Empty;
        private string m_pbsStructType = string.Empty;
        private string m_pbsStructName = string.Empty;
        /// <summary>
        /// Storing 0 keeps 0, so under the rule above only long.MaxValue reads as unset. A caller
        /// that tests ids against 0 would treat every default item as set.
        /// </summary>
        private long m_itemId = long.MaxValue;
        private long m_itemGroupId = long.MaxValue;
        private string m_name = string.Empty;
        private string m_description = string.Empty;
        private string m_uom = string.Empty;
        /// <summary>
        /// Uses the same long.MaxValue marker as ItemId and ItemGroupId.
        /// </summary>
        private long m_baseItemId = long.MaxValue;
        private string m_version = string.Empty;
        private string m_status = string.Empty;
        private long m_batchNum = long.MaxValue;
        private List<CItemAttr> m_attrList;
        #endregion

        #region 属性设置
        /// <summary>
        /// String setters accept null, so a property that starts empty can read null after it is
        /// assigned.
        /// </summary>
        public string ItemGuid
        {
            set { m_itemGuid = value; }
            get { return m_itemGuid; }
        }

        public string PBSStructType
        {
            set { m_pbsStructType = value; }
            get { return m_pbsStructType; }
        }

        public string PBSStructName
        {
            set { m_pbsStructName = value; }
            get { return m_pbsStructName; }
        }

        public long ItemId
        {
            set { m_itemId = value; }
            get { return m_itemId; }
        }

        public long ItemGroupId
        {
            set { m_itemGroupId = value; }
            get { return m_itemGroupId; }
        }

        public string Name
        {
            set { m_name = value; }
            get { return m_name; }
        }

        public string Description
        {
            set { m_description = value; }
            get { return m_description; }
        }

        public string Uom
        {
            set { m_uom = value; }
            get { return m_uom; }
        }

        public long BaseItemId
        {
            set { m_baseItemId = value; }
            get { return m_baseItemId; }
        }

        public string Version
        {
            set { m_version = value; }
            get { return m_version; }
        }

        public string Status
        {
            set { m_status = value; }
            get { return m_status; }
        }

        /// <summary>
        /// The value is stored unchecked; long.MaxValue, the default, is the only value that means
        /// unset.
        /// </summary>
        public long BatchNum
        {
            set { m_batchNum = value; }
            get { return m_batchNum; }
        }

        /// <summary>
        /// The getter returns the same list object the field holds, so adding to the returned list
        /// changes this item. Assigning null brings back the unset state.
        /// </summary>
        public List<CItemAttr> AttrList
        {
            set { m_attrList = value; }
            get { return m_attrList; }
        }
        #endregion
    }
}
