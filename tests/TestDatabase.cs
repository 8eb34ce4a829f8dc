using System;
using System.Configuration;
using MySqlConnector;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Runs a test's own SQL on the MariaDB database behind a connection setting and gives the first
    /// value it returns, as text.
    /// </summary>
    internal static class TestDatabase
    {
        internal static string Lis(string sql)
        {
            return Execute("Connection", sql);
        }

        internal static string Center(string sql)
        {
            return Execute("centerConnection", sql);
        }

        private static string Execute(string connectionKey, string sql)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.AppSettings[connectionKey]))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToString(command.ExecuteScalar());
            }
        }
    }
}
