namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 物料表信息
    /// </summary>
    public sealed class MaterielTableInfo
    {
        /// <summary>
        /// *****远程数据库服务器表定义开始 ******
        /// </summary>
        /// <summary>
        /// 物料表名
        /// </summary>
        public const string Erp_TableName = @"cux_cad_items_v";

        /// <summary>
        /// 本地数据库服务器表定义开始
        /// </summary>
        public const string Local_TableName = @"cux_cad_items_t";

        /// <summary>
        /// 物料ID
        /// </summary>
        public const string ColMaterielId = @"INVENTORY_ITEM_ID";

        /// <summary>
        /// 物料名称
        /// </summary>
        public const string ColMaterielName = @"ITEM_NAME";

        /// <summary>
        /// 物料编码
        /// </summary>
        public const string ColMaterielNumber = @"ITEM_NUMBER";


        /// <summary>
        /// 描述
        /// </summary>
        public const string ColDescription = @"DESCRIPTION";

        /// <summary>
        /// 主计量单位
        /// </summary>
        public const string ColPrimaryUnit = @"PRIMARY_UNIT_OF_MEASURE";

        /// <summary>
        /// 物料类型
        /// </summary>
        public const string ColMaterielType = @"ITEM_TYPE";

        /// <summary>
        /// 物料组
        /// </summary>
        public const string ColGroupId = @"ITEM_CATALOG_GROUP_ID";

        /// <summary>
        /// 物料组类别
        /// </summary>
        public const string ColMaterielCategory = @"ITEM_CATEGORY";

        /// <summary>
        /// 有效时间
        /// </summary>
        public const string ColActiveTime = @"START_DATE_ACTIVE";

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public const string ColLastUpdatedTime = @"LAST_UPDATE_DATE";

        /// <summary>
        /// 最终有效时间
        /// </summary>
        public const string ColEndTime = @"END_DATE_ACTIVE";

        /// <summary>
        /// 主计量单位代码
        /// </summary>
        public const string ColPrimaryUomCode = @"PRIMARY_UOM_CODE";


        /// <summary>
        /// 种类ID
        /// </summary>
        public const string ColCategoryId = @"CATEGORY_ID";

        /// <summary>
        /// 目录类别
        /// </summary>
        public const string ColCatalogCateGory = @"CATALOG_CATEGORY";
    }
}
