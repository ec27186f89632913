/*
 * Reads the current Oracle user's schema into a DatabaseSchema in two stages. QuerySchemaInfo runs
 * six queries through one provider-neutral command and adapter. It fills named DataTables in one
 * DataSet and links them with DataRelations on table_name and on the pair (index_name,
 * table_name). ToEntity then walks those tables and relations: each table row gets its columns and
 * indexes from its child rows, and stored procedures and views are added by name only.
 * ConnectionInfo must be set before GetSchema, because the query stage takes the provider factory
 * and the connection string from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DataBoy.Common;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Data.Common;

namespace DataBoy.Oracle
{
    internal class OracleSchemaExtractor : IDbSchemaExtractor
    {
        /// <summary>
        /// QuerySchemaInfo registers the relations under these names and ToEntity looks them up
        /// again under the same names.
        /// </summary>
        private const string TableColumnRelationshipName = "TableColumns";
        private const string TableIndexRelationshipName = "TableIndex";
        private const string IndexColumnRelationshipName = "IndexColumns";

        /// <summary>
        /// ToEntity fetches the filled tables from the DataSet by these names.
        /// </summary>
        private const string NameOfTablesTable = "Tables";
        private const string NameOfColumnsTable = "Columns";
        private const string NameOfIndexesTable = "Indexes";
        private const string NameOfIndexColumnsTable = "IndexColumns";
        private const string NameOfStoredProcTable = "StoredProc";
        private const string NameOfViewsTable = "View";

        private OracleConnectionInfo _connectionInfo;
        public OracleConnectionInfo ConnectionInfo
        {
            get
            {
                return _connectionInfo;
            }
            set
            {
                _connectionInfo = value;
            }
        }
        /// <summary>
        /// Lowercase names of character types whose data_length is kept. ExtractTableColumns
        /// lowercases data_type before calling Contains, so entries must stay lowercase. For
        /// example, VARCHAR2 with data_length 50 gives length 50, while NUMBER gives 0.
        /// </summary>
        private List<string> typeWithSize = new List<string>();
        public OracleSchemaExtractor()
        {
            // Leaves the connection null. GetSchema then fails with a NullReferenceException when
            // QuerySchemaInfo calls ConnectionInfo.GetDataProviderFactory, so a caller must assign
            // ConnectionInfo first.
            _connectionInfo = null;
            typeWithSize.Add("char");
            typeWithSize.Add("nchar");
            typeWithSize.Add("varchar2");
            typeWithSize.Add("nvarchar2");       
        }
        /// <summary>
        /// Chaining to this() fills typeWithSize before the connection info is stored.
        /// </summary>
        public OracleSchemaExtractor(OracleConnectionInfo connectionInfo)
            : this()
        {
            this.ConnectionInfo = connectionInfo;
        }
        /// <summary>
        /// Runs the query stage, then converts its DataSet. Any exception from either stage is
        /// thrown again to the caller.
        /// </summary>
        public DatabaseSchema GetSchema()
        {
            try
            {
                DataSet schemaInfo = QuerySchemaInfo();
                return ToEntity(schemaInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds one DataSet with six tables and three relations. ToEntity relies on the table
        /// names, relation names and column names used here.
        /// </summary>
        private DataSet QuerySchemaInfo()
        {
            DbProviderFactory dbFactory = ConnectionInfo.GetDataProviderFactory();
            string sql = "SELECT table_name FROM user_tables order by table_name";
            string sqlView = "SELECT view_name FROM user_views order by view_name";
            // The column and index queries are read from embedded resources. The column result
            // must supply table_name, column_name, data_type, data_length, nullable and IsPrimary.
            // The index result must supply index_name, table_name, uniqueness and IsPrimary,
            // because the Extract methods read those fields.
            string sqlColumns = GetResourceText("DataBoy.Oracle.Ora_Sql_Get_Column_Info.txt");
            string sqlIndexes = GetResourceText("DataBoy.Oracle.Ora_Sql_Get_Index.txt");
            string sqlIndexColumns = "SELECT index_name, table_name, column_name, column_position FROM user_ind_columns order by column_position";
            string sqlStoreProcs = "SELECT object_name FROM USER_OBJECTS WHERE OBJECT_TYPE='PROCEDURE' ORDER BY object_name";
            // The connection is never opened here. DbDataAdapter.Fill opens a closed connection
            // for each call and closes it again afterwards.
            DbConnection dbConnection = dbFactory.CreateConnection();
            dbConnection.ConnectionString = ConnectionInfo.GetConnectionString();
            // One command is shared by every query, so its CommandText must be replaced before
            // each Fill. Otherwise a table would be filled from the previous query.
            DbCommand dbCmd = dbConnection.CreateCommand();
            DataSet dsSchema = new DataSet();

            try
            {
                DataTable dtTables, dtColumns, dtIndexes, dtIndexColumns,dtViews, dtStoredProcs;

                DbDataAdapter dbAdapter = dbFactory.CreateDataAdapter();
                dbAdapter.SelectCommand = dbCmd;

                // TABLES Table
                // Column[0] : table_name
                dbCmd.CommandText = sql;
                // The table is added and named before Fill. Fill then creates its columns from the
                // result set.
                dtTables = dsSchema.Tables.Add();
                dtTables.TableName = NameOfTablesTable;
                dbAdapter.Fill(dtTables);

                // COLUMNS Table
                dbCmd.CommandText = sqlColumns;
                dtColumns = dsSchema.Tables.Add();
                dtColumns.TableName = NameOfColumnsTable;
                dbAdapter.Fill(dtColumns);

                // INDEXES Table
                dbCmd.CommandText = sqlIndexes;
                dtIndexes = dsSchema.Tables.Add();
                dtIndexes.TableName = NameOfIndexesTable;
                dbAdapter.Fill(dtIndexes);

                // INDEX COLUMNS Table
                //Column[0]: index_name
                //Column[1]: table_name
                //Column[2]: column_name
                //Column[3]: Column_position
                dbCmd.CommandText = sqlIndexColumns;
                dtIndexColumns = dsSchema.Tables.Add();
                dtIndexColumns.TableName = NameOfIndexColumnsTable;
                // Rows are loaded in column_position order, so an index's key columns are stored
                // in key order.
                dbAdapter.Fill(dtIndexColumns);

                //StoredProc
                //Column[0]: object_name
                dbCmd.CommandText = sqlStoreProcs;
                dtStoredProcs = dsSchema.Tables.Add();
                dtStoredProcs.TableName = NameOfStoredProcTable;
                dbAdapter.Fill(dtStoredProcs);

                // Views
                // Column[0]: view_name
                dbCmd.CommandText = sqlView;
                dtViews = dsSchema.Tables.Add();
                dtViews.TableName = NameOfViewsTable;
                dbAdapter.Fill(dtViews);

                //RELATIONS
                // TableColumn relation
                DataRelation relTableColumn = new DataRelation(TableColumnRelationshipName,
                                        dtTables.Columns[dtTables.Columns.IndexOf("table_name")],
                                        dtColumns.Columns[dtColumns.Columns.IndexOf("table_name")],
                                        false);
                // createConstraints is false, so no unique or foreign-key constraint is added. A
                // column row whose table_name matches no table row is accepted and simply never
                // reached. If a query lacks a table_name column, IndexOf returns -1 and the
                // indexer throws.
                dsSchema.Relations.Add(relTableColumn);


                //RELATIONS
                DataRelation relTableIndexes = new DataRelation(TableIndexRelationshipName,
                                        dtTables.Columns[dtTables.Columns.IndexOf("table_name")],
                                        dtIndexes.Columns[dtIndexes.Columns.IndexOf("table_name")],
                                        false);
                dsSchema.Relations.Add(relTableIndexes);

                //Index Column Relation
                DataColumn[] parentColumns = new DataColumn[2];
                DataColumn[] childColumns = new DataColumn[2];
                parentColumns[0] = dtIndexes.Columns[dtIndexes.Columns.IndexOf("index_name")];
                parentColumns[1] = dtIndexes.Columns[dtIndexes.Columns.IndexOf("table_name")];
                childColumns[0] = dtIndexColumns.Columns[dtIndexColumns.Columns.IndexOf("index_name")];
                childColumns[1] = dtIndexColumns.Columns[dtIndexColumns.Columns.IndexOf("table_name")];
                
                DataRelation relIndexColumn = new DataRelation(IndexColumnRelationshipName,
                                        parentColumns,
                                        childColumns,
                                        false);
                dsSchema.Relations.Add(relIndexColumn);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dsSchema;
        }

        /// <summary>
        /// Convert the data in the given DataSet to <see cref="DatabaseSchema"/>
        /// </summary>
        private DatabaseSchema ToEntity(DataSet ds)
        {
            // Looks up the pieces built by QuerySchemaInfo by the shared constant names.
            DataTable dtTables = ds.Tables[NameOfTablesTable];
            DataTable dtViews = ds.Tables[NameOfViewsTable];
            DataTable dtStoredProcs = ds.Tables[NameOfStoredProcTable];
            DataRelation relTableColumn = ds.Relations[TableColumnRelationshipName];
            DataRelation relTableIndexes = ds.Relations[TableIndexRelationshipName];
            DataRelation relIndexColumn = ds.Relations[IndexColumnRelationshipName];

            DatabaseSchema db = new DatabaseSchema();
            
            //Table
            ExtractTables(db, dtTables, relTableColumn, relTableIndexes, relIndexColumn);
            //StoredProc
            ExtractStoredProcs(db, dtStoredProcs);
            //Views
            ExtractViews(db, dtViews);
            
            return db;
        }

        /// <summary>
        /// Adds one Table per row of the Tables table. It then fills that table's columns and
        /// indexes from the row's child rows in the two relations.
        /// </summary>
        private void ExtractTables(DatabaseSchema db, DataTable dtTables, DataRelation relTableColumn, DataRelation relTableIndexes, DataRelation relIndexColumn)
        {
            //Tables
            int tableNameCol = dtTables.Columns.IndexOf("table_name");

            Table t;
            foreach (DataRow dtRowTable in dtTables.Rows)
            {
                t = db.AddTable(dtRowTable[tableNameCol].ToString());
                // Columns are added before indexes because ExtractTableIndexes links only index
                // columns already present in table.Columns.
                ExtractTableColumns(t, dtRowTable.GetChildRows(relTableColumn));
                ExtractTableIndexes(t, dtRowTable.GetChildRows(relTableIndexes), relIndexColumn);
            }
        }

        private void ExtractTableColumns(Table table, DataRow[] columnsRow)
        {
            string fieldType;
            int fieldLength;
            Column column;
            foreach (DataRow dtRowColumn in columnsRow)
            {
                //add columns   
                fieldType = dtRowColumn["data_type"].ToString().ToLower();

                if (typeWithSize.Contains(fieldType))
                {
                    // Only character types keep a length. A DBNull data_length turns into an empty
                    // string here, and int.Parse throws a FormatException for it.
                    fieldLength = int.Parse(dtRowColumn["data_length"].ToString());
                }
                else
                {
                    fieldLength = 0;
                }
                column = table.AddColumn(dtRowColumn["column_name"].ToString(), fieldType, fieldLength, "", false);
                // Any case of "Y" counts as nullable, and every other value counts as not
                // nullable.
                column.IsNullable = String.Compare(dtRowColumn["nullable"].ToString(), "Y", true) == 0;
                // Here IsPrimary is read as a number, with 1 meaning primary. An empty value makes
                // Convert.ToInt32 throw a FormatException.
                column.IsPrimary = Convert.ToInt32(dtRowColumn["IsPrimary"].ToString()) == 1;
                
            }
        }

        /// <summary>
        /// Creates one Index per index row and adds it to the table under its name. It then
        /// attaches the table's own Column objects that the index covers.
        /// </summary>
        private void ExtractTableIndexes(Table table, DataRow[] indexRows, DataRelation relIndexColumn)
        {
            //Add indexes
            string indexName;
            bool isClustered; bool isPrimaryKey; bool isUnique;
            Index index;
            DataRow[] dtRowIndexColumns;
            String columnName;
            foreach (DataRow dtRowIndex in indexRows)
            {
                indexName = dtRowIndex["index_name"].ToString();
                // Clustered is never set for these indexes.
                isClustered = false;
                // For index rows, IsPrimary is compared as text with "P", ignoring case, unlike
                // the numeric flag on column rows.
                isPrimaryKey = String.Compare(dtRowIndex["IsPrimary"].ToString(), "P", true) == 0;
                isUnique = String.Compare(dtRowIndex["uniqueness"].ToString(), "UNIQUE", true) == 0;
                index = new Index(indexName, isPrimaryKey, isUnique, isClustered);
                table.Indexes.Add(index.Name, index);

                dtRowIndexColumns = dtRowIndex.GetChildRows(relIndexColumn);
                foreach (DataRow dtRowIndexColumn in dtRowIndexColumns)
                {
                    columnName = dtRowIndexColumn["column_name"].ToString();
                    try
                    {
                        // A column name that the table does not know is skipped silently, so the
                        // index keeps only the matching columns.
                        if (table.Columns.ContainsKey(columnName))
                        {
                            index.Columns.Add(columnName, table.Columns[columnName]);
                        }
                    }
                    catch (Exception ex)
                    {
                        // When adding fails, the column name and error are shown, then the table's
                        // known column names are shown. The loop then carries on with the next
                        // column.
                        MessageBox.Show(columnName + Environment.NewLine + ex.Message);
                        string columnNames = "";
                        foreach (string name in table.Columns.Keys)
                        {
                            columnNames += name + ", ";
                        }
                        MessageBox.Show(columnNames);
                    }
                   
                }
            }
        }

        /// <summary>
        /// Adds each stored procedure by its object_name. Nothing else about the procedure is read.
        /// </summary>
        private void ExtractStoredProcs(DatabaseSchema db, DataTable dtStoredProcs)
        {
            int storedProcNameCol = dtStoredProcs.Columns.IndexOf("object_name");

            foreach (DataRow dtRowStoredProc in dtStoredProcs.Rows)
            {
                db.AddStoredProc(dtRowStoredProc[storedProcNameCol].ToString());
            }
        }

        /// <summary>
        /// Adds each view by its view_name. A view's columns are not extracted.
        /// </summary>
        private void ExtractViews(DatabaseSchema db, DataTable dtViews)
        {
            int viewNameCol = dtViews.Columns.IndexOf("view_name");
            foreach (DataRow dtRowView in dtViews.Rows)
            {
                db.AddView(dtRowView[viewNameCol].ToString());
            }
        }


        /// <summary>
        /// Searches this assembly's manifest resources for a case-insensitive match of the name and
        /// returns that resource's whole text. It returns null when no resource matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] names = asm.GetManifestResourceNames();
            for (int i = 0; i < names.Length; i++)
            {
                if (string.Compare(resourceName, names[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The using block disposes the reader and its stream once the text has been
                    // read.
                    using (StreamReader sr = new StreamReader(asm.GetManifestResourceStream(names[i])))
                    {
                        if (sr != null)
                            return sr.ReadToEnd();
                    }
                }
            }
            return null;
        }

    }
}
