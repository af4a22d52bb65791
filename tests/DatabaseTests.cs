/*
 * Checks the database layer against throwaway local and ERP database files that TestDb sets up.
 * Each test writes rows straight into a file with TestDb, opens the connections through
 * TDBOperate.InitDBConntion, then reads or writes through the library and checks the files
 * directly, so both ends of each call are seen. TestDb.CloseAll closes the connections between
 * phases, so that a later InitDBConntion starts afresh.
 */
using System;
using System.Data.OracleClient;
using System.IO;
using melviFen.ProjBussiness;
using Xunit;

namespace Tests
{
    /// <summary>Settings, connections, the shipped schema and the ERP link.</summary>
    public class DatabaseTests
    {
        [Fact]
        public void InitDBConntionOpensLocalAndErpFilesWithDecryptedCredentials()
        {
            using (TestDb db = new TestDb())
            {
                TestDb.Exec(db.Erp, "insert into CUX_CAD_SPECIALITY_V (SPECIALITY_CODE, SPECIALITY_NAME) values ('E', 'Electric')");
                // InitDBConntion must open both connections: the next call reads the ERP file and
                // the one after it writes the local one.
                Assert.True(zallaNo.Common.TDBOperate.InitDBConntion());
                using (OracleDataReader r = zallaNo.Common.TDBOperate.CreateReader_ERP("select SPECIALITY_NAME from CUX_CAD_SPECIALITY_V"))
                {
                    Assert.True(r.Read());
                    Assert.Equal("Electric", r.GetString(0));
                }
                // ExecData returns the number of affected rows. 1 holds because the fresh local
                // schema carries a single cux_cad_batch_t row, and the update has no where clause.
                Assert.Equal(1, zallaNo.Common.TDBOperate.ExecData("update cux_cad_batch_t set batch_num = 7"));
                // Reading the file outside the library shows that the update reached the local
                // file itself.
                Assert.Equal(7L, TestDb.Scalar(db.Local, "select batch_num from cux_cad_batch_t"));
            }
        }

        [Fact]
        public void MissingDatabaseFileFailsAsTheCodeReportsIt()
        {
            using (TestDb db = new TestDb())
            {
                // Points the local entry of the config at a file that does not exist in the test
                // folder.
                TestDb.WriteConfig(db.Local, Path.Combine(db.Dir, "missing.db"));
                // The two TDBOperate classes differ on failure. The one in Common lets the
                // OracleException escape, while the one in CommClass returns false.
                Assert.Throws<OracleException>(() => zallaNo.Common.TDBOperate.InitDBConntion());
                Assert.False(zallaNo.CommClass.TDBOperate.InitDBConntion());
            }
        }

        [Fact]
        public void LastLoadedTimeIsWrittenAndReadBack()
        {
            using (TestDb db = new TestDb())
            {
                Assert.True(zallaNo.Common.TDBOperate.InitDBConntion());
                // With nothing stored yet, the read gives DateTime.MinValue.
                Assert.Equal(DateTime.MinValue, DataLoadedInfo.GetDateTimeOnLastLoaded());
                DateTime loaded = new DateTime(2026, 3, 4, 5, 6, 7);
                Assert.True(DataLoadedInfo.UpdateLastLoadedDateTime(loaded));
                // A second, earlier time is accepted but does not replace the later one, because
                // the read below still gives loaded.
                Assert.True(DataLoadedInfo.UpdateLastLoadedDateTime(loaded.AddDays(-1)));
                Assert.Equal(loaded, DataLoadedInfo.GetDateTimeOnLastLoaded());
            }
        }

        [Fact]
        public void CreateDBLinkTwiceThenANewLocalConnectionReadsErpThroughIt()
        {
            using (TestDb db = new TestDb())
            {
                TestDb.Exec(db.Erp, "insert into CUX_CAD_SPECIALITY_V (SPECIALITY_CODE, SPECIALITY_NAME) values ('P', 'Piping')");
                Assert.True(zallaNo.Common.TDBOperate.InitDBConntion());
                Assert.True(DataLoadedInfo.CreateDBLink());
                // A second CreateDBLink over an existing link still returns true.
                Assert.True(DataLoadedInfo.CreateDBLink());
                // Closing every connection and opening anew shows that the link outlives the
                // connection that made it.
                TestDb.CloseAll();
                Assert.True(zallaNo.Common.TDBOperate.InitDBConntion());
                // The view name with DbLink appended is resolved on the local connection, yet the
                // row comes from the ERP file.
                using (OracleDataReader r = zallaNo.Common.TDBOperate.CreateReader("select SPECIALITY_NAME from CUX_CAD_SPECIALITY_V" + DataLoadedInfo.DbLink))
                {
                    Assert.True(r.Read());
                    Assert.Equal("Piping", r.GetString(0));
                }
            }
        }

        [Fact]
        public void ShippedConfigAndSchemaFilesAreReadByTheCode()
        {
            // Earlier tests may leave connections open on the db folder, which would stop it from
            // being deleted.
            TestDb.CloseAll();
            string db = Path.Combine(Environment.CurrentDirectory, "db");
            if (Directory.Exists(db)) Directory.Delete(db, true);
            // Builds the three database files from the SQL scripts: the local one, plus the erp
            // folder that holds the other two.
            TestDb.Create(Path.Combine(db, "local.db"), "local.sql");
            TestDb.Create(Path.Combine(db, "erp", "erp.db"), "erp.sql");
            TestDb.Create(Path.Combine(db, "erp", "cux.db"), "cux.sql");
            // Overwrites the test config with the shipped DBConfig.bc, so InitDBConntion reads the
            // configuration as shipped.
            File.Copy(Path.Combine(System.Windows.Forms.Application.StartupPath, "shipped", "DBConfig.bc"), TestDb.ConfigFile, true);
            try
            {
                Assert.True(zallaNo.Common.TDBOperate.InitDBConntion());
                // Zero counts show that the shipped schema has these tables, empty, on both
                // connections, including the CUX-qualified name on the ERP side.
                Assert.Equal(0, zallaNo.Common.TDBOperate.GetDataReaderCount("select count(*) from cux_cad_people_t"));
                Assert.Equal(0, zallaNo.Common.TDBOperate.GetDataReaderCount_ERP("select count(*) from CUX.CUX_CAD_PBS_STRUCTURES_ACT"));
            }
            finally
            {
                // Connections close before the folder is deleted, and this runs even when an
                // assertion fails.
                TestDb.CloseAll();
                Directory.Delete(db, true);
            }
        }
    }
}
