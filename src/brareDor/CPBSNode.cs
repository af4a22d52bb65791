/*
 * Carries the values of one PBS structure row as settable properties, with no behavior besides
 * storing them. Each property reads and writes one private field directly, with no validation,
 * copying or change events, and nothing here ties related fields together. Defaults make an
 * unassigned value easy to spot: numbers and dates start at their type's maximum, and strings
 * other than the cache start empty.
 */
using System;

namespace brareDor
{
    /// <summary>
    /// PBS结构节点
    /// </summary>
    internal class CPBSNode
    {
        #region 成员变量
        /// <summary>
        /// The GUID strings start empty rather than null, so comparisons or Trim calls on an unset
        /// node do not throw.
        /// </summary>
        private string m_comGuid = string.Empty;
        private string m_itemGuid = string.Empty;
        /// <summary>
        /// All long fields start at long.MaxValue instead of 0, so a 0 read back was really
        /// assigned by a caller.
        /// </summary>
        private long m_itemId = long.MaxValue;
        private string m_structType = string.Empty;
        private string m_structName = string.Empty;
        /// <summary>
        /// Quantity is held as a long, so a fractional quantity cannot be stored in a node.
        /// </summary>
        private long m_quantity = long.MaxValue;
        private string m_uom = string.Empty;
        private string m_version = string.Empty;
        /// <summary>
        /// Status is the only string with a non-empty default, the letter N; nothing in this class
        /// changes it afterwards.
        /// </summary>
        private string m_status = "N";
        /// <summary>
        /// m_cache has no initializer, so Cache returns null, not an empty string, until it is set.
        /// </summary>
        private string m_cache;
        /// <summary>
        /// The parent is stored twice, by id and by GUID, through independent setters, so nothing
        /// here keeps the two in agreement.
        /// </summary>
        private long m_parentItemId = long.MaxValue;
        private string m_parentItemGuid = string.Empty;
        private string m_remark = string.Empty;
        /// <summary>
        /// The three DateTime fields start at DateTime.MaxValue, so an unset time sorts after every
        /// real time in comparisons.
        /// </summary>
        private DateTime m_startTime = DateTime.MaxValue;
        private DateTime m_lastUpdatedTime = DateTime.MaxValue;
        private DateTime m_endTime = DateTime.MaxValue;
        private string m_picNum = string.Empty;
        private long m_batchNum = long.MaxValue;
        private long m_bomItemType = long.MaxValue;
        /// <summary>
        /// BillSequenceId, OperationSeqNum and RoutingSeqId are independent longs with the same
        /// long.MaxValue default; none is computed from the others.
        /// </summary>
        private long m_billSequenceId = long.MaxValue;
        private long m_operationSeqNum = long.MaxValue;
        private long m_routingSeqId = long.MaxValue;
        private long m_orgId = long.MaxValue;
        private long m_departmentId = long.MaxValue;
        private string m_departmentCode = string.Empty;
        private string m_deptDesc = string.Empty;
        /// <summary>
        /// StructTypeId and the StructType name are separate fields; changing one does not update
        /// the other.
        /// </summary>
        private long m_structTypeId = long.MaxValue;
        private string m_bomDesignator = string.Empty;
        private string m_orgNum = string.Empty;
        private string m_pbsPlaceCode = string.Empty;
        #endregion

        #region 属性设置
        /// <summary>
        /// Every property in this region is a plain pass-through to its field; setting one never
        /// touches another.
        /// </summary>
        public string ComGuid
        {
            set { m_comGuid = value; }
            get { return m_comGuid; }
        }

        public string ItemGuid
        {
            set { m_itemGuid = value; }
            get { return m_itemGuid; }
        }

        public long ItemId
        {
            set { m_itemId = value; }
            get { return m_itemId; }
        }

        public string StructType
        {
            set { m_structType = value; }
            get { return m_structType; }
        }

        public string StructName
        {
            set { m_structName = value; }
            get { return m_structName; }
        }

        public long Quantity
        {
            set { m_quantity = value; }
            get { return m_quantity; }
        }

        public string Uom
        {
            set { m_uom = value; }
            get { return m_uom; }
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

        public string Cache
        {
            set { m_cache = value; }
            get { return m_cache; }
        }

        public long ParentItemId
        {
            set { m_parentItemId = value; }
            get { return m_parentItemId; }
        }

        public string ParentItemGuid
        {
            set { m_parentItemGuid = value; }
            get { return m_parentItemGuid; }
        }

        public string Remark
        {
            set { m_remark = value; }
            get { return m_remark; }
        }

        public DateTime StartTime
        {
            set { m_startTime = value; }
            get { return m_startTime; }
        }

        public DateTime LastUpdatedTime
        {
            set { m_lastUpdatedTime = value; }
            get { return m_lastUpdatedTime; }
        }

        public DateTime EndTime
        {
            set { m_endTime = value; }
            get { return m_endTime; }
        }

        public string PicNum
        {
            set { m_picNum = value; }
            get { return m_picNum; }
        }

        public long BatchNum
        {
            set { m_batchNum = value; }
            get { return m_batchNum; }
        }

        public long BomItemType
        {
            set { m_bomItemType = value; }
            get { return m_bomItemType; }
        }

        public long BillSequenceId
        {
            set { m_billSequenceId = value; }
            get { return m_billSequenceId; }
        }

        public long OperationSeqNum
        {
            set { m_operationSeqNum = value; }
            get { return m_operationSeqNum; }
        }

        public long RoutingSeqId
        {
            set { m_routingSeqId = value; }
            get { return m_routingSeqId; }
        }

        public long OrgId
        {
            set { m_orgId = value; }
            get { return m_orgId; }
        }

        public long DepartmentId
        {
            set { m_departmentId = value; }
            get { return m_departmentId; }
        }

        public string DepartmentCode
        {
            set { m_departmentCode = value; }
            get { return m_departmentCode; }
        }

        public string DeptDesc
        {
            set { m_deptDesc = value; }
            get { return m_deptDesc; }
        }

        public long StructTypeId
        {
            set { m_structTypeId = value; }
            get { return m_structTypeId; }
        }

        public string BomDesignator
        {
            set { m_bomDesignator = value; }
            get { return m_bomDesignator; }
        }

        public string OrgNum
        {
            set { m_orgNum = value; }
            get { return m_orgNum; }
        }

        public string PBSPlaceCode
        {
            set { m_pbsPlaceCode = value; }
            get { return m_pbsPlaceCode; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Does nothing itself; each field keeps its declared default until a setter is called.
        /// </summary>
        public CPBSNode() { }
        #endregion
    }
}
