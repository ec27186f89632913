// Stand-in code, not a database host: shared by the stand-ins for SQL Server, SQL Server Compact and
// Oracle. Each database is one SQLite file, opened through Mono.Data.Sqlite; the host's catalog is
// answered by temporary views over SQLite's own catalog, read when a query runs.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace DataBoy.StandIn
{
    internal static class StandInCatalog
    {
        /// <summary>
        /// The environment variable naming the folder that holds the databases, one NAME.db file
        /// each. Without it, the current folder.
        /// </summary>
        public const string FolderVariable = "DATABOY_STANDIN_DATA";

        /// <summary>
        /// Views over SQLite's catalog that the hosts' catalogs are built on. A rowid table's
        /// INTEGER PRIMARY KEY has no index of its own, so it is listed as the clustered index
        /// PK_table with index id 1.
        /// </summary>
        private const string CommonViews = @"
create temp view stub_objects as
    select rowid as id, name, type from main.sqlite_master
    where type in ('table', 'view') and name not like 'sqlite\_%' escape '\' and name <> 'stub_procedures';
create temp view stub_procedure_names as select name, upper(type) as type from pragma_table_info('stub_procedures');
create temp view stub_columns as
    select o.id, o.name as table_name, o.type as object_type, p.cid + 1 as position, p.name as column_name,
        lower(trim(case when instr(p.type, '(') > 0 then substr(p.type, 1, instr(p.type, '(') - 1) else p.type end)) as data_type,
        case when instr(p.type, '(') > 0 then cast(substr(p.type, instr(p.type, '(') + 1) as integer) end as size,
        p.""notnull"" or p.pk > 0 as not_null
    from stub_objects o, pragma_table_info(o.name) p;
create temp view stub_indexes as
    select o.id, o.name as table_name, l.seq + 2 as index_id, l.name as index_name,
        l.origin = 'pk' as is_primary, l.""unique"" as is_unique, 0 as is_clustered
    from stub_objects o, pragma_index_list(o.name) l where o.type = 'table'
    union all
    select o.id, o.name, 1, 'PK_' || o.name, 1, 1, 1 from stub_objects o
    where o.type = 'table' and exists (select * from pragma_table_info(o.name) where pk > 0)
        and not exists (select * from pragma_index_list(o.name) where origin = 'pk');
create temp view stub_index_columns as
    select i.id, i.table_name, i.index_id, i.index_name, c.seqno + 1 as position, c.cid + 1 as column_id, c.name as column_name
    from stub_indexes i, pragma_index_info(i.index_name) c where i.index_id > 1
    union all
    select o.id, o.name, 1, 'PK_' || o.name, p.pk, p.cid + 1, p.name
    from stub_objects o, pragma_table_info(o.name) p
    where o.type = 'table' and p.pk > 0 and not exists (select * from pragma_index_list(o.name) where origin = 'pk');
";

        public static string Folder
        {
            get { return Environment.GetEnvironmentVariable(FolderVariable) ?? "."; }
        }

        public static string PathOf(string database)
        {
            return Path.Combine(Folder, database + ".db");
        }

        /// <summary>
        /// Opens an existing database file, never creating one, and adds the catalog views.
        /// </summary>
        public static SqliteConnection Open(string path, string hostViews)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            builder.FailIfMissing = true;
            SqliteConnection connection = new SqliteConnection(builder.ToString());
            connection.Open();
            try
            {
                Execute(connection, CommonViews + hostViews);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        /// <summary>
        /// Keeps the procedure that a statement matching createPattern creates (replacing it where
        /// the pattern's group "replace" matched), or removes the one that a batch of just "drop
        /// procedure NAME" (or "drop function NAME") names; false for any other statement, and for
        /// every statement when createPattern is null (a host without procedures). Each procedure is
        /// a column of the table stub_procedures, declared with the type that the pattern's group
        /// "type" matched (procedure or function), so that the catalog reads the names and types
        /// through pragma_table_info, which answers even while the table, made with the first
        /// procedure, is not there. Procedures are kept to be listed, not run.
        /// </summary>
        public static bool KeepProcedure(SqliteConnection db, string sql, string createPattern)
        {
            if (createPattern == null)
            {
                return false;
            }
            Match match = Regex.Match(sql, @"^\s*(?:(?<create>" + createPattern + @")\s+(?<name>\w+)(?![\w.])|drop\s+(?:procedure|function)\s+(?<name>\w+)\s*;?\s*$)", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                return false;
            }
            string name = match.Groups["name"].Value;
            int count;
            bool exists;
            using (SqliteCommand command = db.CreateCommand())
            {
                command.CommandText = "select count(*), count(case when name = @name collate nocase then 1 end) from stub_procedure_names";
                command.Parameters.AddWithValue("@name", name);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    count = reader.GetInt32(0);
                    exists = reader.GetInt32(1) > 0;
                }
            }
            bool create = match.Groups["create"].Success;
            if (!create || (exists && match.Groups["replace"].Success))
            {
                if (!exists)
                {
                    throw new SqliteException(string.Format("Procedure {0} does not exist.", name));
                }
                Execute(db, --count == 0 ? "drop table stub_procedures" : "alter table stub_procedures drop column \"" + name + "\"");
            }
            if (create)
            {
                string column = "\"" + name + "\" " + match.Groups["type"].Value;
                Execute(db, count == 0 ? "create table stub_procedures (" + column + ")" : "alter table stub_procedures add column " + column);
            }
            return true;
        }

        private static void Execute(SqliteConnection db, string sql)
        {
            using (SqliteCommand command = db.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SQLite has no schemas, so a catalog name such as information_schema.tables is read from
        /// the view information_schema_tables.
        /// </summary>
        public static string Rewrite(string sql, string schemas)
        {
            if (schemas == null)
            {
                return sql;
            }
            return Regex.Replace(sql, @"\b(" + schemas + @")\.", "$1_", RegexOptions.IgnoreCase);
        }
    }
}
