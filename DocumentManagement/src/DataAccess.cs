/*
 * Runs SQL against a Jet/Access database file stored beside the executable and returns the results
 * as a DataSet. The password change and the login check use the same connection setup. Each call
 * opens a fresh OleDbConnection through a data adapter. Errors are caught and reported in a
 * message box, so callers get an empty DataSet or false instead of an exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace DocumentManagement
{
    public class DataAccess
    {

        /// <summary>
        /// Full path to the .mdb file in the application's startup folder. Each connection string
        /// below is built from it at call time, so reassigning it redirects later queries.
        /// </summary>
        public static string Database= Application.StartupPath+"\\DocumentManagement.mdb";
        /// <summary>
        /// Base folder that other code joins with "\\images\\" to find page images.
        /// </summary>
        public static string appPath = Application.StartupPath;
        public DataAccess()
        {

        }

        /// <summary>
        /// Runs a command with no parameters. Fill opens and closes the connection itself. A
        /// non-query such as an insert or delete fills no table, leaving an empty DataSet.
        /// </summary>
        public static DataSet executeQuery(string strCommand)
        {
            OleDbConnection Connection;
            OleDbDataAdapter Adapter;
            string strConnection;
            DataSet Result = new DataSet();

            strConnection = @"Provider=Microsoft.Jet.OLEDB.4.0; ";
            strConnection += "Data Source=" + Database + ";";
            strConnection += "Persist Security Info=False";

            try
            {
                Connection = new OleDbConnection(strConnection);
                Adapter = new OleDbDataAdapter(strCommand, Connection);
                Adapter.Fill(Result);
                Connection.Close();
            }
            catch (Exception)
            {
                // Any error lands here, including bad SQL, and shows the same path message. The
                // DataSet is returned as it stands, empty or partly filled.
                MessageBox.Show("Connection to database could not be created, make sure the database path is right.");
                return Result;
            }          
            return Result;
        }

        /// <summary>
        /// OleDb parameters are positional: each "?" in strCommand is bound to values in the order
        /// given, so callers must pass values in placeholder order. Null entries are sent as empty
        /// strings.
        /// </summary>
        public static DataSet executeQuery(string strCommand, params object[] values)
        {
            OleDbConnection Connection;
            OleDbDataAdapter Adapter;
            string strConnection;
            DataSet Result = new DataSet();

            strConnection = @"Provider=Microsoft.Jet.OLEDB.4.0; ";
            strConnection += "Data Source=" + Database + ";";
            strConnection += "Persist Security Info=False";

            try
            {
                Connection = new OleDbConnection(strConnection);
                Adapter = new OleDbDataAdapter(strCommand, Connection);
                for (int i = 0; i < values.Length; i++)
                    Adapter.SelectCommand.Parameters.AddWithValue("?", values[i] ?? "");
                Adapter.Fill(Result);
                Connection.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Connection to database could not be created, make sure the database path is right.");
                return Result;
            }
            return Result;
        }

        public static void ChangePwd(string id, string pwd)
        {
            try
            {
                string up = "update users set user_pwd = ? where user_id = ?";

                 // The values go in as pwd then id because the SET placeholder comes before the
                 // WHERE placeholder.
                 executeQuery(up, pwd, id);
            }
            catch (Exception)
            {
                MessageBox.Show("Password changing failed.");
            }
        }

        /// <summary>
        /// Gives true only when exactly one Users row matches both the id and the password. Zero
        /// rows, several rows or any error give false.
        /// </summary>
        public static bool logIn(string id, string pwd)
        {
            OleDbConnection Connection;
            OleDbDataAdapter Adapter;
            string strConnection;
            DataSet Result = new DataSet();
            string strCommand = "Select user_id from Users where User_id = ? AND User_pwd=?";

            strConnection = @"Provider=Microsoft.Jet.OLEDB.4.0; ";
            strConnection += "Data Source=" + Database + ";";
            strConnection += "Persist Security Info=false;";

            try
            {
                Connection = new OleDbConnection(strConnection);
                Adapter = new OleDbDataAdapter(strCommand, Connection);
                Adapter.SelectCommand.Parameters.AddWithValue("?", id ?? "");
                Adapter.SelectCommand.Parameters.AddWithValue("?", pwd ?? "");
                Adapter.Fill(Result);
                if (Result.Tables[0].Rows.Count == 1)
                    return true;
                Connection.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Connection to database could not be created, make sure the database path is right.");
                return false;
            }
            return false;
        }

    }
}
