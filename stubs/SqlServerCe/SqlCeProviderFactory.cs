// Stand-in for SQL Server Compact, not the real engine (a Windows-only library): the provider
// factory that DataBoy loads from the assembly System.Data.SqlServerCe beside it. The connection
// string's Data Source is a SQLite file; information_schema.tables, .columns and .indexes are
// answered from SQLite's catalog.
using System.Data.Common;
using DataBoy.StandIn;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        private const string CatalogViews = @"
create temp view information_schema_tables as
    select name as table_name, 'TABLE' as table_type from stub_objects where type = 'table';
create temp view information_schema_columns as
    select table_name, column_name, position as ordinal_position, data_type, size as character_maximum_length,
        case when not_null then 'NO' else 'YES' end as is_nullable
    from stub_columns where object_type = 'table';
create temp view information_schema_indexes as
    select i.table_name, i.index_name, i.is_primary as primary_key, i.is_unique as ""unique"", i.is_clustered as clustered,
        c.column_name, c.position as ordinal_position
    from stub_indexes i join stub_index_columns c on c.id = i.id and c.index_id = i.index_id;
";

        private static string PathOf(string connectionString)
        {
            return StandInConnection.ValueOf(connectionString, "Data Source");
        }

        public override DbConnection CreateConnection()
        {
            return new StandInConnection(PathOf, CatalogViews, "information_schema");
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new StandInDataAdapter();
        }
    }
}
