// SQL Server stand-in for the purchasing program (VELRIVEX): an ADO.NET provider that hands every
// statement to SQLite (Mono.Data.Sqlite) after rewriting the T-SQL forms SQLite lacks (TSql.Reescreve).
using System;
using System.Data;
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
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqliteParameter();

        public override int ExecuteNonQuery() => Prepara().ExecuteNonQuery();
        public override object ExecuteScalar() => Prepara().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Prepara().ExecuteReader(behavior);

        private SqliteCommand Prepara()
        {
            sqlite.CommandText = TSql.Reescreve(CommandText);
            foreach (SqliteParameter p in sqlite.Parameters)
                if (p.Value is DateTime data)
                {
                    p.DbType = DbType.String;
                    p.Value = data.ToString(TSql.FormatoData);
                }
            return sqlite;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                sqlite.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlServerStandInDataAdapter : DbDataAdapter
    {
    }
}
