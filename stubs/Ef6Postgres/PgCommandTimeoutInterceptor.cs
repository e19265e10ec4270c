// Stand-in EF6 provider for PostgreSQL (stubs/Ef6Postgres): keeps huge command timeouts from
// breaking Npgsql. The program sets Database.CommandTimeout = int.MaxValue (meaning "no limit" on
// SQL Server); Npgsql 4.1 multiplies the timeout by 1000 for the socket, which overflows, throws
// mid-read and leaves the pooled connection out of step. Timeouts too large for Npgsql become 0,
// Npgsql's "wait indefinitely". Registered once, when the provider is first used.
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using Npgsql;

namespace Ef6Postgres
{
    internal sealed class PgCommandTimeoutInterceptor : IDbCommandInterceptor
    {
        /// <summary>The largest timeout in seconds whose milliseconds still fit an int.</summary>
        private const int MaxSeconds = int.MaxValue / 1000;

        private static readonly object Gate = new object();
        private static bool _registered;

        public static void Register()
        {
            lock (Gate)
            {
                if (_registered) return;
                DbInterception.Add(new PgCommandTimeoutInterceptor());
                _registered = true;
            }
        }

        private static void Clamp(DbCommand command)
        {
            if (command is NpgsqlCommand && command.CommandTimeout > MaxSeconds) command.CommandTimeout = 0;
        }

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { Clamp(command); }
        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { Clamp(command); }
        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { }
        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { Clamp(command); }
        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
    }
}
