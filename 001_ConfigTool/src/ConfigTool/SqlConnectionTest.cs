/*
 * Builds a connection string for the chosen engine from the form values, opens a connection to
 * prove the database can be reached, and closes it again. Success or failure is shown only in a
 * message box whose text and caption come from the project resources. An exception raised while
 * opening is caught and becomes the failure box.
 */
using System;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Windows.Forms;
using Npgsql;
using MySqlConnector;

namespace ConfigTool
{
    /// <summary>
    /// Checks whether a database can be reached over one of five engines and reports the outcome
    /// only through a message box; nothing is returned or thrown to the caller.
    /// </summary>
    public class SqlConnectionTest
    {
        #region Test connection

        /// <summary>
        /// The engine name must match one of the five literal strings exactly, case included; any
        /// other value shows no message at all. The port is used only by the PostgreSQL and MySql
        /// branches.
        /// </summary>
        public static void TestSqlConnection(string strSqlType, string strServerName, int nPort, string strSqlName, string strUser, string strPassword, bool bTrusted)
        {
            // For SQL Server the user name and password are always written into the string, and
            // Integrated Security=SSPI is appended after them when bTrusted is true. For example,
            // server db01, catalog Shop, user u and password p give "Data Source = db01; Initial
            // Catalog = Shop; User Id = u; Password = p;".
            if (strSqlType == "SqlServer")
            {
                try
                {
                    string strCon = "Data Source = " + strServerName + "; Initial Catalog = " + strSqlName + "; User Id = " + strUser + "; Password = " + strPassword + ";";
                    if (bTrusted == true)
                    {
                        strCon += "Integrated Security=SSPI;";
                    }
                    SqlConnection conn = new SqlConnection(strCon);
                    conn.Open();
                    // The success box appears before Close, so the connection stays open while the
                    // box waits for the user.
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionOK, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    conn.Close();
                }
                catch
                {
                    // Any exception type lands here, including one thrown by Close after the
                    // success box, in which case a failure box follows the success box.
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionFailed, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            else if (strSqlType == "PostgreSQL")
            {
                // The PostgreSQL string is built before the try and writes the integer port as
                // text, so nPort 5432 yields "Port=5432;" between the server and database keys.
                String strCon = "Server=" + strServerName + ";" + 
                    "Port=" +  nPort+";"+
                    "Database=" + strSqlName + ";" +
                    "User ID=" + strUser + ";" +
                    "Password=" + strPassword + ";";
                try
                {
                    NpgsqlConnection myNpgsqlConnection = new NpgsqlConnection(strCon);
                    myNpgsqlConnection.Open();
                    // Here the connection is closed before the success box is shown, as in the
                    // MySQL branch.
                    myNpgsqlConnection.Close();
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionOK, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                catch
                {
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionFailed, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            else if (strSqlType == "MySql")
            {
                // MySQL uses the same five keys in the same order as PostgreSQL, and bTrusted is
                // not read on this branch.
                String strCon = "Server=" + strServerName + ";" +
                    "Port=" + nPort + ";" +
                    "Database=" + strSqlName + ";" +
                    "User ID=" + strUser + ";" +
                    "Password=" + strPassword + ";";
                try
                {
                    MySqlConnection myMySqlConnection = new MySqlConnection(strCon);
                    myMySqlConnection.Open();
                    myMySqlConnection.Close();
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionOK, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                catch
                {
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionFailed, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            else if (strSqlType == "Sqlite")
            {
                try
                {

                    // SQLite reads only strSqlName, which is taken as the database file path. The
                    // server, port, user, password and bTrusted values are ignored.
                    string strCon = "Data Source=" + strSqlName;
                    // FailIfMissing=false lets Open create a new empty file when the path does not
                    // exist, so that case is reported as success rather than failure.
                    string strConnection = strCon + ";Pooling=true;FailIfMissing=false";
                    SQLiteConnection conn = new SQLiteConnection(strConnection);
                    conn.Open();
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionOK, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    conn.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionFailed, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

            }
            else if (strSqlType == "Oracle")
            {
                try
                {
                    // Oracle is reached through OLE DB with the OraOLEDB provider, so Open fails
                    // unless that provider is installed. The port is not used, and "Integrated
                    // Security = yes;" is appended when bTrusted is true.
                    string strCon = "Provider=OraOLEDB.Oracle.1;Server=" + strServerName
                         + ";Data Source=" + strSqlName + ";User ID=" + strUser + ";Password=" + strPassword + ";";
                    if (bTrusted)
                    {
                        strCon += "Integrated Security = yes;";
                    }
                    System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(strCon);
                    conn.Open();
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionOK, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    conn.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show(ConfigTool.Properties.Resources.DatabaseTestConnectionFailed, ConfigTool.Properties.Resources.DatabaseTestConnection, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

            }


        }


        #endregion


    }
}
