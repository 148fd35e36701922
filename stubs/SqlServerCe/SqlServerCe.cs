/*
 * Stand-in for SQL Server Compact (System.Data.SqlServerCe), whose native engine runs only on
 * Windows. It keeps only the members this program calls and hands the work on to SQLite through
 * Mono.Data.Sqlite: "Data Source=..." names the database file (backslashes are read as folder
 * separators, the same file MONO_IOMAP=all shows to File.Exists). SQLite has no password, so the
 * connection string's Password is ignored. SQL CE's "IDENTITY(1,1) NOT NULL PRIMARY KEY" becomes
 * SQLite's "PRIMARY KEY AUTOINCREMENT", so num still counts up by itself.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal SqliteConnection Connection;

        public SqlCeConnection(string connectionString)
        {
            Connection = new SqliteConnection("Data Source=" + SqlCeEngine.FileName(connectionString) + ";Version=3");
        }

        public ConnectionState State { get { return Connection.State; } }
        public void Open() { Connection.Open(); }
        public void Close() { Connection.Close(); }
    }

    public class SqlCeEngine
    {
        private string connectionString;

        public SqlCeEngine(string connectionString) { this.connectionString = connectionString; }

        public void CreateDatabase() { SqliteConnection.CreateFile(FileName(connectionString)); }
        public void Dispose() { }

        internal static string FileName(string connectionString)
        {
            Match source = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            return source.Groups[1].Value.Trim().Replace('\\', '/');
        }
    }

    public class SqlCeCommand
    {
        internal SqliteCommand Command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            string sql = Regex.Replace(commandText, @"IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s*NOT\s+NULL\s+PRIMARY\s+KEY", "PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            Command = new SqliteCommand(sql, connection.Connection);
        }

        public SqliteParameterCollection Parameters { get { return Command.Parameters; } }

        public SqlCeDataReader ExecuteReader() { return new SqlCeDataReader(Command.ExecuteReader()); }

        /// <summary>SQLite counts in 64 bits; SQL CE gives an int, which the callers cast to.</summary>
        public object ExecuteScalar()
        {
            object value = Command.ExecuteScalar();
            return value is long ? (object)Convert.ToInt32(value) : value;
        }

        /// <summary>Rows changed by INSERT, UPDATE or DELETE; -1 for any other statement, as SQL CE.</summary>
        public int ExecuteNonQuery()
        {
            int rows = Command.ExecuteNonQuery();
            return Regex.IsMatch(Command.CommandText, @"^\s*(INSERT|UPDATE|DELETE)\b", RegexOptions.IgnoreCase) ? rows : -1;
        }

    }

    public class SqlCeDataReader
    {
        private SqliteDataReader reader;

        internal SqlCeDataReader(SqliteDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }
        public bool GetBoolean(int i) { return Convert.ToBoolean(reader.GetValue(i)); }
        public string GetString(int i) { return Convert.ToString(reader.GetValue(i)); }
        public void Close() { reader.Close(); }
    }

    public class SqlCeDataAdapter
    {
        private SqlCeCommand command;

        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { command = selectCommand; }

        public int Fill(DataTable table)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command.Command))
                return adapter.Fill(table);
        }
    }
}
