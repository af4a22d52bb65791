// Stand-in for System.Data.OracleClient (the .NET data provider for Oracle), which needs Oracle's
// client library and server. Only the members this code calls; the work is handed on to SQLite
// through Mono.Data.Sqlite:
// - Data Source is a SQLite file, or a TNS descriptor whose SERVICE_NAME or SID value is that file.
//   The other *.db files in its folder are its schemas (cux.db answers CUX.table).
// - create/drop database link attach/detach the target's file under the link's name and keep the
//   links in the main file, so later connections attach them again; name@LINK reads LINK.name.
// - The Oracle SQL the code writes is rewritten for SQLite by OracleSql.Translate.
// - Readers give NUMBER columns as decimal, DATE columns (stored as 'yyyy-MM-dd HH:mm:ss' text)
//   as DateTime and VARCHAR2 columns as string, and find columns by name in any case.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    /// <summary>
    /// Only Blob and VarChar exist here, while the real OracleType enum lists many Oracle types;
    /// the parameter constructors ignore the value anyway.
    /// </summary>
    public enum OracleType { Blob, VarChar }

    /// <summary>
    /// The real OracleException also gives the Oracle error number in its Code property; this one
    /// has no Code, and an ORA- number appears only in messages this stub writes itself, while
    /// wrapped SQLite errors keep SQLite's own text.
    /// </summary>
    public sealed class OracleException : DbException
    {
        internal OracleException(string message, Exception inner = null) : base(message, inner) { }

        internal static T Wrap<T>(Func<T> action)
        {
            try { return action(); }
            catch (Exception e) when (!(e is OracleException)) { throw new OracleException(e.Message, e); }
        }
    }

    public sealed class OracleConnection : Component
    {
        private const string Links = "main.ora_database_links";
        private SqliteConnection sqlite;

        public OracleConnection() : this("") { }
        public OracleConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }
        public ConnectionState State { get { return sqlite == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public void Open()
        {
            string file = DataFile(Regex.Match(ConnectionString ?? "", @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value);
            if (!File.Exists(file))
                throw new OracleException("ORA-12154: TNS:could not resolve the connect identifier specified: " + file);
            sqlite = new SqliteConnection("Data Source=" + file);
            try
            {
                OracleException.Wrap(() =>
                {
                    sqlite.Open();
                    Execute("pragma case_sensitive_like = on"); // as Oracle's LIKE
                    foreach (string schema in Directory.GetFiles(Path.GetDirectoryName(file), "*.db"))
                        if (schema != file) Attach(Path.GetFileNameWithoutExtension(schema), schema);
                    if (Rows("select 1 from main.sqlite_master where name = 'ora_database_links'").Count > 0)
                        foreach (object[] link in Rows("select name, target from " + Links))
                            if (File.Exists((string)link[1])) Attach((string)link[0], (string)link[1]);
                    return 0;
                });
            }
            catch { Close(); throw; }
        }

        public void Close()
        {
            if (sqlite != null) sqlite.Dispose();
            sqlite = null;
            InTransaction = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
                ConnectionString = "";
            }
            base.Dispose(disposing);
        }

        public OracleTransaction BeginTransaction()
        {
            Transact("begin", true);
            return new OracleTransaction(this);
        }

        internal bool InTransaction { get; private set; }

        internal void Transact(string sql, bool open)
        {
            OracleException.Wrap(() => Execute(sql));
            InTransaction = open;
        }

        internal SqliteConnection Live
        {
            get
            {
                if (sqlite == null) throw new InvalidOperationException("The connection is not open.");
                return sqlite;
            }
        }

        // A file path from a Data Source or a link's 'using' text: the SERVICE_NAME or SID of a TNS
        // descriptor, else the text itself, taken as the process sees it.
        private static string DataFile(string source)
        {
            Match tns = Regex.Match(source, @"\(\s*(?:SERVICE_NAME|SID)\s*=\s*([^)]*)\)", RegexOptions.IgnoreCase);
            string path = (tns.Success ? tns.Groups[1].Value : source).Trim().Replace('\\', '/');
            return path.Length == 0 ? path : Path.GetFullPath(path);
        }

        private void Attach(string name, string file)
        {
            Execute("attach database @p0 as \"" + name + "\"", file);
        }

        internal int Execute(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values)) return command.ExecuteNonQuery();
        }

        internal List<object[]> Rows(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
                return new OracleDataReader(command.ExecuteReader()).Rows;
        }

        private SqliteCommand Command(string sql, object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, Live);
            for (int i = 0; i < values.Length; i++) command.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
            return command;
        }

        // create database link "L" connect to U identified by "P" using 'target' / drop database link L;
        // null when the text is neither.
        internal int? DatabaseLink(string sql)
        {
            Match create = Regex.Match(sql, @"^\s*create\s+database\s+link\s+""?(\w+)""?\s+connect\s+to\s.*\susing\s+'([^']*)'\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Match drop = Regex.Match(sql, @"^\s*drop\s+database\s+link\s+""?(\w+)""?\s*$", RegexOptions.IgnoreCase);
            if (!create.Success && !drop.Success) return null;
            return OracleException.Wrap(() =>
            {
                // As Oracle's DDL does, this commits the work before it (SQLite cannot detach a
                // database that the open transaction has read).
                if (InTransaction) Execute("commit");
                try
                {
                    Execute("create table if not exists " + Links + " (name text primary key, target text)");
                    if (create.Success)
                    {
                        string name = create.Groups[1].Value.ToUpperInvariant(), file = DataFile(create.Groups[2].Value);
                        Execute("insert into " + Links + " values (@p0, @p1)", name, file);
                        if (File.Exists(file)) Attach(name, file);
                        return 0;
                    }
                    string link = drop.Groups[1].Value.ToUpperInvariant();
                    if (Execute("delete from " + Links + " where name = @p0", link) == 0)
                        throw new OracleException("ORA-02024: database link not found: " + link);
                    if (Rows("select 1 from pragma_database_list where name = @p0 collate nocase", link).Count > 0)
                        Execute("detach database \"" + link + "\"");
                    return 0;
                }
                finally
                {
                    if (InTransaction) Execute("begin");
                }
            });
        }

        // Takes a sequence's next value: reads its one row's nextval, then increments it.
        internal string NextVal(string sequence)
        {
            object value = Rows("select nextval from " + sequence)[0][0];
            Execute("update " + sequence + " set nextval = nextval + 1");
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Unlike the real OracleTransaction, which is a DbTransaction with a Connection property and
    /// Dispose, this class has only Commit and Rollback. They send commit or rollback on the shared
    /// SQLite connection and clear its InTransaction flag.
    /// </summary>
    public sealed class OracleTransaction
    {
        private readonly OracleConnection connection;

        internal OracleTransaction(OracleConnection connection) { this.connection = connection; }

        public void Commit() { connection.Transact("commit", false); }
        public void Rollback() { connection.Transact("rollback", false); }
    }

    public sealed class OracleParameter
    {
        /// <summary>
        /// The type and size are ignored here; the real OracleParameter keeps them in its
        /// OracleType and Size properties.
        /// </summary>
        public OracleParameter(string name, OracleType oracleType) { ParameterName = name; }
        public OracleParameter(string name, OracleType oracleType, int size) : this(name, oracleType) { }
        /// <summary>
        /// Of the remaining arguments only direction and value are kept, while the real class also
        /// keeps nullability, precision, scale, source column and source version; Run only reads
        /// Value, so output parameters never get a value back.
        /// </summary>
        public OracleParameter(string name, OracleType oracleType, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value) : this(name, oracleType)
        {
            Direction = direction;
            Value = value;
        }

        public string ParameterName { get; set; }
        public ParameterDirection Direction { get; set; }
        public object Value { get; set; }
    }

    public sealed class OracleCommand : Component
    {
        public OracleCommand() { }
        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OracleConnection Connection { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        /// <summary>
        /// Kept but never read: each command runs on the connection's single SQLite connection, and
        /// so inside whatever transaction that connection has begun, whereas the real provider uses
        /// this property to tie the command to the connection's transaction.
        /// </summary>
        public OracleTransaction Transaction { get; set; }
        public List<OracleParameter> Parameters { get; } = new List<OracleParameter>();

        public int ExecuteNonQuery()
        {
            return (int)Run(false);
        }

        public OracleDataReader ExecuteReader()
        {
            return (OracleDataReader)Run(true);
        }

        private object Run(bool query)
        {
            SqliteConnection sqlite = Connection.Live;
            // The real provider runs stored procedures; here any StoredProcedure command fails
            // with this ORA-06550 text before anything reaches SQLite.
            if (CommandType == CommandType.StoredProcedure)
                throw new OracleException("ORA-06550: stored procedures are not supported here: " + CommandText);
            int? link = query ? null : Connection.DatabaseLink(CommandText);
            if (link != null) return link.Value;
            return OracleException.Wrap<object>(() =>
            {
                using (SqliteCommand command = new SqliteCommand(OracleSql.Translate(CommandText, Connection), sqlite))
                {
                    // Oracle reads an empty string as NULL.
                    foreach (OracleParameter p in Parameters)
                        command.Parameters.Add(new SqliteParameter(":" + p.ParameterName.TrimStart(':'), "".Equals(p.Value) ? DBNull.Value : p.Value));
                    if (!query) return command.ExecuteNonQuery();
                    return new OracleDataReader(command.ExecuteReader());
                }
            });
        }
    }

    public sealed class OracleDataAdapter : Component
    {
        private readonly OracleCommand command;

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            command = new OracleCommand(selectCommandText, selectConnection);
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return Fill(dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable));
        }

        public int Fill(DataTable dataTable)
        {
            OracleDataReader reader = command.ExecuteReader();
            for (int i = 0; i < reader.FieldCount; i++)
                if (!dataTable.Columns.Contains(reader.GetName(i))) dataTable.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
            while (reader.Read())
            {
                DataRow row = dataTable.NewRow();
                for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.GetValue(i);
                dataTable.Rows.Add(row);
            }
            dataTable.AcceptChanges();
            return reader.Rows.Count;
        }
    }

    // The rows are read in full when the command runs, so no SQLite statement stays open (and holds
    // its files) while the code keeps a reader.
    public sealed class OracleDataReader : IDataReader
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly Regex DateText = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$");
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly string[] names;
        private readonly char[] kinds; // D date, N number, S string, ? by value (an expression)
        private int row = -1;

        internal readonly List<object[]> Rows = new List<object[]>();

        internal OracleDataReader(SqliteDataReader reader)
        {
            using (reader)
            {
                names = new string[reader.FieldCount];
                kinds = new char[reader.FieldCount];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = reader.GetName(i);
                    string type = reader.GetDataTypeName(i).ToUpperInvariant();
                    kinds[i] = type == "" ? '?' : Regex.IsMatch(type, "DATE|TIME") ? 'D'
                        : Regex.IsMatch(type, "NUM|INT|DEC|REAL|FLOA|DOUB") ? 'N' : type.Contains("BLOB") ? '?' : 'S';
                }
                while (reader.Read())
                {
                    object[] values = new object[names.Length];
                    for (int i = 0; i < values.Length; i++)
                    {
                        // A DATE text that Mono.Data.Sqlite cannot read is kept as text.
                        try { values[i] = reader.GetValue(i); }
                        catch (FormatException) { values[i] = reader.GetString(i); }
                    }
                    Rows.Add(values);
                }
            }
        }

        public int FieldCount { get { return names.Length; } }
        public bool HasRows { get { return Rows.Count > 0; } }
        public bool IsClosed { get; private set; }
        public object this[int i] { get { return GetValue(i); } }
        public object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public bool Read()
        {
            return !IsClosed && ++row < Rows.Count;
        }

        public void Close() { IsClosed = true; }
        public void Dispose() { Close(); }

        public string GetName(int i) { return names[i]; }

        public int GetOrdinal(string name)
        {
            for (int i = 0; i < names.Length; i++)
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public bool IsDBNull(int i) { return Rows[row][i] is DBNull; }

        public object GetValue(int i)
        {
            object value = Rows[row][i];
            if (value is DBNull || value is byte[]) return value;
            char kind = kinds[i] != '?' ? kinds[i] : value is long || value is double ? 'N' : DateText.IsMatch(value.ToString()) ? 'D' : 'S';
            if (kind == 'D') return GetDateTime(i);
            if (kind == 'N') return GetDecimal(i);
            return value is DateTime ? ((DateTime)value).ToString(DateFormat, Invariant) : Convert.ToString(value, Invariant);
        }

        public Type GetFieldType(int i)
        {
            if (kinds[i] != '?') return kinds[i] == 'D' ? typeof(DateTime) : kinds[i] == 'N' ? typeof(decimal) : typeof(string);
            int current = row;
            try
            {
                for (row = 0; row < Rows.Count; row++)
                    if (!IsDBNull(i)) return GetValue(i).GetType();
                return typeof(string);
            }
            finally { row = current; }
        }

        public string GetString(int i)
        {
            object value = GetValue(i);
            return value is DateTime ? ((DateTime)value).ToString(DateFormat, Invariant) : Convert.ToString(value, Invariant);
        }

        public DateTime GetDateTime(int i)
        {
            object value = Rows[row][i];
            return value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, Invariant), Invariant);
        }

        public decimal GetDecimal(int i)
        {
            object value = Rows[row][i];
            return value is string ? decimal.Parse((string)value, NumberStyles.Float, Invariant) : Convert.ToDecimal(value, Invariant);
        }

        public int GetInt32(int i) { return (int)GetDecimal(i); }
        public long GetInt64(int i) { return (long)GetDecimal(i); }

        // IDataReader members that this code does not call.
        int IDataReader.Depth { get { return 0; } }
        int IDataReader.RecordsAffected { get { return -1; } }
        bool IDataReader.NextResult() { return false; }
        /// <summary>
        /// These members throw NotSupportedException here, while the real OracleDataReader
        /// implements them: schema table, typed getters and GetValues.
        /// </summary>
        DataTable IDataReader.GetSchemaTable() { throw new NotSupportedException(); }
        bool IDataRecord.GetBoolean(int i) { throw new NotSupportedException(); }
        byte IDataRecord.GetByte(int i) { throw new NotSupportedException(); }
        long IDataRecord.GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        char IDataRecord.GetChar(int i) { throw new NotSupportedException(); }
        long IDataRecord.GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        IDataReader IDataRecord.GetData(int i) { throw new NotSupportedException(); }
        string IDataRecord.GetDataTypeName(int i) { throw new NotSupportedException(); }
        double IDataRecord.GetDouble(int i) { throw new NotSupportedException(); }
        float IDataRecord.GetFloat(int i) { throw new NotSupportedException(); }
        Guid IDataRecord.GetGuid(int i) { throw new NotSupportedException(); }
        short IDataRecord.GetInt16(int i) { throw new NotSupportedException(); }
        int IDataRecord.GetValues(object[] values) { throw new NotSupportedException(); }
    }

    // Rewrites the Oracle SQL this code writes into SQLite SQL. String literals are set aside first,
    // so only the SQL text around them is rewritten.
    internal static class OracleSql
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        // from T [alias] [where W] start with S connect by prior a = b: T is replaced by the rows the
        // walk reaches (a recursive CTE), and W filters them afterwards, as Oracle applies it.
        private static readonly Regex ConnectBy = new Regex(
            @"\bfrom\s+([\w.]+)(?:\s+(?!where\b|start\b)(\w+))?\s+(?:where\s+((?:(?!\bfrom\b).)*?)\s+)?" +
            @"start\s+with\s+(.*?)\s+connect\s+by\s+prior\s+(?:\w+\.)?(\w+)\s*=\s*(?:\w+\.)?(\w+)", Options);

        internal static string Translate(string sql, OracleConnection connection)
        {
            List<string> literals = new List<string>();
            string text = Regex.Replace(sql, "'(?:[^']|'')*'", m => { literals.Add(m.Value); return "\u0001" + (literals.Count - 1) + "\u0002"; });
            text = text.Replace('\u3000', ' ');
            text = Regex.Replace(text, @"\bto_date\s*\(\s*\u0001(\d+)\u0002\s*,\s*\u0001(\d+)\u0002\s*\)",
                m => ToDate(literals[int.Parse(m.Groups[1].Value)], literals[int.Parse(m.Groups[2].Value)]), Options);
            text = Regex.Replace(text, @"\bsysdate\b", "strftime('%Y-%m-%d %H:%M:%S','now','localtime')", Options);
            text = Regex.Replace(text, @"\bnvl\s*\(", "ifnull(", Options);
            text = Regex.Replace(text, @"\b(\w+)@(\w+)", "$2.$1");
            text = Regex.Replace(text, @"\b((?:\w+\.)?\w+)\.nextval\b", m => connection.NextVal(m.Groups[1].Value), Options);
            // SELECT A.*, rownum r FROM (...) A WHERE rownum <= n
            text = Regex.Replace(text, @"\bwhere\s+rownum\s*<=\s*(\d+)", "limit $1", Options);
            text = Regex.Replace(text, @"\brownum\b", "row_number() over ()", Options);
            text = ConnectBy.Replace(text, m =>
            {
                string table = m.Groups[1].Value, alias = m.Groups[2].Success ? m.Groups[2].Value : table.Substring(table.LastIndexOf('.') + 1);
                return "from (with recursive connect_by_ as (select * from " + table + " " + alias + " where " + m.Groups[4].Value +
                    " union select " + alias + ".* from " + table + " " + alias + " join connect_by_ on connect_by_." + m.Groups[5].Value +
                    " = " + alias + "." + m.Groups[6].Value + ") select * from connect_by_) " + alias +
                    (m.Groups[3].Success ? " where " + m.Groups[3].Value : "");
            });
            // Oracle reads the empty string '' as NULL.
            return Regex.Replace(text, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)] == "''" ? "NULL" : literals[int.Parse(m.Groups[1].Value)]);
        }

        // to_date('2024-3-7 9:5:0','YYYY-MM-DD HH24:MI:SS') gives the stored text '2024-03-07 09:05:00'.
        private static string ToDate(string value, string format)
        {
            // Only these format elements are recognised, while Oracle's TO_DATE accepts many more;
            // HH is also read as HH24 below, whereas Oracle's HH is the 12-hour clock.
            MatchCollection fields = Regex.Matches(format.ToUpperInvariant(), "YYYY|MM|DD|HH24|HH|MI|SS");
            MatchCollection numbers = Regex.Matches(value, @"\d+");
            int[] parts = { 1, 1, 1, 0, 0, 0 };
            if (fields.Count != numbers.Count) throw new OracleException("ORA-01861: literal does not match format string: " + value);
            for (int i = 0; i < fields.Count; i++)
                parts[Array.IndexOf(new[] { "YYYY", "MM", "DD", "HH24", "MI", "SS" }, fields[i].Value == "HH" ? "HH24" : fields[i].Value)] = int.Parse(numbers[i].Value);
            return OracleException.Wrap(() => new DateTime(parts[0], parts[1], parts[2], parts[3], parts[4], parts[5]))
                .ToString("\\'yyyy-MM-dd HH:mm:ss\\'", CultureInfo.InvariantCulture);
        }
    }
}
