// Stand-in EF6 provider for PostgreSQL (stubs/Ef6Postgres): the provider services EF6 finds through
// the static Instance field. SQL Server cannot be had here, no served package holds an EF6 provider
// for PostgreSQL, so this small one covers what InvoiceOnline runs: queries with Where, First,
// OrderBy, Count, Max (also with a scalar subquery), string Contains, lazy loads by foreign key, and
// INSERT (with RETURNING for identity keys), UPDATE and DELETE.
//
// Registration (App.config):
//   <entityFramework><providers>
//     <provider invariantName="Npgsql" type="Ef6Postgres.PgProviderServices, Ef6Postgres" />
//   </providers></entityFramework>
//   <system.data><DbProviderFactories>
//     <add name="Npgsql Data Provider" invariant="Npgsql" description="Npgsql" type="Npgsql.NpgsqlFactory, Npgsql" />
//   </DbProviderFactories></system.data>
// and connection strings with providerName="Npgsql".
// Set the environment variable EF6PG_TRACE=1 to print each command tree and its SQL to stderr.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using Npgsql;

namespace Ef6Postgres
{
    public sealed class PgProviderServices : DbProviderServices
    {
        /// <summary>The instance EF6's configuration looks up by this static field.</summary>
        public static readonly PgProviderServices Instance = new PgProviderServices();

        private static readonly bool Trace = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("EF6PG_TRACE"));

        private PgProviderServices()
        {
            PgCommandTimeoutInterceptor.Register();
        }

        /// <summary>The manifest does not depend on the server version; no connection is opened.</summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new PgProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            if (commandTree == null) throw new ArgumentNullException(nameof(commandTree));
            List<PgParam> parameters;
            string sql;
            try
            {
                sql = PgSqlGenerator.Generate(commandTree, out parameters);
            }
            catch (Exception ex)
            {
                if (Trace) Console.Error.WriteLine("[Ef6Postgres] failed on tree:\n" + commandTree + "\n" + ex);
                throw;
            }
            if (Trace) Console.Error.WriteLine("[Ef6Postgres] tree:\n" + commandTree + "\n[Ef6Postgres] sql: " + sql);
            return new PgCommandDefinition(sql, parameters);
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            var np = parameter as NpgsqlParameter;
            if (np != null && PgTypes.Kind(parameterType) != null)
            {
                np.Value = PgTypes.ParameterValue(value, np.NpgsqlDbType);
                return;
            }
            parameter.Value = value ?? DBNull.Value;
        }
    }

    /// <summary>SQL text and parameter list of one command tree; each CreateCommand gives a fresh command.</summary>
    internal sealed class PgCommandDefinition : DbCommandDefinition
    {
        private readonly string _sql;
        private readonly List<PgParam> _parameters;

        public PgCommandDefinition(string sql, List<PgParam> parameters)
        {
            _sql = sql;
            _parameters = parameters;
        }

        public override DbCommand CreateCommand()
        {
            var cmd = new NpgsqlCommand(_sql) { CommandType = CommandType.Text };
            foreach (PgParam p in _parameters)
            {
                var np = new NpgsqlParameter(p.Name, p.Type);
                if (p.HasValue) np.Value = p.Value;
                cmd.Parameters.Add(np);
            }
            return cmd;
        }
    }
}
