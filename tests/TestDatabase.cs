using System;
using System.Configuration;
using MySqlConnector;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Runs a test's own SQL on the MariaDB database behind a connection setting and gives the first
    /// value it returns, as text. The values are bound to @p0, @p1, ... in the order given.
    /// </summary>
    internal static class TestDatabase
    {
        internal static string Lis(string sql, params object[] values)
        {
            return Execute("Connection", sql, values);
        }

        internal static string Center(string sql, params object[] values)
        {
            return Execute("centerConnection", sql, values);
        }

        private static string Execute(string connectionKey, string sql, object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.AppSettings[connectionKey]))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return Convert.ToString(command.ExecuteScalar());
            }
        }
    }
}
