// Stand-in for Oracle and its client library, not the real ones: the provider factory that DataBoy
// loads from the assembly System.Data.OracleClient beside it. A Data Source NAME is the SQLite file
// NAME.db in the folder that DATABOY_STANDIN_DATA names; the user_* catalog views are answered from
// SQLite's catalog, and the procedures that a user creates are kept (StandInCatalog.KeepProcedure).
// User names and passwords are taken as given.
using System.Data.Common;
using DataBoy.StandIn;

namespace System.Data.OracleClient
{
    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        private const string CatalogViews = @"
create temp view user_tables as select name as table_name from stub_objects where type = 'table';
create temp view user_views as select name as view_name from stub_objects where type = 'view';
create temp view user_objects as
    select name as object_name, upper(type) as object_type from main.sqlite_master
    where name not like 'sqlite\_%' escape '\' and name <> 'stub_procedures'
    union all select name, 'PROCEDURE' from stub_procedure_names;
create temp view user_tab_columns as
    select table_name, column_name, upper(data_type) as data_type, size as data_length,
        case when not_null then 'N' else 'Y' end as nullable, position as column_id
    from stub_columns;
create temp view user_indexes as
    select index_name, table_name, case when is_unique then 'UNIQUE' else 'NONUNIQUE' end as uniqueness from stub_indexes;
create temp view user_ind_columns as
    select index_name, table_name, column_name, position as column_position from stub_index_columns;
create temp view user_constraints as
    select index_name as constraint_name, 'P' as constraint_type, table_name, index_name from stub_indexes where is_primary;
create temp view user_cons_columns as
    select c.index_name as constraint_name, c.table_name, c.column_name, c.position
    from stub_index_columns c join stub_indexes i on i.id = c.id and i.index_id = c.index_id where i.is_primary;
";

        private static string PathOf(string connectionString)
        {
            return StandInCatalog.PathOf(StandInConnection.ValueOf(connectionString, "Data Source"));
        }

        public override DbConnection CreateConnection()
        {
            return new StandInConnection(PathOf, CatalogViews, null, @"create\s+(?<replace>or\s+replace\s+)?procedure");
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new StandInDataAdapter();
        }
    }
}
