/*
 * Reads the customer, project set, parent project and child project levels of a project hierarchy
 * from the table that OptType selects. It builds SQL by string concatenation and maps each reader
 * row into objects, skipping null columns. Every reader is closed in finally, whether the read
 * succeeds or throws. It also copies one project from the ERP view into the local table in a
 * single ExecDataTran call and keeps a last-loaded time on local rows. Text values pass through
 * EscapeSqlText before being quoted; numeric ids are appended as they are.
 */
using System;
using System.Collections.Generic;
using System.Text;
using zallaNo.Common;
using System.Data;

namespace melviFen.ProjBussiness
{
    public class CProjectManager : CDataAccess
    {
        public CProjectManager(EDataOptType optType) : base(optType) { }

        protected override void SetOptTableNameByOptType(EDataOptType optType)
        {
            // Tests the OptType property rather than the parameter; both agree because the setter
            // stores the value before calling this method.
            if (OptType == EDataOptType.eOptErpServerData)
            {
                OptTableName = ProjectTableInfo.Erp_TableName;
            }
            else
            {
                OptTableName = ProjectTableInfo.Local_TableName;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Example: O'Brien becomes O''Brien inside the quotes. A null stays null, and
            // concatenating null into the SQL adds nothing, so the comparison becomes = ''.
            return value.Replace("'", "''");
        }

        /// <summary>
		/// 获取父项目的所有子项目
		/// </summary>
		/// <param name="parProject"></param>
		/// <returns></returns>
		public List<CProject> GetChildProjectsForParent(CParentProject parProject)
		{
			StringBuilder builSeleSqlCondition = new StringBuilder(200);
			builSeleSqlCondition.Append(ProjectTableInfo.ColParentId);
			// An Id of long.MaxValue means no parent and becomes "is null", since "= NULL" never
			// matches in SQL. Example condition: PARENT_PROJECT_ID = 42 and PROJECT_SET = 'S1' and
			// CUSTOMER_ID = 7.
			if (parProject.Id == long.MaxValue)
			{
				builSeleSqlCondition.Append(" is null");
			}
			else
			{
				builSeleSqlCondition.Append(" = " + parProject.Id);
			}
			builSeleSqlCondition.Append(" and ");
			builSeleSqlCondition.Append(ProjectTableInfo.ColProjectSet + " = '" + EscapeSqlText(parProject.ProjectSetName) + "'");
			builSeleSqlCondition.Append(" and ");
			builSeleSqlCondition.Append(ProjectTableInfo.ColCustomerId + " = " + parProject.CustomerId);

			return QueryProjects(builSeleSqlCondition.ToString());
		}
		/// <summary>
		/// 从交付物表中获取不重复的项目客户
		/// </summary>
		/// <returns></returns>
		public List<CCustomer> GetAllCustomer()
		{
			// Distinct applies to the id and name pair, so a customer id stored with two different
			// names yields two entries.
			string strSql = "select distinct " + ProjectTableInfo.ColCustomerId + "," +
				ProjectTableInfo.ColCustomName + " from " + OptTableName;

			IDataReader dataReader = null;
			List<CCustomer> customerList = new List<CCustomer>();
			try
			{
				dataReader = GetDataReader(strSql);
				if (dataReader != null)
				{
					while (dataReader.Read())
					{
						CCustomer cus = GetCustomerFromDataReader(dataReader);
						customerList.Add(cus);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}
			return customerList;
		}
		/// <summary>
		/// 获取指定客户的所有项目集
		/// </summary>
		/// <param name="customerId"></param>
		/// <returns></returns>
		public List<CProjectSet> GetProjectedSetByCustomId(long customerId)
		{
			string strSql = "select distinct " + ProjectTableInfo.ColProjectSet + " from " + OptTableName
				+ " where " + ProjectTableInfo.ColCustomerId + " = " + customerId;

			IDataReader dataReader = null;
			List<CProjectSet> projSetList = new List<CProjectSet>();
			try
			{
				dataReader = GetDataReader(strSql);
				if (dataReader != null)
				{
					int iOrd;
					while (dataReader.Read())
					{
						iOrd = dataReader.GetOrdinal(ProjectTableInfo.ColProjectSet);
						// Rows with a null project set are skipped, so the list can be shorter
						// than the number of rows read.
						if (!dataReader.IsDBNull(iOrd))
						{
							CProjectSet projSet = new CProjectSet();
							projSet.CustomerId = customerId;
							projSet.Name = dataReader.GetString(iOrd);
							projSetList.Add(projSet);
						}
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}
			return projSetList;
		}
		public List<CParentProject> GetParentProjectsForProjectSet(CProjectSet projectSet)
		{
			return GetParentProjectsForProjectSet(projectSet.CustomerId, projectSet.Name);
		}
		/// <summary>
		/// 获取项目集的父项目
		/// </summary>
		/// <param name="customerId"></param>
		/// <param name="projectSetName"></param>
		/// <returns></returns>
		public List<CParentProject> GetParentProjectsForProjectSet(long customerId, string projectSetName)
		{
			// The two hard-coded columns carry the same names as ColParentId and ColParentName,
			// which GetParentProjectFromDataReader looks up.
			string strSql = "select distinct PARENT_PROJECT_ID,PARENT_PROJECT_NAME from " + OptTableName +
				" where " + ProjectTableInfo.ColCustomerId + " = " + customerId +
				" and " + ProjectTableInfo.ColProjectSet + " = " + "'" + EscapeSqlText(projectSetName) + "'";

			IDataReader dataReader = null;
			// Stays null when GetDataReader returns null; otherwise an empty or filled list is
			// returned, unlike the other queries here, which always return a list.
			List<CParentProject> parProjList = null;
			try
			{
				dataReader = GetDataReader(strSql);
				if (dataReader != null)
				{
					parProjList = new List<CParentProject>();
					while (dataReader.Read())
					{
						CParentProject parProj = GetParentProjectFromDataReader(dataReader);
						// The selected columns carry no customer or set, so both are copied from
						// the arguments; GetChildProjectsForParent needs them to build its
						// condition.
						parProj.CustomerId = customerId;
						parProj.ProjectSetName = projectSetName;
						parProjList.Add(parProj);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}
			return parProjList;
		}
		/// <summary>
		/// 查询项目集信息
		/// </summary>
		/// <param name="strSubSQL">匹配项目集的子SQL</param>
		/// <returns>ProjectTreeInfo集合</returns>
		public List<CProject> QueryProjects(string strSubSQL)
		{
			StringBuilder sqlBuilder = new StringBuilder(1000);
			sqlBuilder.Append("Select distinct ");
			sqlBuilder.Append(ProjectTableInfo.ColId);
			sqlBuilder.Append(",");
			sqlBuilder.Append(ProjectTableInfo.ColNumber);
			sqlBuilder.Append(",");
			sqlBuilder.Append(ProjectTableInfo.ColName);
			sqlBuilder.Append(",");
			sqlBuilder.Append(ProjectTableInfo.ColParentId);
			sqlBuilder.Append(",");
			sqlBuilder.Append(ProjectTableInfo.ColParentName);
			sqlBuilder.Append(",");
			sqlBuilder.Append(ProjectTableInfo.ColProjectSet);
			sqlBuilder.Append(",");
			sqlBuilder.Append(ProjectTableInfo.ColCustomerId);
			sqlBuilder.Append(",");
			sqlBuilder.Append(ProjectTableInfo.ColCustomName);
			sqlBuilder.Append(" from ");
			sqlBuilder.Append(OptTableName);
			sqlBuilder.Append(" where ");
			// strSubSQL is appended raw after where, so it must be a complete, non-empty condition
			// that does its own quoting.
			sqlBuilder.Append(strSubSQL);

			return GetProjectsFromDB(sqlBuilder.ToString());
		}

		private List<CProject> GetProjectsFromDB(string strSQL)
		{
			IDataReader dataReader = null;
			List<CProject> projTreeInfoList = null;
			projTreeInfoList = new System.Collections.Generic.List<CProject>();
			try
			{
				dataReader = GetDataReader(strSQL);
				if (dataReader != null)
				{
					while (dataReader.Read())
					{
						CProject proj = GetProjectFromDataReader(dataReader);
						projTreeInfoList.Add(proj);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}
			return projTreeInfoList;
		}
        /// <summary>
        /// 判断ERP中是否存在指定的项目
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public bool ProjectIsExisted(long projectId)
        {
            int count = 0;
            // The alias count is the name GetOrdinal looks up below; any positive count, not only
            // 1, reports the project as existing.
            string strSql = "select count(*) as count " + " from " + OptTableName +
                " where " + ProjectTableInfo.ColId + " = " + projectId;
            IDataReader dataReader = null;
            try
            {
                dataReader = GetDataReader(strSql);
                if ((dataReader != null) && (dataReader.Read()))
                {
                    int ord = dataReader.GetOrdinal("count");
                    if (!dataReader.IsDBNull(ord))
                    {
                        count = dataReader.GetInt32(ord);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }
            if (count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据项目ID下载项目
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public void DownLoadProject(long projectId)
        {
            StringBuilder sbSql = new StringBuilder(1000);
            
            //删除历史的
            sbSql.Append(string.Format("delete from {0}", ProjectTableInfo.Local_TableName));
            // Deleting first lets a repeated download replace the local row instead of adding
            // another. Both table names are fixed here, whatever OptType is.
            sbSql.Append(" where " + ProjectTableInfo.ColId + " = " + projectId);
            sbSql.Append(";");
            //插入新的
            string fieldNameList = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19}",
                ProjectTableInfo.ColOrgId, ProjectTableInfo.ColId, ProjectTableInfo.ColNumber, ProjectTableInfo.ColName, ProjectTableInfo.ColFullName,
                ProjectTableInfo.ColProjectType, ProjectTableInfo.ColCustomName, ProjectTableInfo.ColProjectSet, ProjectTableInfo.ColParentId,
                ProjectTableInfo.ColActiveTime, ProjectTableInfo.ColEndTime, ProjectTableInfo.ColLastUpdatedTime,
                ProjectTableInfo.ColParentName, ProjectTableInfo.ColParentNumber, ProjectTableInfo.ColCustomerId,
                ProjectTableInfo.ColCustomNumber, ProjectTableInfo.ColCarryOutOrgId, "REGION",
                "ENGLISH_SHORT_NAME", "ENGLISH_LONG_NAME");
            sbSql.Append(string.Format("insert into {0}", ProjectTableInfo.Local_TableName));
            sbSql.Append("(" + fieldNameList + ")");
            sbSql.Append(" select distinct "); //注意：查询ERP信息时，distinct是必需的
            // Prefixing each column with t. reuses one list for both sides, so the insert and
            // select columns line up: ORG_ID,PROJECT_ID becomes t.ORG_ID,t.PROJECT_ID across all
            // twenty.
            sbSql.Append("t." + fieldNameList.Replace(",", ",t."));
            // The source is the ERP view, read through the ERPLINK database link and filtered to
            // the one project id.
            sbSql.Append(string.Format(" from {0}@ERPLINK t ", ProjectTableInfo.Erp_TableName));
            sbSql.Append(" where "); //项目的信息
            sbSql.Append("t." + ProjectTableInfo.ColId + " = " + projectId);            

            // The delete and the insert go in one semicolon-joined string, so the old row is
            // removed in the same ExecDataTran call that inserts the new one.
            TDBOperate.ExecDataTran(sbSql.ToString());
        }
        /// <summary>
        /// 更新本地数据库中的项目信息，加载到本地读过去的时间字段.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="loadedTime"></param>
        /// <returns></returns>
        public bool UpdateLoadedTimeForLocalProject(long projectId, DateTime loadedTime)
        {
            //只针对本地数据库进行修改
            if (OptType != EDataOptType.eOptLocalData)
            {
                return false;
            }
            // OptTableName is the local table here, because the guard above has ruled out the
            // other types.
            string strSql = "update " + OptTableName + " set " + ProjectTableInfo.ColLastLoadedTime + " = " +
                TCommFunction.DateTimeToSQLStr(loadedTime) + " where " + ProjectTableInfo.ColId + " = " + projectId;
            // Returns the result of ExecSingleSQL, which is true once the update has run.
            return ExecSingleSQL(strSql);
        }

        public DateTime GetLastLoadedTimeByProjectId(long projectId)
        {
            string strSql = "select " + ProjectTableInfo.ColLastLoadedTime + " from " +
                 ProjectTableInfo.Local_TableName + " where " + ProjectTableInfo.ColId + " = " + projectId;

            IDataReader dataReader = null;
            // DateTime.MinValue is returned when no row exists or the column is null, so callers
            // can test for it to detect that no time was recorded.
            DateTime lastLoadedTime = DateTime.MinValue;
            try
            {
                dataReader = GetDataReader(strSql);
                if ((dataReader != null) && (dataReader.Read()))
                {
                    int iOrd = dataReader.GetOrdinal(ProjectTableInfo.ColLastLoadedTime);
                    if (!dataReader.IsDBNull(iOrd))
                    {
                        lastLoadedTime = dataReader.GetDateTime(iOrd);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                }
            }

            return lastLoadedTime;
        }

        #region GetPorjetInfo

        /// <summary>
        /// Used by GetAllCustomer and reads only the id and name columns that its query selects.
        /// </summary>
        private CCustomer GetCustomerFromDataReader(IDataReader dbReader)
		{
			CCustomer customer = new CCustomer();
			// Each column is read only when not null, so a null leaves the object's default for
			// that field.
			int iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColCustomerId);
			if (!dbReader.IsDBNull(iOrd))
			{
				customer.Id = dbReader.GetInt64(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColCustomName);
			if (!dbReader.IsDBNull(iOrd))
			{
				customer.Name = dbReader.GetString(iOrd);
			}
			return customer;
		}
		private CParentProject GetParentProjectFromDataReader(IDataReader dbReader)
		{
			CParentProject parProject = new CParentProject();
			int iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColParentId);
			if (!dbReader.IsDBNull(iOrd))
			{
				parProject.Id = dbReader.GetInt64(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColParentName);
			if (!dbReader.IsDBNull(iOrd))
			{
				parProject.Name = dbReader.GetString(iOrd);
			}
			return parProject;
		}
		private CProject GetProjectFromDataReader(IDataReader dbReader)
		{
			// Maps the eight columns that QueryProjects selects; GetOrdinal throws for a name
			// missing from the result, so the select list and this mapping must change together.
			CProject proj = new CProject();
			int iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColId);
			if (!dbReader.IsDBNull(iOrd))
			{
				proj.Id = dbReader.GetInt64(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColName);
			if (!dbReader.IsDBNull(iOrd))
			{
				proj.Name = dbReader.GetString(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColNumber);
			if (!dbReader.IsDBNull(iOrd))
			{
				proj.Number = dbReader.GetString(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColParentId);
			if (!dbReader.IsDBNull(iOrd))
			{
				proj.ParentId = dbReader.GetInt64(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColParentName);
			if (!dbReader.IsDBNull(iOrd))
			{
				proj.ParentName = dbReader.GetString(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColProjectSet);
			if (!dbReader.IsDBNull(iOrd))
			{
				proj.ProjectSet = dbReader.GetString(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColCustomerId);
			if (!dbReader.IsDBNull(iOrd))
			{
				proj.CustomerId = dbReader.GetInt64(iOrd);
			}
			iOrd = dbReader.GetOrdinal(ProjectTableInfo.ColCustomName);
			if (!dbReader.IsDBNull(iOrd))
			{
				proj.CustomerName = dbReader.GetString(iOrd);
			}
			return proj;
		}
		#endregion
	}
}
