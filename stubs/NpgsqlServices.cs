// Stand-in, not a full provider: no Entity Framework 6 provider for PostgreSQL is served here, so this
// small one lets EF's own SQL Server provider write each command and rewrites the three SQL Server
// forms that this model's commands use ([names], SELECT TOP (n), INSERT ... scope_identity()) for
// PostgreSQL, run through Npgsql.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using Npgsql;

namespace Stubs
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            NpgsqlCommand command = new NpgsqlCommand(ToPostgreSql(sqlCommand.CommandText));
            foreach (DbParameter parameter in sqlCommand.Parameters)
                command.Parameters.Add(new NpgsqlParameter { ParameterName = parameter.ParameterName, DbType = parameter.DbType, IsNullable = parameter.IsNullable, Value = parameter.Value });
            return CreateCommandDefinition(command);
        }

        static string ToPostgreSql(string sql)
        {
            sql = Regex.Replace(sql, @"\[([^\]]*)\]", "\"$1\"");
            sql = Regex.Replace(sql, @"^SELECT TOP \((\d+)\)(.*)$", "SELECT$2 LIMIT $1", RegexOptions.Singleline);
            return Regex.Replace(sql, @"^INSERT (.*?)\s*SELECT (\S+)\s.*$", "INSERT INTO $1 RETURNING $2", RegexOptions.Singleline);
        }
    }
}
