/*
 * Builds SQL Server connection strings and runs caller code against a freshly opened connection.
 * The code runs either without a transaction or inside one that commits on success and rolls back
 * on any exception. Each call opens and disposes its own connection, and the callback receives it
 * wrapped in an EvolutionDatabaseTransaction.
 */
using System;
using System.Data.SqlClient;
using EvbeVia;
using RadiusCSharp.Core.Strings;

namespace CashbookUtilities2.DataAccess.Evolution
{
    public static class EvolutionDapperFunctions
    {
        /// <summary>
        /// A user name that IsNullOrWhiteSpace reports as blank selects integrated security and
        /// leaves credentials out; otherwise a SQL login is used with the given user and password.
        /// </summary>
        public static string ConnectionString(string serverName, string databaseName, string userName = null, string password = null)
        {
            var connectionStringBuilder = new SqlConnectionStringBuilder
            {
                DataSource = serverName,
                InitialCatalog = databaseName,
                IntegratedSecurity = userName.IsNullOrWhiteSpace(),
            };

            if (!userName.IsNullOrWhiteSpace())
            {
                connectionStringBuilder.UserID = userName;
                connectionStringBuilder.Password = password;
            }

            return connectionStringBuilder.ConnectionString;
        }

        public static T WrapEvolutionInConnection<T>(this string connectionString, Func<EvolutionDatabaseTransaction, T> func)
        {

            using (var connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    // Passes a null transaction, so each command commits on its own; the func's
                    // result is returned after the connection is closed.
                    return func(new EvolutionDatabaseTransaction(connection, null));
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        public static void WrapInEvolutionTransaction(this string connectionString, Action<EvolutionDatabaseTransaction> action)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                // The transaction commits only if the action returns normally; any exception rolls
                // it back and is rethrown unchanged.
                connection.Open();var transaction = connection.BeginTransaction();

                try
                {
                    action.Invoke(new EvolutionDatabaseTransaction(connection, transaction));
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    connection.Close();
                }
            }
        }
    }
}
