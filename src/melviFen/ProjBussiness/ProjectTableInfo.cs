namespace melviFen.ProjBussiness
{
    /// <summary>
    /// Column names shared by the ERP table and the local table. DownLoadProject copies between the
    /// two by these names, so a renamed column must exist on both sides.
    /// </summary>
    public sealed class ProjectTableInfo
    {
        /// <summary>
        /// Read in ERP mode and used as the source of the copy, reached through the ERPLINK link.
        /// </summary>
        public const string Erp_TableName = "CUX_CAD_PROJECTS_V";
        /// <summary>
        /// Also used directly by DownLoadProject and GetLastLoadedTimeByProjectId, whatever OptType
        /// is. Only this table carries LAST_LOADED_DATE.
        /// </summary>
        public const string Local_TableName = "CUX_CAD_PROJECTS_T";
        /// <summary>
        /// 项目编号
        /// </summary>
        public const string ColId = "PROJECT_ID";
        /// <summary>
        /// 项目番号
        /// </summary>
        public const string ColNumber = "PROJECT_NUMBER";
        /// <summary>
        /// 项目名称
        /// </summary>
        public const string ColName = "NAME";
        /// <summary>
        /// 项目中文名全称
        /// </summary>
        public const string ColFullName = "LONG_NAME";
        /// <summary>
        /// 项目类型
        /// </summary>
        public const string ColProjectType = "PROJECT_TYPE";
        /// <summary>
        /// 项目集名称
        /// </summary>
        public const string ColProjectSet = "PROJECT_SET";
        /// <summary>
        /// 父项目ID
        /// </summary>
        public const string ColParentId = "PARENT_PROJECT_ID";
        /// <summary>
        /// 项目启动日期
        /// </summary>
        public const string ColActiveTime = "START_DATE";
        /// <summary>
        /// 项目结束日期
        /// </summary>
        public const string ColEndTime = "COMPLETION_DATE";
        /// <summary>
        /// 项目的最近更新时间
        /// </summary>
        public const string ColLastUpdatedTime = "LAST_UPDATE_DATE";
        /// <summary>
        /// 父项目名称
        /// </summary>
        public const string ColParentName = "PARENT_PROJECT_NAME";
        /// <summary>
        /// 父项目番号
        /// </summary>
        public const string ColParentNumber = "PARENT_PROJECT_NUMBER";
        /// <summary>
        /// 客户ID
        /// </summary>
        public const string ColCustomerId = "CUSTOMER_ID";
        /// <summary>
        /// 客户名称
        /// </summary>
        public const string ColCustomName = "CUSTOMER_NAME";
        /// <summary>
        /// 客户编码
        /// </summary>
        public const string ColCustomNumber = "CUSTOMER_NUMBER";
        /// <summary>
        /// 作业单位
        /// </summary>
        public const string ColOrgId = "ORG_ID";
        /// <summary>
        /// 实施组织ID
        /// </summary>
        public const string ColCarryOutOrgId = "CARRYING_OUT_ORGANIZATION_ID";
        /// <summary>
        /// 本地数据库中的项目信息，加载到本地读过去的时间字段
        /// </summary>
        public const string ColLastLoadedTime = "LAST_LOADED_DATE";

    }
}
