/*
 * Reads a SQL Server database catalog into a DatabaseSchema. QuerySchemaInfo runs six queries,
 * three inline against information_schema and three loaded from embedded resource files, and fills
 * one named DataTable per query in a single DataSet. It then links the tables with DataRelations:
 * tables to columns and to indexes by table_name, and indexes to index columns by index name plus
 * table name. ToEntity walks those relations to add each table with its columns and indexes, then
 * the stored procedures and views. ConnectionInfo must be set before GetSchema, because both the
 * factory and the connection string come from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using DataBoy.Common;

namespace DataBoy.SqlServer
{
    /// <summary>
    /// SqlServerSchemaExtractor takes SqlConnection as parameter and gets all the tables, views, stored procedures and columns from the database for Sql Server 2000 database.
    /// </summary>
    internal class SqlServer2000SchemaExtractor : IDbSchemaExtractor
    {
        /// <summary>
        /// QuerySchemaInfo creates the relations under these names and ToEntity looks them up by
        /// the same names, so both sides must use these constants.
        /// </summary>
        const string TableColumnRelationshipName = "TableColumns";
        const string TableIndexRelationshipName = "TableIndex";
        const string IndexColumnRelationshipName = "IndexColumns";

        /// <summary>
        /// The DataTable names also act as lookup keys between QuerySchemaInfo and ToEntity.
        /// </summary>
        const string NameOfTablesTable = "Tables";
        const string NameOfColumnsTable = "Columns";
        const string NameOfIndexesTable = "Indexes";
        const string NameOfIndexColumnsTable = "IndexColumns";
        const string NameOfStoredProcTable = "StoredProc";
        const string NameOfViewsTable = "View";

        private SqlServerConnectionInfo _connectionInfo;
        /// <summary>
        /// Set/get the connection information for the database.
        /// </summary>
        public SqlServerConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }


        /// <summary>
        /// Data types, compared in lower case, whose ColumnSize is read into the column's size;
        /// every other type gets size 0.
        /// </summary>
        private List<string> typeWithSize = new List<string>();


        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public SqlServer2000SchemaExtractor()
        {
            _connectionInfo = null;
            typeWithSize.Add("char");
            typeWithSize.Add("nchar");
            typeWithSize.Add("varchar");
            typeWithSize.Add("nvarchar");
        }

        /// <summary>
        /// Constructor for setting up the extractor with connection info of Sql Server.
        /// </summary>
        /// <param name="connectionInfo">The <see cref="SqlServerConnectionInfo">connection information</see> for Sql Server database</param>
        public SqlServer2000SchemaExtractor(SqlServerConnectionInfo connectionInfo) : this()
        {
            this.ConnectionInfo = connectionInfo;
        }
        #endregion

        /// <summary>
        /// Get the schema as a <see cref="DatabaseSchema"/> of a specific Sql Server database
        /// </summary>
        /// <returns>A <see cref="DatabaseSchema"/> instance</returns>
        public DatabaseSchema GetSchema()
        {
            try
            {
                DataSet result = QuerySchemaInfo();
                return ToEntity(result);
            }
            catch (Exception e)
            {
                // Exceptions from querying or conversion reach the caller of GetSchema.
                throw e;
            }
        }

        /// <summary>
        /// The connection is never opened explicitly: DbDataAdapter.Fill opens a closed connection
        /// and closes it again after each fill. One command is reused, and its CommandText is
        /// changed before each Fill, so each DataTable receives exactly one query's rows.
        /// </summary>
        private DataSet QuerySchemaInfo()
        {
            DbProviderFactory factory = this.ConnectionInfo.GetDataProviderFactory();

            // query sql server database for schema info
            const string sqlGetTables = "select table_name from information_schema.tables where table_type='base table'";
            const string sqlGetViews = "select table_name from information_schema.views";
            // GetResourceText returns null when no embedded resource has this name.
            string sqlGetColumns = GetResourceText("DataBoy.SqlServer.ss_sql_Get_Column_info.txt");
            string sqlGetIndexes = GetResourceText("DataBoy.SqlServer.ss2000_sql_Get_Index.txt");
            string sqlGetIndexColumns = GetResourceText("DataBoy.SqlServer.ss2000_sql_Get_Index_Column.txt");
            const string getStoredProcNames = "select routine_name from information_schema.routines where routine_type = 'PROCEDURE'";

            DbConnection dbCon = factory.CreateConnection();
            dbCon.ConnectionString = this.ConnectionInfo.GetConnectionString();
            DbCommand dbCommand = dbCon.CreateCommand();

            DataSet dbSchemaInfo = new DataSet();

            try
            {
                // create data adapter
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = dbCommand;

                //get table names
                dbCommand.CommandText = sqlGetTables;
                // Tables.Add() gives a default name, so each table is renamed to the constant that
                // ToEntity uses to find it.
                DataTable dtTables = dbSchemaInfo.Tables.Add();
                dtTables.TableName = NameOfTablesTable;
                adapter.Fill(dtTables);


                //get all columns
                dbCommand.CommandText = sqlGetColumns;
                DataTable dtColumns = dbSchemaInfo.Tables.Add();
                dtColumns.TableName = NameOfColumnsTable;
                adapter.Fill(dtColumns);

                //get all indexes
                dbCommand.CommandText = sqlGetIndexes;
                DataTable dtIndexes = dbSchemaInfo.Tables.Add();
                dtIndexes.TableName = NameOfIndexesTable;
                adapter.Fill(dtIndexes);

                //get index columns
                dbCommand.CommandText = sqlGetIndexColumns;
                DataTable dtIndexCols = dbSchemaInfo.Tables.Add();
                dtIndexCols.TableName = NameOfIndexColumnsTable;
                adapter.Fill(dtIndexCols);

                //get stored procs and sql functions
                dbCommand.CommandText = getStoredProcNames;
                DataTable dtStoredProcs = dbSchemaInfo.Tables.Add();
                dtStoredProcs.TableName = NameOfStoredProcTable;
                adapter.Fill(dtStoredProcs);

                //get views
                dbCommand.CommandText = sqlGetViews;
                DataTable dtViews = dbSchemaInfo.Tables.Add();
                dtViews.TableName = NameOfViewsTable;
                adapter.Fill(dtViews);


                //set relationship between tables and columns
                DataRelation relTableColumns = new DataRelation(TableColumnRelationshipName, dtTables.Columns[dtTables.Columns.IndexOf("table_name")], dtColumns.Columns[dtColumns.Columns.IndexOf("table_name")], false);
                dbSchemaInfo.Relations.Add(relTableColumns);

                DataRelation relTableIndex = new DataRelation(TableIndexRelationshipName, dtTables.Columns[dtTables.Columns.IndexOf("table_name")], dtIndexes.Columns[dtIndexes.Columns.IndexOf("table_name")], false);
                dbSchemaInfo.Relations.Add(relTableIndex);

                // Index names are unique only within a table, so the relation also keys on
                // table_name to keep same-named indexes of different tables apart.
                DataColumn[] parentCols = new DataColumn[2];
                DataColumn[] childCols = new DataColumn[2];

                parentCols[0] = dtIndexes.Columns[dtIndexes.Columns.IndexOf("IndexName")];
                parentCols[1] = dtIndexes.Columns[dtIndexes.Columns.IndexOf("table_name")];

                childCols[0] = dtIndexCols.Columns[dtIndexCols.Columns.IndexOf("IndexName")];
                childCols[1] = dtIndexCols.Columns[dtIndexCols.Columns.IndexOf("table_name")];


                DataRelation relIndexColumn = new DataRelation(IndexColumnRelationshipName, parentCols, childCols, false);
                dbSchemaInfo.Relations.Add(relIndexColumn);
            }
            catch (Exception e)
            {
                throw e;
            }

            return dbSchemaInfo;
        }

        private DatabaseSchema ToEntity(DataSet ds)
        {
            DataTable dtTables = ds.Tables[NameOfTablesTable];
            DataTable dtViews = ds.Tables[NameOfViewsTable];
            DataTable dtStoredProcs = ds.Tables[NameOfStoredProcTable];

            DataRelation relTableColumn = ds.Relations[TableColumnRelationshipName];
            DataRelation relTableIndexes = ds.Relations[TableIndexRelationshipName];
            DataRelation relIndexColumn = ds.Relations[IndexColumnRelationshipName];

            DatabaseSchema db = new DatabaseSchema();

            //extract tables
            ExtractTables(db, dtTables, relTableColumn, relTableIndexes, relIndexColumn); //passing relationships we created earlier so that they could be used to get child rows

            //extract stored procs
            ExtractStoredProcs(db, dtStoredProcs);

            //extract views
            ExtractViews(db, dtViews);

            return db;
        }

        private void ExtractTables(DatabaseSchema db, DataTable dtTables, DataRelation relTableColumn, DataRelation relTableIndexes, DataRelation relIndexColumn)
        {
            int tableNameColumn = dtTables.Columns.IndexOf("table_name");
            foreach (DataRow tableRow in dtTables.Rows)
            {
                Table table = db.AddTable(tableRow[tableNameColumn].ToString());
                ExtractTableColumns(table, tableRow.GetChildRows(relTableColumn));/* extract and add table columns, passing relationship to get child rows*/
                ExtractTableIndexes(table, tableRow.GetChildRows(relTableIndexes), relIndexColumn);/* extract and add indexes, passing relationships to use to get child rows */
            }
        }
        /// <summary>
        /// The data type is lower-cased before the size check. For example, VARCHAR with ColumnSize
        /// 50 becomes ("varchar", 50) and INT becomes ("int", 0). int.Parse throws if ColumnSize is
        /// empty for a sized type.
        /// </summary>
        private void ExtractTableColumns(Table table, DataRow[] columnsRow)
        {
            foreach (DataRow columnRow in columnsRow)
            {
                //column name, type, isnullable, default, isprimary, 
                string dataType = columnRow["data_type"].ToString().ToLower();
                int size;

                if (typeWithSize.Contains(dataType))
                {
                    size = int.Parse(columnRow["ColumnSize"].ToString());
                }
                else
                {
                    size = 0;
                }

                Column column = table.AddColumn(columnRow["column_name"].ToString(), dataType, size, "", false);
                // A case-insensitive match, so "YES" or "yes" means nullable. IsPrimary must parse
                // as an integer, and only 1 marks a primary key column.
                column.IsNullable = string.Compare(columnRow["is_nullable"].ToString(), "yes", true) == 0;
                column.IsPrimary = Convert.ToInt32(columnRow["IsPrimary"].ToString()) == 1;
            }
        }
        /// <summary>
        /// Each index row becomes an Index keyed by its name in table.Indexes. Its columns come
        /// from the child rows of the composite relation.
        /// </summary>
        private void ExtractTableIndexes(Table table, DataRow[] indexRows, DataRelation relIndexColumn)
        {
            foreach (DataRow indexRow in indexRows)
            {
                //IndexName, ColumnName, [DataType], [ColumnSize], IsClustered, IsPrimary, IsUnique, IsComputed, FileGroupName
                string indexName = indexRow["IndexName"].ToString();
                bool isPrimary = Convert.ToBoolean(indexRow["IsPrimary"]);
                bool isClustered = Convert.ToBoolean(indexRow["IsClustered"]);
                bool isUnique = Convert.ToBoolean(indexRow["IsUnique"]);
                int indexId = Convert.ToInt32(indexRow["IndexId"].ToString());

                Index index = new Index(indexName, isPrimary, isUnique, isClustered);
                table.Indexes.Add(index.Name, index);

                DataRow[] rows = indexRow.GetChildRows(relIndexColumn);/* get child column rows */
                foreach (DataRow colRow in rows)
                {
                    string colName = colRow["column_name"].ToString();/* get referencing column name */


                    // Resolves the column by name in table.Columns, which ExtractTableColumns
                    // filled before this method runs.
                    index.Columns.Add(colName, table.Columns[colName]);
                }
            }
        }
        private void ExtractStoredProcs(DatabaseSchema db, DataTable dtStoredProcs)
        {
            int procNameColumn = dtStoredProcs.Columns.IndexOf("routine_name");
            foreach (DataRow dr in dtStoredProcs.Rows)
            {
                // Each routine_name row becomes one stored procedure entry, in the order the query
                // returned the rows.
                db.AddStoredProc(dr[procNameColumn].ToString());
            }
        }

        private void ExtractViews(DatabaseSchema db, DataTable dtViews)
        {
            int viewNameColumn = dtViews.Columns.IndexOf("table_name");
            foreach (DataRow drView in dtViews.Rows)
            {
                db.AddView(drView[viewNameColumn].ToString());
            }
        }

        /// <summary>
        /// Scans the manifest resource names ignoring case and returns the full text of the first
        /// match, or null when none matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            string[] resourceNames = assembly.GetManifestResourceNames();

            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(assembly.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                            return resourceReader.ReadToEnd();
                    }
                }
            }

            return null;
        }
    }
}
