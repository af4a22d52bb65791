/*
 * Names the ERP view and the local table of materiel catalog groups, plus their key columns, as
 * constants. PARENT_CATALOG_GROUP_ID holds another group's ITEM_CATALOG_GROUP_ID, so groups form a
 * tree. The lower-case table names only match upper-case ones when used unquoted in Oracle SQL.
 */
using System;

namespace melviFen.ProjBussiness
{
    public sealed class MaterielGroupTableInfo
    {
        public const String Erp_TableName = "cux_cad_item_catalog_groups_v";
        public const String Local_TableName = "cux_cad_item_catalog_groups_T";

        public const String ColGroupId = "ITEM_CATALOG_GROUP_ID";
        public const String ColGroupName = "CATALOG_CATEGORY";
        public const String ColParentGroupId = "PARENT_CATALOG_GROUP_ID";
        
        public const String ColActiveTime = "START_DATE_ACTIVE";
        public const String ColLastUpdatedTime = "LAST_UPDATE_DATE";
        public const String ColEndTime = "END_DATE_ACTIVE";

        public const String ColEnableFlag = "ENABLED_FLAG";

        public const String ColLastLoadedTime = "LAST_LOADED_DATE";
    }
}
