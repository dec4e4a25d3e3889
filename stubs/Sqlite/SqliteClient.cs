// Stands in for Mono.Data.SqliteClient (Mono's SQLite provider: SqliteConnection, SqliteCommand, SqliteDataReader) over Microsoft.Data.Sqlite.
using System;

namespace Mono.Data.SqliteClient
{
    public class SqliteConnection
    {
        internal readonly Microsoft.Data.Sqlite.SqliteConnection m_Connection;

        /// <summary>Takes Mono's form "URI=file:path,version=3"; the file is made on Open when missing.</summary>
        public SqliteConnection(string connectionString)
        {
            m_Connection = new Microsoft.Data.Sqlite.SqliteConnection(Translate(connectionString));
        }

        // "URI=file:path,version=3" -> "Data Source=path"; Mono keeps no pool, so neither does this.
        static string Translate(string connectionString)
        {
            string path = "";
            foreach (string part in connectionString.Split(','))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Trim();
                string value = part.Substring(eq + 1).Trim();
                if (key.Equals("URI", StringComparison.OrdinalIgnoreCase))
                    path = value.StartsWith("file:") ? value.Substring(5) : value;
            }
            return new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString();
        }

        public void Open() => m_Connection.Open();
        public void Close() => m_Connection.Close();
        public SqliteCommand CreateCommand() => new SqliteCommand(m_Connection.CreateCommand());
    }

    public class SqliteCommand
    {
        readonly Microsoft.Data.Sqlite.SqliteCommand m_Command;
        internal SqliteCommand(Microsoft.Data.Sqlite.SqliteCommand command) { m_Command = command; }

        public string CommandText { get => m_Command.CommandText; set => m_Command.CommandText = value; }
        /// <summary>Runs every statement of the text; gives the rows changed.</summary>
        public int ExecuteNonQuery() => m_Command.ExecuteNonQuery();
        public SqliteDataReader ExecuteReader() => new SqliteDataReader(m_Command.ExecuteReader());
        public void Dispose() => m_Command.Dispose();
    }

    public class SqliteDataReader
    {
        readonly Microsoft.Data.Sqlite.SqliteDataReader m_Reader;
        internal SqliteDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader) { m_Reader = reader; }

        public int FieldCount => m_Reader.FieldCount;
        public bool Read() => m_Reader.Read();
        /// <summary>long, double, string or byte[]; DBNull for NULL.</summary>
        public object GetValue(int i) => m_Reader.GetValue(i);
        public void Close() => m_Reader.Close();
    }
}
