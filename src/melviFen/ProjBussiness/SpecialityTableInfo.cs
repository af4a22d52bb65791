/*
 * Constants naming the ERP view and local table for speciality data, plus its code and last-update
 * columns.
 */
using System;

namespace melviFen.ProjBussiness
{
    public sealed class SpecialityTableInfo
    {
        public const String Erp_TableName = "CUX_CAD_SPECIALITY_V";
        public const String Local_TableName = "CUX_CAD_SPECIALITY_T";

        public const String ColLastUpdatedTime = "LAST_UPDATE_DATE";

        public const String ColSpecialityCode = "SPECIALITY_CODE";
    }
}
