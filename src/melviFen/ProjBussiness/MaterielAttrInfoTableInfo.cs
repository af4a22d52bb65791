/*
 * Gathers, as compile-time constants, the table and column names for materiel attribute rows, so
 * SQL text built elsewhere can share one spelling of each name.
 */
using System;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 物料分组属性表关键列常量
    /// </summary>
    public sealed class MaterielAttrInfoTableInfo
    {
        /// <summary>
        /// The _V name is the ERP-side view and the _T name the local table, the same pairing used
        /// for PBS structures.
        /// </summary>
        public const String Erp_TableName = "CUX_CAD_ITEM_ATTRIBUTES_V";
        public const String Local_TableName = "CUX_CAD_ITEM_ATTRIBUTES_T";

        public const String ColAttrGroupId = "ATTRIBUTE_GROUP_ID_GUI";
        public const String ColRowId = "ROW_ID";
        public const String ColSuquence = "SEQUENCE_GUI";
        public const String ColAttrName = "ATTRIBUTE_NAME";
        public const String ColAttrDisplayName = "USER_ATTRIBUTE_NAME_GUI";
        public const String ColDataType = "DATA_TYPE";

        public const String ColLastUpdatedTime = "LAST_UPDATE_DATE";       
    }
}
