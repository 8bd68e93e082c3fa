// Stand-in for the Jet OLE DB provider (System.Data.OleDb and the Access database engine), which
// exists only on Windows. It holds only the members that DataAccess calls and hands the work on to
// SQLite through Mono.Data.Sqlite: the database named by the connection string's Data Source is an
// SQLite file, made by the build from DocumentManagement.sql.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder settings = new DbConnectionStringBuilder();
            settings.ConnectionString = connectionString;
            string file = ((string)settings["Data Source"]).Replace('\\', '/');
            // Jet opens only a database file that exists; SQLite would make an empty one.
            Sqlite = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
        }

        public void Close()
        {
            Sqlite.Close();
        }
    }

    internal class OleDbCommand
    {
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();
    }

    internal class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        // Jet binds the '?' parameters by their order, not by their names.
        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }
    }

    internal class OleDbDataAdapter
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;

        public OleDbCommand SelectCommand { get; } = new OleDbCommand();

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            commandText = selectCommandText;
            connection = selectConnection;
        }

        public int Fill(DataSet dataSet)
        {
            using (SqliteCommand command = new SqliteCommand(JetToSqlite(commandText), connection.Sqlite))
            {
                foreach (object value in SelectCommand.Parameters.Values)
                    command.Parameters.Add(new SqliteParameter { Value = value });
                return new SqliteDataAdapter(command).Fill(dataSet);
            }
        }

        // Jet joins text with '+', SQLite with '||': a '+' beside a text literal joins text.
        private static string JetToSqlite(string sql)
        {
            return Regex.Replace(sql, @"'(?:[^']|'')*'|\+", m =>
                m.Value == "+" && (sql.Substring(0, m.Index).TrimEnd().EndsWith("'")
                                   || sql.Substring(m.Index + 1).TrimStart().StartsWith("'"))
                    ? "||" : m.Value);
        }
    }
}
