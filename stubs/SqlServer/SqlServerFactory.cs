// Stand-in for SQL Server: the ADO.NET provider factory; runs the code's T-SQL on MariaDB through MySqlConnector.
using System.Data.Common;

namespace SqlServerStandIn
{
    /// <summary>
    /// Named by appSettings "DbProviderFactory" as "SqlServerStandIn.SqlServerFactory, SqlServerStandIn".
    /// Connection strings are passed to MySqlConnector as they are (Data Source, Initial Catalog,
    /// User ID and Password are understood).
    /// </summary>
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlServerCommand();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new SqlServerDataAdapter();
        }
    }

    /// <summary>
    /// Fills through the command's own ExecuteReader, so the rewriting applies.
    /// </summary>
    public sealed class SqlServerDataAdapter : DbDataAdapter
    {
    }
}
