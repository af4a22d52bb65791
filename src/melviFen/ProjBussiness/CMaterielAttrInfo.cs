/*
 * Plain data holder for one material attribute's definition, with no logic beyond get/set
 * properties. Numeric fields start at long.MaxValue and the update time at DateTime.MaxValue, so
 * an instance whose values were never assigned differs from one given 0 or a real date.
 */
using System;

namespace melviFen.ProjBussiness
{
    public class CMaterielAttrInfo
    {
        private long m_attrGroupId = long.MaxValue;
        /// <summary>
        /// 属性分类（物料的分类码）
        /// </summary>
        public long AttrGroupId
        {
            get { return m_attrGroupId; }
            set { m_attrGroupId = value; }
        }

        private string m_rowId = null;
        /// <summary>
        /// 行标识
        /// </summary>
        public string RowId
        {
            get { return m_rowId; }
            set { m_rowId = value; }
        }

        /// <summary>
        /// Defaults to long.MaxValue, so sorting by this value puts entries with no assigned order
        /// last.
        /// </summary>
        private long m_suquence = long.MaxValue;
        /// <summary>
        /// 展示顺序
        /// </summary>
        public long Suquence
        {
            get { return m_suquence; }
            set { m_suquence = value; }
        }
        /// <summary>
        /// 属性表列名称
        /// </summary>
        private string m_attrName;
        public string AttrName
        {
            get { return m_attrName; }
            set { m_attrName = value; }
        }

        /// <summary>
        /// 属性名称（前台展示名称）
        /// </summary>
        private string m_attrDisplayName;
        public string AttrDisplayName
        {
            get { return m_attrDisplayName; }
            set { m_attrDisplayName = value; }
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        private string m_dataType;
        public string DataType
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MaxValue, so a comparison with any real date treats an unassigned
        /// time as the latest possible.
        /// </summary>
        private DateTime m_lastUpdatedTime = DateTime.MaxValue;
        /// <summary>
        /// 最近更新时间 -- 在下载物料时使用到
        /// </summary>
        public DateTime LastUpdatedTime
        {
            get { return m_lastUpdatedTime; }
            set { m_lastUpdatedTime = value; }
        }
    }
}
