// Stand-in for SQL Server: a command whose T-SQL text is rewritten for MariaDB and whose stored
// procedures are called by name with their parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class SqlServerCommand : DbCommand
    {
        private readonly MySqlCommand inner = new MySqlCommand();
        private SqlServerConnection connection;

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlServerConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        protected override DbTransaction DbTransaction
        {
            get { return inner.Transaction; }
            set { inner.Transaction = (MySqlTransaction)value; }
        }

        public override void Cancel()
        {
            inner.Cancel();
        }

        /// <summary>
        /// SqlCommand.Prepare has the server prepare the statement before it runs. This body does
        /// nothing, so each execution sends the rewritten text as it is.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            // Parameters made here are MySqlParameter objects, not SqlParameter as SqlCommand
            // gives, so casting them to SqlParameter fails.
            return new MySqlParameter();
        }

        public override int ExecuteNonQuery()
        {
            return Ready().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Ready().ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Ready().ExecuteReader(behavior);
        }

        /// <summary>
        /// Puts the MariaDB form of this command into the inner command; CommandText itself keeps
        /// the T-SQL as written.
        /// </summary>
        private MySqlCommand Ready()
        {
            inner.Connection = connection.Inner;
            inner.CommandType = CommandType.Text;
            inner.CommandText = CommandType == CommandType.StoredProcedure ? ProcedureCall() : TSqlRewriter.Rewrite(CommandText);
            return inner;
        }

        /// <summary>
        /// CALL `db`.`name`(@a, NULL, @c): arguments in the procedure's declared order, matched by
        /// name; a parameter the caller left out is NULL.
        /// </summary>
        private string ProcedureCall()
        {
            List<string> parts = TSqlRewriter.NameParts(CommandText);
            string name = parts.Last();
            string schema = parts.Count > 1 ? parts[0] : connection.Inner.Database;
            List<string> declared = new List<string>();
            using (MySqlCommand query = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = @schema AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", connection.Inner))
            {
                query.Parameters.AddWithValue("@schema", schema.ToLowerInvariant());
                query.Parameters.AddWithValue("@name", name);
                using (MySqlDataReader reader = query.ExecuteReader())
                {
                    while (reader.Read()) declared.Add(reader.GetString(0));
                }
            }
            foreach (MySqlParameter parameter in inner.Parameters)
            {
                string given = parameter.ParameterName.TrimStart('@');
                // SQL Server reports an unknown parameter as a SqlException. Here it is an
                // InvalidOperationException, thrown before any SQL is sent.
                if (!declared.Any(d => d.Equals(given, StringComparison.OrdinalIgnoreCase)))
                    throw new InvalidOperationException("Procedure or function '" + name + "' has no parameter named '@" + given + "'.");
            }
            // A declared parameter the caller leaves out is passed as NULL here, even when the
            // procedure gives it a default. SQL Server uses that default, and raises an error when
            // there is none.
            IEnumerable<string> arguments = declared.Select(d =>
                inner.Parameters.Cast<MySqlParameter>().Where(p => p.ParameterName.TrimStart('@').Equals(d, StringComparison.OrdinalIgnoreCase))
                    .Select(p => p.ParameterName).DefaultIfEmpty("NULL").First());
            return "CALL `" + schema + "`.`" + name + "`(" + string.Join(", ", arguments) + ")";
        }
    }
}
