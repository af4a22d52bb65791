/*
 * Base class for table access. The OptType setter calls the abstract SetOptTableNameByOptType so
 * each subclass picks its table name, and reads go to the ERP or the local connection by type. The
 * two write methods run only for local data and otherwise return false or 0 without touching the
 * database.
 */
using System;
using zallaNo.Common;
using System.Data;
using System.Windows.Forms;

namespace melviFen.ProjBussiness
{
	public abstract class CDataAccess
	{
		private EDataOptType m_optType = EDataOptType.eOptLocalData;
		/// <summary>
		/// 操作数据库的类型
		/// </summary>
		public EDataOptType OptType
		{
			get { return m_optType; }
			set
			{
				m_optType = value;
				SetOptTableNameByOptType(value);
			}
		}

		private string m_optTableName = string.Empty;
		protected string OptTableName
		{
			get { return m_optTableName; }
			set { m_optTableName = value; }
		}

		protected abstract void SetOptTableNameByOptType(EDataOptType optType);

        public CDataAccess(EDataOptType optType)
		{
			// Assigned through the property so the subclass override runs during base
			// construction, before the subclass constructor body; the override must not rely on
			// fields that body sets.
			OptType = optType;
		}

		protected IDataReader GetDataReader(string strSql)
		{
			// Only eOptErpServerData reads from the ERP connection; every other type reads locally.
			if (OptType == EDataOptType.eOptErpServerData)
			{
				return TDBOperate.CreateReader_ERP(strSql);
			}
			return TDBOperate.CreateReader(strSql);
		}
		/// <summary>
		/// 执行SQL
		/// </summary>
		/// <param name="strSQL">SQL语句</param>
		/// <returns></returns>
		/// <exception cref="System.Exception">操作不成功时会抛出异常</exception>
		public bool ExecSingleSQL(string strSQL)
		{
			try
			{
				if (OptType == EDataOptType.eOptLocalData)
				{
					TDBOperate.ExecData(strSQL);
					return true;
				}
				return false;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 使用事务执行SQL
		/// </summary>
		/// <param name="strSQLList">以分号分隔的SQL集合</param>
		/// <returns></returns>
		/// <exception cref="System.Exception">操作不成功时会抛出异常</exception>
		public int ExecMoreSQLs(string strSQLList)
		{
			try
			{
				if (OptType == EDataOptType.eOptLocalData)
				{
					return TDBOperate.ExecDataTran(strSQLList);
				}
				return 0;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
