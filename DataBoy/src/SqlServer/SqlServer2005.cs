/*
 * Reads a SQL Server database's structure into a DatabaseSchema. Six queries run through one
 * provider-neutral adapter: three are inline information_schema queries and three are loaded from
 * embedded resource text. Each result is filled into a named DataTable of one DataSet.
 * DataRelations then link tables to columns, tables to indexes, and indexes to index columns.
 * ToEntity walks those relations, adding each table with its columns and indexes, then the stored
 * procedures and views. ConnectionInfo must be set before GetSchema is called. Two thin provider
 * classes bind the shared SQL Server connection provider to a version value.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;

using DataBoy.Common;

namespace DataBoy.SqlServer
{
    class SqlServer2005SchemaExtractor : IDbSchemaExtractor
    {
        /// <summary>
        /// Relation names: QuerySchemaInfo creates the relations under these and ToEntity looks
        /// them up by the same names, so both must stay in step.
        /// </summary>
        private const string TableColumnRelationshipName = "TableColumns";
        private const string TableIndexRelationshipName = "TableIndex";
        private const string IndexColumnRelationshipName = "IndexColumns";

        /// <summary>
        /// DataTable names are shared between QuerySchemaInfo and ToEntity in the same way; a
        /// mismatch makes the ToEntity lookup return null.
        /// </summary>
        private const string NameOfTablesTable = "Tables";
        private const string NameOfColumnsTable = "Columns";
        private const string NameOfIndexesTable = "Indexes";
        private const string NameOfIndexColumnsTable = "IndexColumns";
        private const string NameOfStoredProcTable = "StoredProc";
        private const string NameOfViewsTable = "View";

        private SqlServerConnectionInfo _connectionInfo;

        public SqlServerConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }
        /// <summary>
        /// Lower-cased data types whose ColumnSize is read; every other type is recorded with size
        /// 0.
        /// </summary>
        private List<string> typeWithSize = new List<string>();

        /// <summary>
        /// Leaves ConnectionInfo null, so GetSchema cannot run until the property is assigned.
        /// </summary>
        public SqlServer2005SchemaExtractor()
        {
            _connectionInfo = null;
            typeWithSize.Add("char");
            typeWithSize.Add("nchar");
            typeWithSize.Add("varchar");
            typeWithSize.Add("nvarchar");
        }

        public SqlServer2005SchemaExtractor(SqlServerConnectionInfo connectionInfo)
            : this()
        {
            this.ConnectionInfo = connectionInfo;          
        }
        #region IDbSchemaExtractor Members

        /// <summary>
        /// Queries first and then maps the result; exceptions from either step reach the caller.
        /// </summary>
        public DatabaseSchema GetSchema()
        {
            try
            {
                DataSet ds = QuerySchemaInfo();
                return ToEntity(ds);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The connection is created and given its string but never opened here; DbDataAdapter.Fill
        /// opens a closed connection for each call and closes it again afterwards.
        /// </summary>
        private DataSet QuerySchemaInfo()
        {
            DbProviderFactory factory = this.ConnectionInfo.GetDataProviderFactory();

            #region sql queries
            string sqlGetTables = "select table_name from information_schema.tables where table_type='base table'";
            string sqlGetViews = "select table_name from information_schema.views";
            // GetResourceText returns null when no resource name matches, and the Fill that uses
            // that command text would then fail.
            string sqlGetColumns = GetResourceText("DataBoy.SqlServer.ss2005_sql_Get_Column_info.txt");
            string sqlGetIndexes = GetResourceText("DataBoy.SqlServer.ss2005_sql_Get_Index.txt");
            string sqlGetIndexColumns = GetResourceText("DataBoy.SqlServer.ss2005_sql_Get_Index_Column.txt");
            string sqlStoredProcs = "select routine_name from information_schema.routines where routine_type = 'PROCEDURE'";
            #endregion

            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = this.ConnectionInfo.GetConnectionString();

            // One command and one adapter serve all six queries; only CommandText changes, so each
            // Fill runs the text assigned just before it.
            DbCommand cmd = conn.CreateCommand();

            DataSet ds = new DataSet();

            try
            {
                DbDataAdapter da = factory.CreateDataAdapter();
                da.SelectCommand = cmd;

                cmd.CommandText = sqlGetTables;
                // Each table is added and named, then filled; Fill creates its columns from the
                // query's select list, which supplies the column names the relations below rely
                // on.
                DataTable dtTables = ds.Tables.Add();
                dtTables.TableName = NameOfTablesTable;
                da.Fill(dtTables);

                cmd.CommandText = sqlGetColumns;
                DataTable dtColumns = ds.Tables.Add();
                dtColumns.TableName = NameOfColumnsTable;
                da.Fill(dtColumns);

                cmd.CommandText = sqlGetIndexes;
                DataTable dtIndexes = ds.Tables.Add();
                dtIndexes.TableName = NameOfIndexesTable;
                da.Fill(dtIndexes);

                cmd.CommandText = sqlGetIndexColumns;
                DataTable dtIndexColumns = ds.Tables.Add();
                dtIndexColumns.TableName = NameOfIndexColumnsTable;
                da.Fill(dtIndexColumns);

                cmd.CommandText = sqlStoredProcs;
                DataTable dtStoredProcs = ds.Tables.Add();
                dtStoredProcs.TableName = NameOfStoredProcTable;
                da.Fill(dtStoredProcs);

                cmd.CommandText = sqlGetViews;
                DataTable dtViews = ds.Tables.Add();
                dtViews.TableName = NameOfViewsTable;
                da.Fill(dtViews);

                
                #region Set relations between tables : e.g. Table-->Column
                // Relations are built only after all fills, because they need the filled columns.
                // IndexOf returns -1 for a missing column and indexing Columns with -1 throws, so
                // the queries must return table_name, and the index queries also IndexName.
                // Passing false creates no constraints, so child rows without a matching parent
                // row do not make Add throw.
                DataRelation tableColumnRelation =
                    new DataRelation(TableColumnRelationshipName,
                    dtTables.Columns[dtTables.Columns.IndexOf("table_name")],
                    dtColumns.Columns[dtColumns.Columns.IndexOf("table_name")],
                    false);
                ds.Relations.Add(tableColumnRelation);
                #endregion

                #region Set relation between Table and Index
                DataRelation tableIndexRelation =
                    new DataRelation(TableIndexRelationshipName,
                    dtTables.Columns[dtTables.Columns.IndexOf("table_name")],
                    dtIndexes.Columns[dtIndexes.Columns.IndexOf("table_name")],
                    false);
                ds.Relations.Add(tableIndexRelation);
                #endregion

                #region Set relation between Index and IndexColumn
                // Indexes are matched on name and table together, since one index name can occur
                // on several tables; matching on the name alone would give an index the columns of
                // a same-named index elsewhere.
                DataColumn[] parentCols = new DataColumn[2];
                DataColumn[] childCols = new DataColumn[2];

                parentCols[0] = dtIndexes.Columns[dtIndexes.Columns.IndexOf("IndexName")];
                parentCols[1] = dtIndexes.Columns[dtIndexes.Columns.IndexOf("table_name")];

                childCols[0] = dtIndexColumns.Columns[dtIndexColumns.Columns.IndexOf("IndexName")];
                childCols[1] = dtIndexColumns.Columns[dtIndexColumns.Columns.IndexOf("table_name")];
                DataRelation indexColumnRelation =
                    new DataRelation(IndexColumnRelationshipName,
                    parentCols, childCols,
                    false);
                ds.Relations.Add(indexColumnRelation);
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds;
        }
        /// <summary>
        /// Maps the filled DataSet into a new DatabaseSchema, using the same name constants as
        /// QuerySchemaInfo for every table and relation lookup.
        /// </summary>
        private DatabaseSchema ToEntity(DataSet ds)
        {
            #region Get tables,storedprocs and views
            DataTable dtTables = ds.Tables[NameOfTablesTable];
            DataTable dtViews = ds.Tables[NameOfViewsTable];
            DataTable dtStoreProcs = ds.Tables[NameOfStoredProcTable];
            #endregion

            #region Get relations
            DataRelation relTableColumn = ds.Relations[TableColumnRelationshipName];
            DataRelation relTableIndexes = ds.Relations[TableIndexRelationshipName];
            DataRelation relIndexColumn = ds.Relations[IndexColumnRelationshipName];
            #endregion

            DatabaseSchema db = new DatabaseSchema();

            ExtractTables(db, dtTables, relTableColumn, relTableIndexes, relIndexColumn);
            ExtractStoredProcs(db, dtStoreProcs);
            ExtractViews(db, dtViews);

            return db;
        }
        /// <summary>
        /// For each base-table row it adds the table by name, then its columns, then its indexes;
        /// the columns must come first because index columns are resolved by name against them.
        /// </summary>
        private void ExtractTables(DatabaseSchema db, DataTable dtTables, DataRelation relTableColumn, DataRelation relTableIndexes, DataRelation relIndexColumn)
        {
            int indexOfTableName = dtTables.Columns.IndexOf("table_name");
            foreach (DataRow rowTable in dtTables.Rows)
            {
                Table tbl = db.AddTable(rowTable[indexOfTableName].ToString());
                ExtractTableColumns(tbl, rowTable.GetChildRows(relTableColumn));
                ExtractTableIndexes(tbl, rowTable.GetChildRows(relTableIndexes), relIndexColumn);
            }
        }
        /// <summary>
        /// Only types in typeWithSize take ColumnSize. For example, data_type "NVARCHAR" with
        /// ColumnSize "50" becomes type "nvarchar" with size 50, while "int" gets size 0. int.Parse
        /// throws if a sized type has an empty or non-numeric ColumnSize.
        /// </summary>
        private void ExtractTableColumns(Table table, DataRow[] columnsRow)
        {
            foreach (DataRow rowColumn in columnsRow)
            {
                string type = rowColumn["data_type"].ToString().ToLower();
                int size;
                if (typeWithSize.Contains(type))
                {
                    size = int.Parse(rowColumn["ColumnSize"].ToString());
                }
                else
                {
                    size = 0;
                }
                // An empty string and false are passed as fixed values; nullability and primary
                // status are set on the returned column right after.
                Column column = table.AddColumn(rowColumn["column_name"].ToString(),
                                 type,
                                 size,
                                 "",
                                 false
                                 );

                // Nullable when is_nullable equals "yes" ignoring case; IsPrimary must hold
                // integer text, and only 1 marks a primary column.
                column.IsNullable = string.Compare(rowColumn["is_nullable"].ToString(), "yes", StringComparison.CurrentCultureIgnoreCase) == 0;
                column.IsPrimary = Convert.ToInt32(rowColumn["IsPrimary"].ToString()) == 1;
            }
        }

        /// <summary>
        /// ClusterType 1 means clustered. IsPrimary and IsUnique are passed raw to
        /// Convert.ToBoolean, so a bit value or a number (non-zero is true) works.
        /// </summary>
        private void ExtractTableIndexes(Table table, DataRow[] indexRows, DataRelation relIndexColumn)
        {
            foreach (DataRow rowIndex in indexRows)
            {
                string indexName = rowIndex["IndexName"].ToString();
                bool isPrimary = Convert.ToBoolean(rowIndex["IsPrimary"]);
                bool isClustered = Convert.ToInt32(rowIndex["ClusterType"].ToString()) == 1;
                bool isUnique = Convert.ToBoolean(rowIndex["IsUnique"]);
                int indexId = Convert.ToInt32(rowIndex["IndexId"].ToString());

                Index idx = new Index(indexName, isPrimary, isUnique, isClustered);
                table.Indexes.Add(idx.Name, idx);

                //Get IndexColumns for indexName on this table
                DataRow[] indexColumnRows = rowIndex.GetChildRows(relIndexColumn); ;
                // Child rows come from the name-plus-table relation, and each column is looked up
                // in the table's columns by name, which is why columns are extracted before
                // indexes.
                foreach (DataRow rowIndexColumn in indexColumnRows)
                {
                    string columnName = rowIndexColumn["column_name"].ToString();
                    idx.Columns.Add(columnName, table.Columns[columnName]);
                }
            }
        }

        /// <summary>
        /// Only routine_name is read; each row adds one stored procedure by name.
        /// </summary>
        private void ExtractStoredProcs(DatabaseSchema db, DataTable dtStoredProcs)
        {
            int indexOfRoutinName = dtStoredProcs.Columns.IndexOf("routine_name");
            foreach (DataRow rowRoutine in dtStoredProcs.Rows)
            {
                db.AddStoredProc(rowRoutine[indexOfRoutinName].ToString());
            }
        }

        /// <summary>
        /// Only table_name is read; each row adds one view by name.
        /// </summary>
        private void ExtractViews(DatabaseSchema db, DataTable dtViews)
        {
            int indexOfTableName = dtViews.Columns.IndexOf("table_name");
            foreach (DataRow rowViews in dtViews.Rows)
            {
                db.AddView(rowViews[indexOfTableName].ToString());
            }
        }

        /// <summary>
        /// Scans the executing assembly's manifest resource names for one equal to resourceName
        /// ignoring case, and returns that resource's whole text. A name that differs only in
        /// letter case still matches; with no match the result is null.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            string[] names = assem.GetManifestResourceNames();
            for (int i = 0; i < names.Length; ++i)
            {
                if (string.Compare(resourceName, names[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(assem.GetManifestResourceStream(names[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// SqlServer2000 is 1, and SqlServer2005 follows as 2.
    /// </summary>
    public enum SqlServerVersion
    {
        SqlServer2000=1,
        SqlServer2005
    }

    /// <summary>
    /// Only passes SqlServer2005 to the base SqlServerConnectionInfoProvider; the class adds no
    /// members of its own.
    /// </summary>
    public class SqlServer2005ConnectionInfoProvider : SqlServerConnectionInfoProvider
    {
        public SqlServer2005ConnectionInfoProvider()
            :base (SqlServerVersion.SqlServer2005)
        {}
        
    }

    /// <summary>
    /// Same as the 2005 provider, but passes SqlServer2000 to the base constructor.
    /// </summary>
    public class SqlServer2000ConnectionInfoProvider : SqlServerConnectionInfoProvider
    {
        public SqlServer2000ConnectionInfoProvider()
            : base(SqlServerVersion.SqlServer2000)
        { }
    }
}
