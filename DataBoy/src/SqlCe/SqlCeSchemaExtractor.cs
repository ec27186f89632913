/*
 * Reads a SQL CE database's schema into a DatabaseSchema. GetSchema needs ConnectionInfo to be set
 * first. QuerySchemaInfo then loads the information_schema tables, columns and indexes views into
 * three DataTables of one DataSet, and links the last two to the first by table_name. ToEntity
 * walks each table row and passes its child rows to ExtractTableColumns and then to
 * ExtractTableIndexes, so columns exist before indexes refer to them. The relation and table name
 * constants tie the query phase to the conversion phase.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Data;

using DataBoy.Common;

namespace DataBoy.SqlCe
{
    public class SqlCeSchemaExtractor : IDbSchemaExtractor
    {
        #region consts
        /// <summary>
        /// name of relation between rowtable and columntable
        /// </summary>
        const string TableColumnRelationshipName = "TableColumns";
        /// <summary>
        /// Relation names are used both to build the relations and to look them up in ToEntity, so
        /// both uses must keep the same names.
        /// </summary>
        const string TableIndexRelationshipName = "TableIndex";
        const string NameOfTablesTable = "Tables";
        const string NameOfColumnsTable = "Columns";
        const string NameOfIndexesTable = "Indexes";
        private SqlCeConnectionInfo _connectionInfo;
        #endregion

        #region public properties
        public SqlCeConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
            set { _connectionInfo = value; }
        }
        #endregion

        /// <summary>
        /// Data types, in lower case, whose character_maximum_length is read as the column size;
        /// every other type gets size 0.
        /// </summary>
        private List<string> typeWithSize = new List<string>();
        public SqlCeSchemaExtractor()
        {
            _connectionInfo = null;

            typeWithSize.Add("char");
            typeWithSize.Add("nchar");
            typeWithSize.Add("varchar");
            typeWithSize.Add("nvarchar");
        }
        
        /// <summary>
        /// Chains to the default constructor so the sized-type list is filled before the extractor
        /// is used.
        /// </summary>
        public SqlCeSchemaExtractor(SqlCeConnectionInfo connectionInfo)
            :this()
        {
            this.ConnectionInfo = connectionInfo;
        }
        
        /// <summary>        
        /// Gets schem of this._connectionInfo database
        /// </summary>
        /// <returns></returns>
        public DataBoy.Common.DatabaseSchema GetSchema()
        {
            // ConnectionInfo is a precondition; while it is unset, nothing is queried.
            if (this.ConnectionInfo == null)
            {
                throw new InvalidOperationException("Cannot perform operation at this point. ConnectionInfo is not set.");
            }
            
            try
            {
                DataSet ds = QuerySchemaInfo();
                
                return ToEntity(ds);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Fills three DataTables, named by the constants, in the order tables, columns, indexes.
        /// ToEntity reads the first two by position, so this order must hold. One command and one
        /// adapter are reused, and only CommandText changes between fills. The connection is never
        /// opened here, because DbDataAdapter.Fill opens a closed connection and closes it again.
        /// </summary>
        private DataSet QuerySchemaInfo()
        {
            DbProviderFactory dbFactory = ConnectionInfo.GetDataProviderFactory();

            string strSqlTablesrow = "select * from information_schema.tables";
            string strSqlColumns = "select * from information_schema.columns";
            string strSqlIndexes = "select * from information_schema.indexes";

            DbConnection dbconn = dbFactory.CreateConnection();
            dbconn.ConnectionString = ConnectionInfo.GetConnectionString();
            DbCommand cmd = dbconn.CreateCommand();
            DataSet schema = new DataSet();
            try
            {
                DbDataAdapter adapter = dbFactory.CreateDataAdapter();
                adapter.SelectCommand = cmd;

                cmd.CommandText = strSqlTablesrow;
                DataTable tablesTable = schema.Tables.Add();
                tablesTable.TableName = NameOfTablesTable;
                adapter.Fill(tablesTable);

                cmd.CommandText = strSqlColumns;
                DataTable columnsTable = schema.Tables.Add();
                columnsTable.TableName = NameOfColumnsTable;
                adapter.Fill(columnsTable);

                cmd.CommandText = strSqlIndexes;
                DataTable indexesTable = schema.Tables.Add();
                indexesTable.TableName = NameOfIndexesTable;
                adapter.Fill(indexesTable);

                // createConstraints is false, so no unique or foreign key constraint is added. The
                // relation only serves GetChildRows, and child rows with no matching table row are
                // never reached by ToEntity.
                DataRelation rowcolumnrelation = new DataRelation(
                    TableColumnRelationshipName,
                    tablesTable.Columns[tablesTable.Columns.IndexOf("table_name")],
                    columnsTable.Columns[columnsTable.Columns.IndexOf("table_name")],
                    false);
                schema.Relations.Add(rowcolumnrelation);

                DataRelation rowindexrelation = new DataRelation(
                    TableIndexRelationshipName,
                    tablesTable.Columns[tablesTable.Columns.IndexOf("table_name")],
                    indexesTable.Columns[indexesTable.Columns.IndexOf("table_name")],
                    false);
                schema.Relations.Add(rowindexrelation);
            }
            catch (Exception e)
            {
                throw e;
            }
            return schema;
        }

        private DatabaseSchema ToEntity(DataSet ds)
        {
            DataTable tablesTable = ds.Tables[0];
            DataTable columnsTable = ds.Tables[1];
            DataRelation tableColumnRelation = ds.Relations[TableColumnRelationshipName];
            DataRelation tableIndexRelation = ds.Relations[TableIndexRelationshipName];

            // Creates one DatabaseSchema Table per row of the tables view; a table with no column
            // or index rows still gets an entry.
            int tablenameIndex = tablesTable.Columns.IndexOf("table_name");
            DatabaseSchema schema = new DatabaseSchema();
            foreach (DataRow tableRow in tablesTable.Rows)
            {
                Table table = schema.AddTable(tableRow[tablenameIndex].ToString());
                ExtractTableColumns(table, tableRow.GetChildRows(tableColumnRelation));
                ExtractTableIndexes(table, tableRow.GetChildRows(tableIndexRelation));
            }
            return schema;
        }

        private void ExtractTableColumns(Table table, DataRow[] columnsRow)
        {
            foreach (DataRow columnRow in columnsRow)
            {
                // The type is lower-cased so that the typeWithSize lookup and the stored type do
                // not depend on the case the view returns. For example, nvarchar with
                // character_maximum_length 50 gives size 50, and int gives 0.
                string type = columnRow["data_type"].ToString().ToLower();
                int size = 0;
                //check if this column has size
                if (typeWithSize.Contains(type))
                {
                    size = int.Parse(columnRow["character_maximum_length"].ToString());
                }
                else
                {
                    size = 0;
                }
                Column column = table.AddColumn(columnRow["column_name"].ToString(), type, size, "", false);
                // is_nullable is compared to yes ignoring case; any other value, such as NO, makes
                // the column not nullable.
                column.IsNullable = String.Compare(columnRow["is_nullable"].ToString(), "yes", true) == 0;
            }
        }

        private void ExtractTableIndexes(Table table, DataRow[] indexRows)
        {
            foreach (DataRow indexRow in indexRows)
            {
                // The indexes view yields one row per index column, so a two-column index arrives
                // as two rows with the same index_name.
                string name = indexRow["index_name"].ToString();
                bool isPrimary = Convert.ToBoolean(indexRow["primary_key"]);
                bool isClustered = Convert.ToBoolean(indexRow["clustered"]);
                bool isUnique = Convert.ToBoolean(indexRow["unique"]);
                string columnname = indexRow["column_name"].ToString();
                int order = Convert.ToInt32(indexRow["ordinal_position"].ToString());
                                
                // The first row for an index name creates the Index with that row's primary,
                // unique and clustered flags. Later rows only add their column, and a column
                // already listed is skipped.
                Index index;
                if (table.Indexes.ContainsKey(name))
                {
                    index = table.Indexes[name];
                }
                else
                {
                    index = new Index(name, isPrimary, isUnique, isClustered);
                    table.Indexes.Add(index.Name, index);
                }
                if (!index.Columns.ContainsKey(columnname))
                {
                    // Links the column object from the table, which ExtractTableColumns filled
                    // earlier for the same table.
                    index.Columns.Add(columnname, table.Columns[columnname]);
                }

                //there might be multile indexes, 
                //multi-indexes can contribute to a primary key, hence the column can be set IsPrimary to true,
                //but the same column cannot be removed to be not primary if one of its index is not a primary key 
                Column column = table.Columns[columnname];
                column.IsPrimary = column.IsPrimary || index.IsPrimary; 
            }
        }
    }
}
