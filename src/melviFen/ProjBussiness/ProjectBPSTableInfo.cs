/*
 * Names the ERP view and local table for project PBS rows and each of their columns, which have
 * the same names on both sides. CDownLoadProjectBPS uses these constants for the extension ID,
 * project ID, update date and the three fields it reads back into PBSPK. Its insert statement
 * writes the column lists out in full instead.
 */
using zallaNo.Common;

namespace melviFen.ProjBussiness
{
    /// <summary>
    /// 系统表常量定义
    /// </summary>
    public sealed class ProjectBPSTableInfo
    {
        public const string Erp_TableName = @"CUX_CAD_PROJECT_PBS_V";
        public const string Local_TableName = @"CUX_CAD_PROJECT_PBS_T";

        public const string ColExtensionId = @"EXTENSION_ID";
        public const string ColProjectNumber = @"PROJECT_NUMBER";
        public const string ColAssemblyItemId = @"ASSEMBLY_ITEM_ID";
        public const string ColStructureTypeName = @"STRUCTURE_TYPE_NAME";
        public const string ColStructName = @"STRUCT_NAME";
        /// <summary>
        /// Compared with &gt;= against the last load time, so rows updated exactly at that time are
        /// downloaded again.
        /// </summary>
        public const string ColLastUpdatedTime = @"LAST_UPDATE_DATE";
        public const string ColProjectId = @"PROJECT_ID";
        public const string ColAlternateBomDesignator = @"ALTERNATE_BOM_DESIGNATOR";
        public const string ColBillSequenceId = @"BILL_SEQUENCE_ID";
        public const string ColStructTypeIntName = @"STRUCT_TYPE_INT_NAME";
        public const string ColStructureTypeID = @"STRUCTURE_TYPE_ID";
        public const string ColAssemblyType = @"ASSEMBLY_TYPE";
        public const string ColCommonBillSequenceId = @"COMMON_BILL_SEQUENCE_ID";
        public const string ColSourceBillSequenceId = @"SOURCE_BILL_SEQUENCE_ID";
        public const string ColAssemblyItemGUID = @"ASSEMBLY_ITEM_GUID";
        public const string ColAssemblyItemNumber = @"ASSEMBLY_ITEM_NUMBER";
    }
}
