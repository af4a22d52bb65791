/*
 * Names the ERP view and the local table for organizations, plus their update-date and
 * organization-ID columns.
 */
using zallaNo.Common;

namespace melviFen.ProjBussiness
{
    public sealed class OrginationTableInfo
    {
        public const string Erp_TableName = @"CUX_CAD_ORGANIZATION_V";
        public const string Local_TableName = @"CUX_CAD_ORGANIZATION_T";

        public const string ColLastUpdatedTime = @"LAST_UPDATE_DATE";
        public const string ColOrgId = @"ORGANIZATION_ID";

    }
}
