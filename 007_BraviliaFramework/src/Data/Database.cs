/*
 * Wraps one connection string and the chosen provider factory. CreateDatabase checks the string
 * and picks the factory; GetStoredProcCommand or GetSqlStringCommand builds a command with no
 * connection; AddInParameter or AddParameter attaches inputs. Each execute method then opens its
 * own connection through OpenConnection, binds the command to it and runs it. ExecuteNonQuery,
 * ExecuteScalar and LoadDataSet close the connection before returning, while ExecuteReader leaves
 * it open until the reader is closed. Parameters must therefore be added before the command runs.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;

namespace Bravilia.Framework.Data
{
    /// <summary>
    /// One database, reached through its connection string. Commands, parameters and results go
    /// through the ADO.NET provider named by appSettings "DbProviderFactory" (the type name of a
    /// DbProviderFactory with a static Instance field); without it, SqlClient.
    /// </summary>
    public class Database
    {
        private readonly DbProviderFactory factory;
        private readonly string connectionString;

        private Database(DbProviderFactory factory, string connectionString)
        {
            this.factory = factory;
            this.connectionString = connectionString;
        }

        public static Database CreateDatabase(string connectionString)
        {
            // A null or empty string fails here with ArgumentException rather than at the first
            // OpenConnection.
            if (string.IsNullOrEmpty(connectionString))
                throw new ArgumentException("No connection string given.", "connectionString");
            return new Database(GetFactory(), connectionString);
        }

        private static DbProviderFactory GetFactory()
        {
            string typeName = ConfigurationManager.AppSettings["DbProviderFactory"];
            // Type.GetType with true throws when the named type cannot be loaded, so a wrong
            // setting fails in CreateDatabase.
            if (string.IsNullOrEmpty(typeName))
                return SqlClientFactory.Instance;
            FieldInfo instance = Type.GetType(typeName, true).GetField("Instance", BindingFlags.Public | BindingFlags.Static);
            return (DbProviderFactory)instance.GetValue(null);
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = storedProcedureName;
            return command;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = NewParameter(command, name, value);
            // Set after NewParameter, so this DbType replaces whatever type the provider would
            // infer from the value.
            parameter.DbType = dbType;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Adds an input parameter whose type follows the value; a name without "@" gets one.
        /// </summary>
        public void AddParameter(DbCommand command, string name, object value)
        {
            command.Parameters.Add(NewParameter(command, name, value));
        }

        private static DbParameter NewParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            // Example: "ybid" becomes "@ybid", and "@ybid" is kept as it is.
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            parameter.Direction = ParameterDirection.Input;
            // A null value is stored as DBNull.Value, which the provider sends as SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// Fills the result sets, in order, into the tables named tableNames[0], tableNames[1], ...
        /// (tables the DataSet already has, such as typed ones, are filled in place).
        /// </summary>
        public void LoadDataSet(DbCommand command, DataSet dataSet, params string[] tableNames)
        {
            using (DbConnection connection = OpenConnection())
            {
                command.Connection = connection;
                using (DbDataAdapter adapter = factory.CreateDataAdapter())
                {
                    adapter.SelectCommand = command;
                    for (int i = 0; i < tableNames.Length; i++)
                    {
                        // The adapter names result sets Table, Table1, Table2 and so on. With
                        // names "lis_ybxx" and "lis_xmcdz", result set 0 goes into lis_ybxx and
                        // result set 1 into lis_xmcdz. A result set beyond the given names keeps
                        // its default name and lands in a table of that name.
                        adapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);
                    }
                    // The connection is already open, so Fill leaves it open and the using block
                    // closes it.
                    adapter.Fill(dataSet);
                }
            }
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = OpenConnection())
            {
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = OpenConnection())
            {
                command.Connection = connection;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The connection closes with the reader.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = OpenConnection();
            try
            {
                command.Connection = connection;
                // The reader now owns the connection, so the caller must dispose the reader;
                // ReaderToList does so with its using block.
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // Nothing else holds the connection opened above, so it is closed here before the
                // exception is rethrown.
                connection.Close();
                throw;
            }
        }

        private DbConnection OpenConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }
    }
}
