namespace melviFen.ProjBussiness
{
    /// <summary>
    /// BPS结构数据表
    /// </summary>
    public sealed class BPSStructureTableInfo
    {
        #region 成员变量
        /// <summary>
        /// Name of the ERP view; its local counterpart is Local_TableName.
        /// </summary>
        public const string Erp_TableName = "CUX_CAD_PBS_STRUCTURES_V";

        public const string Local_TableName = "CUX_CAD_PBS_STRUCTURES_T";

        /// <summary>
        /// 主键
        /// </summary>
        public const string ColBillSequenceId = "BILL_SEQUENCE_ID";

        /// <summary>
        /// 父物料ID
        /// </summary>
        public const string ColAssemblyItemId = "ASSEMBLY_ITEM_ID";

        /// <summary>
        /// PBS类型名称
        /// </summary>
        public const string ColStructureTypeName = "STRUCTURE_TYPE_NAME";

        /// <summary>
        /// PBS名称
        /// </summary>
        public const string ColStructName = "STRUCT_NAME";

        /// <summary>
        /// GUID值
        /// </summary>
        public const string ColGuid = "GUID";

        /// <summary>
        /// 子物料id
        /// </summary>
        public const string ColComponentItemId = "COMPONENT_ITEM_ID";

        /// <summary>
        /// 部门代码
        /// </summary>
        public const string ColDepartmentCode = "DEPARTMENT_CODE";

        /// <summary>
        /// BOM物料类型
        /// </summary>
        public const string ColBomItemType = "BOM_ITEM_TYPE";

        /// <summary>
        /// 计量单位代码
        /// </summary>
        public const string ColPrimaryUOMCode = "PRIMARY_UOM_CODE";

        /// <summary>
        /// 组件数量
        /// </summary>
        public const string ColComponentQuantity = "COMPONENT_QUANTITY";

        /// <summary>
        /// 开始日期
        /// </summary>
        public const string ColEffectivityDate = "EFFECTIVITY_DATE";

        /// <summary>
        /// 禁用日期
        /// </summary>
        public const string ColDisableTime = "DISABLE_DATE";

        /// <summary>
        /// 最近更新时间
        /// </summary>
        public const string ColLastUpdatedTime = "LAST_UPDATE_DATE";

        /// <summary>
        /// 操作顺序号
        /// </summary>
        public const string ColOperationSEQNum = "OPERATION_SEQ_NUM";

        /// <summary>
        /// 工艺路线序列ID
        /// </summary>
        public const string ColRoutingSequenceId = "ROUTING_SEQUENCE_ID";

        /// <summary>
        /// 组织ID
        /// </summary>
        public const string ColOranizationId = "ORGANIZATION_ID";

        /// <summary>
        /// 部门ID
        /// </summary>
        public const string ColDepartmentId = "DEPARTMENT_ID";

        /// <summary>
        /// 部门描述
        /// </summary>
        public const string ColDeptDesc = "DEPT_DESC";

        /// <summary>
        /// 结构类型ID
        /// </summary>
        public const string ColStructureTypeId = "STRUCTURE_TYPE_ID";

        /// <summary>
        /// BOM的版本号
        /// </summary>
        public const string ColAlternateBomDesignator = "ALTERNATE_BOM_DESIGNATOR";

        /// <summary>
        /// 父项的GUID
        /// </summary>
        public const string ColParentItemGuid = "PARENT_ITEM_GUID";

        /// <summary>
        /// 物料ID对应GUID
        /// </summary>
        public const string ColComponentItemGuid = "COMPONENT_ITEM_GUID";

        #endregion

        #region 构造函数
        public BPSStructureTableInfo() { }
        #endregion
    }
}
