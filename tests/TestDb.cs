// Test helper: the three database files made from schema/*.sql in a fresh folder (the ERP files in
// a folder of their own, as db/ lays them out), and dbConfig/DBConfig.bc beside the runner pointing
// at them; rows are written and read straight through SQLite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace Tests
{
    sealed class TestDb : IDisposable
    {
        /// <summary>"cad" as TEncrypt decrypts it (see README).</summary>
        public const string Cad = "iz3DP0cThFep674x1k81bw==";
        public readonly string Dir, Local, Erp, Cux;

        public TestDb()
        {
            CloseAll();
            Dir = Path.Combine(Path.GetTempPath(), "welrevel-" + Guid.NewGuid().ToString("N"));
            Local = Create(Path.Combine(Dir, "local.db"), "local.sql");
            Erp = Create(Path.Combine(Dir, "erp", "erp.db"), "erp.sql");
            Cux = Create(Path.Combine(Dir, "erp", "cux.db"), "cux.sql");
            WriteConfig(Local, Erp);
        }

        public static string ConfigFile
        {
            get { return Path.Combine(Application.StartupPath, "dbConfig", "DBConfig.bc"); }
        }

        public static void WriteConfig(string local, string erp)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            string section = "DATABASE_NAME={1}\r\nDATABASE_USER_NAME=" + Cad + "\r\nDATABASE_PASSWORD=" + Cad + "\r\n";
            File.WriteAllText(ConfigFile, string.Format("[ORACLE_EXDB_CONFIG]\r\n" + section + "\r\n[ORACLE_ERPDB_CONFIG]\r\n" + section.Replace("{1}", "{0}"), erp, local));
        }

        public static string Create(string file, string script)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Exec(file, File.ReadAllText(Path.Combine(Application.StartupPath, "schema", script)));
            return file;
        }

        public static void Exec(string file, string sql)
        {
            using (SqliteConnection c = Open(file))
            using (SqliteCommand cmd = new SqliteCommand(sql, c))
                cmd.ExecuteNonQuery();
        }

        public static List<object[]> Rows(string file, string sql)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteConnection c = Open(file))
            using (SqliteCommand cmd = new SqliteCommand(sql, c))
            using (SqliteDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    object[] row = new object[r.FieldCount];
                    r.GetValues(row);
                    rows.Add(row);
                }
            return rows;
        }

        public static object Scalar(string file, string sql)
        {
            List<object[]> rows = Rows(file, sql);
            return rows.Count == 0 ? null : rows[0][0];
        }

        static SqliteConnection Open(string file)
        {
            SqliteConnection c = new SqliteConnection("Data Source=" + file);
            c.Open();
            return c;
        }

        /// <summary>The libraries keep their connections in statics: each test starts without one.</summary>
        public static void CloseAll()
        {
            zallaNo.Common.TDBOperate.CloseOracleConn();
            // ExecDataTran leaves the local connection closed but kept (with the last test's file),
            // and CloseOracleConn drops only an open one.
            typeof(zallaNo.Common.TDBOperate).GetProperty("OraConn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            zallaNo.Common.TDBOperate.CloseOracleERPConn();
            TelvaRio.WELREVELQueryClass.CloseDataBase();
        }

        public void Dispose()
        {
            CloseAll();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
