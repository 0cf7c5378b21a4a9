// SQL Server stand-in for the purchasing program (VELRIVEX): an ADO.NET provider that hands every
// statement to SQLite (Mono.Data.Sqlite) after rewriting the T-SQL forms SQLite lacks (TSql.Reescreve).
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Draberix.SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() => new SqlServerStandInConnection();
        public override DbCommand CreateCommand() => new SqlServerStandInCommand();
        public override DbParameter CreateParameter() => new SqliteParameter();
        public override DbDataAdapter CreateDataAdapter() => new SqlServerStandInDataAdapter();
        /// <summary>
        /// Returns a plain DbConnectionStringBuilder, which accepts any keyword, whereas
        /// SqlClientFactory returns a SqlConnectionStringBuilder that throws on keywords it does
        /// not know.
        /// </summary>
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }

    public sealed class SqlServerStandInConnection : DbConnection
    {
        internal readonly SqliteConnection Sqlite = new SqliteConnection();

        public override string ConnectionString { get => Sqlite.ConnectionString; set => Sqlite.ConnectionString = value; }
        public override string Database => Sqlite.Database;
        public override string DataSource => Sqlite.DataSource;
        public override string ServerVersion => Sqlite.ServerVersion;
        public override ConnectionState State => Sqlite.State;

        public override void Open() => Sqlite.Open();
        public override void Close() => Sqlite.Close();
        public override void ChangeDatabase(string databaseName) => Sqlite.ChangeDatabase(databaseName);
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Sqlite.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new SqlServerStandInCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Sqlite.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlServerStandInCommand : DbCommand
    {
        private readonly SqliteCommand sqlite = new SqliteCommand();
        private SqlServerStandInConnection conexao;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get => sqlite.CommandTimeout; set => sqlite.CommandTimeout = value; }
        public override CommandType CommandType { get => sqlite.CommandType; set => sqlite.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => sqlite.UpdatedRowSource; set => sqlite.UpdatedRowSource = value; }

        protected override DbConnection DbConnection
        {
            get => conexao;
            set
            {
                conexao = (SqlServerStandInConnection)value;
                sqlite.Connection = conexao?.Sqlite;
            }
        }

        protected override DbParameterCollection DbParameterCollection => sqlite.Parameters;
        protected override DbTransaction DbTransaction { get => sqlite.Transaction; set => sqlite.Transaction = (SqliteTransaction)value; }

        public override void Cancel() => sqlite.Cancel();
        /// <summary>
        /// Does nothing in this stub, whereas SqlCommand.Prepare prepares the statement on the
        /// server before it runs.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqliteParameter();

        public override int ExecuteNonQuery() => Prepara().ExecuteNonQuery();
        public override object ExecuteScalar() => Prepara().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => new SqlServerStandInDataReader(Prepara().ExecuteReader(behavior));

        private SqliteCommand Prepara()
        {
            sqlite.CommandText = TSql.Reescreve(CommandText);
            foreach (SqliteParameter p in sqlite.Parameters)
                if (p.Value is DateTime data)
                {
                    // DateTime parameters reach SQLite as text in FormatoData, so fractions of a
                    // second are dropped, whereas SqlClient sends a typed date value that keeps
                    // them.
                    p.DbType = DbType.String;
                    p.Value = data.ToString(TSql.FormatoData);
                }
                else if (p.Value is string texto && Regex.IsMatch(texto, @"^\d{4}-\d{2}-\d{2}T\d{2}:\d{2}:\d{2}$"))
                    p.Value = texto.Replace('T', ' ');
            return sqlite;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                sqlite.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Adds nothing to DbDataAdapter, so it has none of SqlDataAdapter's RowUpdating and RowUpdated
    /// events with SqlClient argument types.
    /// </summary>
    public sealed class SqlServerStandInDataAdapter : DbDataAdapter
    {
    }

    /// <summary>
    /// SQLite's reader; its schema reports no keys, unique or required columns, like SqlDataReader without
    /// KeyInfo, so DataTable.Load neither merges joined rows nor rejects outer-join NULLs; computed numeric
    /// columns are decimal.
    /// </summary>
    public sealed class SqlServerStandInDataReader : DbDataReader
    {
        private readonly DbDataReader sqlite;

        internal SqlServerStandInDataReader(DbDataReader leitor) { sqlite = leitor; }

        public override DataTable GetSchemaTable()
        {
            var esquema = sqlite.GetSchemaTable();
            if (esquema != null)
                foreach (DataRow linha in esquema.Rows)
                {
                    linha[SchemaTableColumn.IsKey] = false;
                    linha[SchemaTableColumn.IsUnique] = false;
                    linha[SchemaTableColumn.AllowDBNull] = true;
                    linha[SchemaTableOptionalColumn.IsAutoIncrement] = false;
                    linha[SchemaTableOptionalColumn.IsReadOnly] = false;
                    if (Calculada((int)linha[SchemaTableColumn.ColumnOrdinal], linha[SchemaTableColumn.DataType] as Type))
                        linha[SchemaTableColumn.DataType] = typeof(decimal);
                }
            return esquema;
        }

        /// <summary>
        /// A computed column (no declared type) that SQLite types by its first row's number; SQL Server types
        /// sums, products and differences by the expression, so it reads as decimal and no later row is rounded.
        /// </summary>
        private bool Calculada(int ordinal, Type tipo) => (tipo == typeof(long) || tipo == typeof(double)) && sqlite.GetDataTypeName(ordinal) == "";

        public override object this[int ordinal] => sqlite[ordinal];
        public override object this[string name] => sqlite[name];
        public override int Depth => sqlite.Depth;
        public override int FieldCount => sqlite.FieldCount;
        public override bool HasRows => sqlite.HasRows;
        public override bool IsClosed => sqlite.IsClosed;
        public override int RecordsAffected => sqlite.RecordsAffected;
        public override bool GetBoolean(int ordinal) => sqlite.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => sqlite.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => sqlite.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => sqlite.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => sqlite.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => sqlite.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => sqlite.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => sqlite.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => sqlite.GetDouble(ordinal);
        public override System.Collections.IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override Type GetFieldType(int ordinal) => sqlite.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => sqlite.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => sqlite.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => sqlite.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => sqlite.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => sqlite.GetInt64(ordinal);
        public override string GetName(int ordinal) => sqlite.GetName(ordinal);
        public override int GetOrdinal(string name) => sqlite.GetOrdinal(name);
        public override string GetString(int ordinal) => sqlite.GetString(ordinal);
        public override object GetValue(int ordinal) => sqlite.GetValue(ordinal);
        public override int GetValues(object[] values) => sqlite.GetValues(values);
        public override bool IsDBNull(int ordinal) => sqlite.IsDBNull(ordinal);
        public override bool NextResult() => sqlite.NextResult();
        public override bool Read() => sqlite.Read();
        public override void Close() => sqlite.Close();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                sqlite.Dispose();
            base.Dispose(disposing);
        }
    }
}
