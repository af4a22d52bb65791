/*
 * Names the ERP view and local table for material attribute groups and their columns, which have
 * the same names on both sides. CDownLoadMaterielData builds its attribute-group filters from
 * these constants.
 */
using zallaNo.Common;

namespace melviFen.ProjBussiness
{
    public sealed class MaterielAttrGroupTableInfo
    {
        public  const string Erp_TableName = @"CUX_CAD_CATALOG_ATTR_GROUPS_V";
        public  const string Local_TableName = @"CUX_CAD_CATALOG_ATTR_GROUPS_T";

        public const string ColAssociationId = @"ASSOCIATION_ID";
        /// <summary>
        /// This classification code column holds the material group ID that the downloads filter
        /// on.
        /// </summary>
        public const string ColMaterielGroupId = @"CLASSIFICATION_CODE";
        public const string ColAttrGroupId = @"ATTR_GROUP_ID";
        public const string ColDisplayName = @"ATTR_GROUP_DISP_NAME";
        public const string ColLastUpdatedTime = @"LAST_UPDATE_DATE";
        public const string ColEnabledFlag = @"ENABLED_CODE";
        public const string ColAttrGroupType = @"ATTR_GROUP_TYPE";
        public const string ColAttrGroupName = @"ATTR_GROUP_NAME";
        public const string ColClassificationMeaning = @"CLASSIFICATION_MEANING";
    }
}
