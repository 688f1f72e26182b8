// Stand-in for SQL Server, which can't be had here: a DbConnection over SQLite (Mono.Data.Sqlite)
// that runs the T-SQL LINQ to SQL sends, rewriting only SCOPE_IDENTITY(), which SQLite lacks.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServerOnSqlite
{
    public class Factory : DbProviderFactory
    {
        public static readonly Factory Instance = new Factory();
        public override DbConnection CreateConnection() { return new Connection(); }
    }

    public class Connection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string name) { Inner.ChangeDatabase(name); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbCommand CreateDbCommand() { return new Command(this); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel level) { return new Transaction(this, level); }
    }

    public class Transaction : DbTransaction
    {
        private readonly Connection connection;
        internal readonly SqliteTransaction Inner;
        public Transaction(Connection connection, IsolationLevel level) { this.connection = connection; Inner = connection.Inner.BeginTransaction(level); }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public class Command : DbCommand
    {
        private readonly SqliteCommand inner;
        private Transaction transaction;
        public Command(Connection connection) { DbConnection = connection; inner = connection.Inner.CreateCommand(); }
        public override string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = value.Replace("SELECT CONVERT(Int,SCOPE_IDENTITY())", ";SELECT last_insert_rowid()"); }
        }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// CommandType and CommandTimeout are only stored here and never reach the SQLite command,
        /// unlike SqlCommand, which applies both when it executes.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (Transaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Prepare does nothing in this stub, whereas SqlCommand.Prepare creates a prepared version
        /// of the command on the server.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
    }
}
