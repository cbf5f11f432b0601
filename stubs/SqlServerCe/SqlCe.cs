// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which is Windows-only native code.
// Only the members this project calls; the work is handed on to SQLite through Mono.Data.Sqlite,
// with the T-SQL turned into SQLite's dialect by MustahsilWin.Stubs.TSql.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;
using MustahsilWin.Stubs;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception inner = null) : base(message, inner) { }
    }

    public class SqlCeConnection : IDisposable
    {
        internal SqliteConnection Sqlite;

        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        internal static string Dosya(string connectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return (string)b["Data Source"];
        }

        public void Open()
        {
            string dosya = Dosya(ConnectionString);
            if (!File.Exists(dosya))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + dosya + " ]");
            Sqlite = new SqliteConnection("Data Source=" + dosya);
            Sqlite.Open();
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Dispose();
            Sqlite = null;
        }

        public void Dispose() { Close(); }
    }

    public class SqlCeParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class SqlCeParameterCollection : List<SqlCeParameter>
    {
        /// <summary>
        /// The type argument is ignored and only the name is stored, unlike SQL Server Compact,
        /// whose parameter keeps the given SqlDbType.
        /// </summary>
        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            var p = new SqlCeParameter { ParameterName = parameterName };
            Add(p);
            return p;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter p = Add(parameterName, SqlDbType.Variant);
            p.Value = value;
            return p;
        }

        public SqlCeParameter this[string parameterName]
        {
            get { return Find(p => p.ParameterName == parameterName); }
        }
    }

    public class SqlCeCommand : IDisposable
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        T Calistir<T>(Func<SqliteCommand, T> islem)
        {
            if (Connection == null || Connection.Sqlite == null)
                throw new InvalidOperationException("The connection is not open.");
            var komut = new SqliteCommand(TSql.Cevir(CommandText), Connection.Sqlite);
            foreach (SqlCeParameter p in Parameters)
                komut.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value ?? DBNull.Value));
            try
            {
                return islem(komut);
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        public int ExecuteNonQuery() { return Calistir(k => k.ExecuteNonQuery()); }

        public SqlCeDataReader ExecuteReader() { return new SqlCeDataReader(Calistir(k => k.ExecuteReader())); }

        /// <summary>
        /// Empty in this stub, whereas the SQL Server Compact command releases its resources on
        /// Dispose.
        /// </summary>
        public void Dispose() { }
    }

    public class SqlCeDataReader : IDisposable
    {
        readonly SqliteDataReader okuyucu;

        internal SqlCeDataReader(SqliteDataReader okuyucu) { this.okuyucu = okuyucu; }

        public bool Read() { return okuyucu.Read(); }

        public object this[string name] { get { return okuyucu[name]; } }

        public void Close() { okuyucu.Close(); }

        public void Dispose() { okuyucu.Dispose(); }
    }

    public class SqlCeEngine : IDisposable
    {
        readonly string connectionString;

        public SqlCeEngine(string connectionString) { this.connectionString = connectionString; }

        public void CreateDatabase()
        {
            string dosya = SqlCeConnection.Dosya(connectionString);
            if (File.Exists(dosya))
                throw new SqlCeException("File already exists. Try using a different database name. [ File name = " + dosya + " ]");
            try
            {
                SqliteConnection.CreateFile(dosya);
            }
            catch (Exception ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Empty here, whereas the SQL Server Compact engine frees its resources when disposed.
        /// </summary>
        public void Dispose() { }
    }
}
