// Stand-in for SQL Server: a connection that is a MariaDB connection underneath.
using System.Configuration;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class SqlServerConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        /// <summary>
        /// appSettings "SqlServerStandInServer" (such as "Data Source=127.0.0.1;User ID=report;Password=report")
        /// overrides those parts of every connection string, so that the fixed server addresses the
        /// code names reach this machine's MariaDB.
        /// </summary>
        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set
            {
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(value);
                // Unlike SqlConnection, the value is parsed by MySqlConnectionStringBuilder and
                // the appSettings parts replace the given ones. ConnectionString therefore reads
                // back as the builder's rewritten string, not the text that was set.
                string server = ConfigurationManager.AppSettings["SqlServerStandInServer"];
                if (!string.IsNullOrEmpty(server))
                {
                    MySqlConnectionStringBuilder parts = new MySqlConnectionStringBuilder(server);
                    foreach (string key in parts.Keys)
                        builder[key] = parts[key];
                }
                Inner.ConnectionString = builder.ConnectionString;
            }
        }

        public override string Database => Inner.Database;

        public override string DataSource => Inner.DataSource;

        public override string ServerVersion => Inner.ServerVersion;

        public override ConnectionState State => Inner.State;

        public override void Open()
        {
            Inner.Open();
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
