namespace melviFen.ProjBussiness
{
    /// <summary>
    /// Project set of a customer. CustomerId starts at long.MaxValue, which stands for "not set".
    /// </summary>
    public class CProjectSet
    {
        #region 成员变量
        private string m_name;

        private long m_customerId = long.MaxValue;
        #endregion

        #region public 属性
        public string Name
        {
            set { m_name = value; }
            get { return m_name; }
        }

        public long CustomerId
        {
            set { m_customerId = value; }
            get { return m_customerId; }
        }
        #endregion
    }
}
