/*
 * Tests of ConfigTool's database connection check. SqlConnectionTest.TestSqlConnection is run for
 * several engine types, and the message box texts that Support.CloseMessageBoxes returns are
 * compared with the success and failure texts. The cases are a live server with the right and a
 * wrong password, Sqlite files in a folder that exists and in one that does not, engines that
 * cannot be reached, an unknown type, and the Sqlite panel's default file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ConfigTool;
using PRIRONOR.Common.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Needs PostgreSQL and MariaDB on this machine with the database, user and password
    /// "scaletest" (tests/databases.sh makes them).
    /// </summary>
    [Collection("Service")]
    public class DatabaseTests
    {
        private const string OK = "The connection succeeded.";
        private const string FAILED = "The connection failed.";

        /// <summary>
        /// Taking the fixture of the Service collection makes xUnit create it before these tests
        /// run and share it with the collection's other classes. The body needs nothing from it.
        /// </summary>
        public DatabaseTests(ServiceFixture service)
        {
        }

        /// <summary>
        /// The user is always scaletest, as the class summary sets up. Only the engine, server,
        /// port, database and password vary between calls.
        /// </summary>
        private static List<string> Test(string type, string server, int port, string database, string password)
        {
            return Support.CloseMessageBoxes(() => SqlConnectionTest.TestSqlConnection(type, server, port, database, "scaletest", password, false));
        }

        [Theory]
        [InlineData("PostgreSQL", 5432)]
        [InlineData("MySql", 3306)]
        public void ServerConnectionSucceedsAndAWrongPasswordFails(string type, int port)
        {
            // Each call is expected to show exactly one box: OK for the right password, FAILED for
            // the wrong one.
            Assert.Equal(new[] { OK }, Test(type, "localhost", port, "scaletest", "scaletest"));
            Assert.Equal(new[] { FAILED }, Test(type, "localhost", port, "scaletest", "wrong"));
        }

        [Fact]
        public void SqliteMakesTheFileOnlyInAFolderThatExists()
        {
            // A Guid in the name keeps repeated runs apart. The finally block deletes the folder
            // and all it holds, even when an assert fails.
            string dir = Path.Combine(Path.GetTempPath(), "sqlite-test-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            try
            {
                Assert.Equal(new[] { OK }, Test("Sqlite", "", 0, Path.Combine(dir, "Trade.sqlite"), ""));
                Assert.True(File.Exists(Path.Combine(dir, "Trade.sqlite")));
                // The same file name one level down, in a folder that was never made, must fail
                // rather than create the folder.
                Assert.Equal(new[] { FAILED }, Test("Sqlite", "", 0, Path.Combine(dir, "missing", "Trade.sqlite"), ""));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UnavailableEnginesReportFailureAndUnknownOnesNothing()
        {
            // For SqlServer the port from Support.FreePort is written into the server text after a
            // comma, and the port argument is 0.
            Assert.Equal(new[] { FAILED }, Test("SqlServer", "localhost," + Support.FreePort(), 0, "scaletest", "scaletest"));
            Assert.Equal(new[] { FAILED }, Test("Oracle", "localhost", 0, "scaletest", "scaletest"));
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // An unknown type is expected to show no box at all, so the list is empty rather than
            // holding FAILED.
            Assert.Empty(Test("DB2", "localhost", 0, "scaletest", "scaletest"));
        }

        [Fact]
        public void SqlitePanelTestsTheDefaultFileInTheServiceFolder()
        {
            Assert.True(ConfigToolHelper.Instance.GetSettings());
            using (Form form = new Form())
            {
                ctlRtDataBaseSet ctl = new ctlRtDataBaseSet();
                form.Controls.Add(ctl);
                form.Show();
                // Only the type Sqlite is given, with no file. The panel is expected to fill in
                // Database/Trade.sqlite under Support.BaseDir, and pressing its test button
                // creates that file.
                ctl.FillData(new List<Setting> { new Setting { Name = "ReceiveTrade.DatabaseSettings.Trade.DBType", Value = "Sqlite" } });

                string file = Support.Field<TextBox>(ctl, "txtDatabase").Text;
                Assert.Equal(Path.Combine(Support.BaseDir, "Database", "Trade.sqlite"), Path.GetFullPath(file));
                Assert.Equal(new[] { OK }, Support.CloseMessageBoxes(Support.Field<Button>(ctl, "btnTest").PerformClick));
                Assert.True(File.Exists(file));
                // Deleting the file means the next run again tests a file that does not yet exist.
                File.Delete(file);
            }
        }
    }
}
