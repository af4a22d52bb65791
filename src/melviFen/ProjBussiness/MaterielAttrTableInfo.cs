namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 物料属性数据表
    /// </summary>
    public sealed class MaterielAttrTableInfo
    {
        #region 成员变量
        /// <summary>
        /// Name of the ERP view; the local copy differs only in its _T suffix.
        /// </summary>
        public const string Erp_TableName = "CUX_CAD_ITEM_ATTR_VALUES_V";

        public const string Local_TableName = "CUX_CAD_ITEM_ATTR_VALUES_T";

        /// <summary>
        /// 主键
        /// </summary>
        public const string ColRowId = "ROW_ID";

        /// <summary>
        /// 物料ID
        /// </summary>
        public const string ColMaterielId = "INVENTORY_ITEM_ID";

        /// <summary>
        /// 物料类别ID
        /// </summary>
        public const string ColMaterielGroupId = "ITEM_CATALOG_GROUP_ID";

        /// <summary>
        /// 物料类别名称(属性)
        /// </summary>
        public const string ColAttrName = "ATTRIBUTE_NAME";

        /// <summary>
        /// 物料类别属性组ID 
        /// </summary>
        public const string ColAttrGroupId = "ATTRIBUTE_GROUP_ID";

        /// <summary>
        /// 物料类别属性显示名 
        /// </summary>
        public const string ColAttrDisplayName = "USER_ATTRIBUTE_NAME";

        /// <summary>
        /// 物料类别属性组显示名 
        /// </summary>
        public const string ColAttrGroupName = "USER_GROUP_NAME";

        /// <summary>
        /// 属性值 
        /// </summary>
        public const string ColAttrValue = "USER_ATTRIBUTE_VALUE";

        /// <summary>
        /// 最后更新日期
        /// </summary>
        public const string ColLastUpdatedTime = "LAST_UPDATE_DATE";



        #endregion

        #region 构造函数
        public MaterielAttrTableInfo() { }
        #endregion
    }
}
