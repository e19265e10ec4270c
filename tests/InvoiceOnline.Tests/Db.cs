/*
 * Gives the tests raw SQL access to the program's two PostgreSQL databases. Every Exec or Rows
 * call opens its own connection through Command, binds the arguments and disposes that connection
 * before returning, so calls share no connection or transaction. Reset rebuilds both databases
 * from the sql folder next to the test assembly; a test calls it first so that it sees only the
 * rows it inserts itself.
 */
using System.Collections.Generic;
using System.IO;
using Npgsql;

namespace InvoiceOnline.Tests
{
    /// <summary>
    /// Plain SQL against the program's databases (names and login from StaticVariable), for
    /// putting rows in and reading them back.
    /// </summary>
    public static class Db
    {
        public const string Source = "Payaneh";
        public const string Staging = "PayanehForoosh";

        public static void Exec(string database, string sql, params object[] args)
        {
            using (var command = Command(database, sql, args))
            {
                command.ExecuteNonQuery();
                // Disposing the command does not close its connection, so the connection that
                // Command opened is disposed here explicitly.
                command.Connection.Dispose();
            }
        }

        public static List<object[]> Rows(string database, string sql, params object[] args)
        {
            var rows = new List<object[]>();
            using (var command = Command(database, sql, args))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                reader.Close();
                command.Connection.Dispose();
            }
            return rows;
        }

        /// <summary>Loads both databases anew from the schema files shipped with the program.</summary>
        public static void Reset()
        {
            // Each schema is dropped with CASCADE before its script runs, so the scripts always
            // start from empty schemas. The staging database is rebuilt before the source one.
            Exec(Staging, "DROP SCHEMA IF EXISTS \"dbo\" CASCADE");
            Exec(Staging, File.ReadAllText(Path.Combine(SqlFolder, "payanehforoosh.sql")));
            Exec(Source, "DROP SCHEMA IF EXISTS \"dbo\", \"ACC\", \"SLS\" CASCADE");
            Exec(Source, File.ReadAllText(Path.Combine(SqlFolder, "payaneh.sql")));
        }

        private static string SqlFolder
        {
            // CodeBase is a file URI. Its LocalPath gives the test assembly's folder, and the sql
            // folder is looked for inside it.
            get { return Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(Db).Assembly.CodeBase).LocalPath), "sql"); }
        }

        private static NpgsqlCommand Command(string database, string sql, object[] args)
        {
            var connection = new NpgsqlConnection("Host=" + StaticVariable.ServerName + ";Database=" + database + ";Username=" + StaticVariable.UserName + ";Password=" + StaticVariable.Password);
            connection.Open();
            var command = new NpgsqlCommand(sql, connection);
            // Arguments bind by position as @p0, @p1 and so on. A null argument is sent as SQL
            // NULL, which the search test relies on to insert an invoice without a Taxid.
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("p" + i, args[i] ?? System.DBNull.Value);
            return command;
        }
    }
}
