namespace melviFen.ProjBussiness
{
	/// <summary>
	/// Table and column names for deliverables. The ERP table and the local table use the same
	/// column names, so one constant serves both sources.
	/// </summary>
	public sealed class DeliverableTableInfo
	{
		/// <summary>
		/// ERP数据库中的表名称.
		/// </summary>
		public const string Erp_TableName = "CUX_CAD_DELIVERABLES_V";
		/// <summary>
		/// 本地数据库中的表名称.
		/// </summary>
		public const string Local_TableName = "CUX_CAD_DELIVERABLES_T";
		/// <summary>
		/// 项目编码
		/// </summary>
		public const string ColProjectNumber = "PROJECT_NUMBER";
		/// <summary>
		/// 任务类型
		/// </summary>
		public const string ColTaskType = "TASK_TYPE";
		/// <summary>
		/// 项目任务ID
		/// </summary>
		public const string ColProjElementId = "PROJ_ELEMENT_ID";
		/// <summary>
		/// 交付物编码
		/// </summary>
		public const string ColNumber = "DLV_NUMBER";
		/// <summary>
		/// 交付物名称
		/// </summary>
		public const string ColName = "DLV_NAME";
		/// <summary>
		/// 最近更新时间
		/// </summary>
		public const string ColLastUpdatedTime = "LAST_UPDATE_DATE";
        /// <summary>
        /// 项目名称
        /// </summary>
        public const string ColProjectName = "PROJECT_NAME";
        /// <summary>
        /// 项目ID
        /// </summary>
        public const string ColProjectId = "PROJECT_ID";
        /// <summary>
        /// 交付物类型ID
        /// </summary>
        public const string ColTypeId = "DLVR_TYPE_ID";
        /// <summary>
        /// 任务编码
        /// </summary>
        public const string ColElementNumber = "ELEMENT_NUMBER";

	}
}
