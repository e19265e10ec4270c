using System.Configuration;
using System.Data.Entity;
using Npgsql;

namespace InvoiceOnline
{
    public static class ConnectionTools
    {
        /// <summary>
        /// Points the context at another server and database before its first query. It starts
        /// from the named connection string (the context's type name when none is given) and
        /// replaces the host, database, user and password.
        /// </summary>
        public static void ChangeDatabase(this DbContext source, string initialCatalog, string dataSource, string userId, string password, bool integratedSecurity = false, string configConnectionStringName = null)
        {
            string name = configConnectionStringName ?? source.GetType().Name;
            var builder = new NpgsqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[name].ConnectionString)
            {
                Database = initialCatalog,
                Host = dataSource,
                Username = userId,
                Password = password,
                IntegratedSecurity = integratedSecurity,
            };
            source.Database.Connection.ConnectionString = builder.ConnectionString;
        }
    }
}
