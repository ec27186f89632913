/*
 * Writes the schema as a SpreadsheetML workbook by filling text templates embedded in the assembly
 * with escaped table, column and index values. Tables are taken in key order and grouped into
 * worksheets. A running row estimate starts a new sheet once it passes 60000, and each finished
 * sheet goes to a temporary file. At the end, the header template, each temporary sheet file in
 * order and a closing Workbook tag are written to SaveTo.
 */
using System;

using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using System.Collections.Generic;
using DataBoy.Common;

namespace DataBoy.OutputFormat
{
    public class SpreadSheetMLOutputFormat : OutputFormat
    {
        private string _saveTo;

        public string SaveTo
        {
            get { return _saveTo; }
            set { _saveTo = value; }
        }

        public SpreadSheetMLOutputFormat()
            : this(null, "")
        {
        }

        public SpreadSheetMLOutputFormat(DatabaseSchema databaseSchema)
            : this(databaseSchema, "")
        {
        }

        public SpreadSheetMLOutputFormat(DatabaseSchema databaseSchema, string saveTo)
            : base(databaseSchema)
        {
            _saveTo = saveTo;
        }

        public override void Generate()
        {
            if (DatabaseSchema == null)
            {
                throw new InvalidOperationException(
                    "Operation invalid at this stage. 'DatabaseSchema' is not set.");
            }
            // The empty string set by the shorter constructors is rejected too, before any file is
            // written.
            if (string.IsNullOrEmpty(SaveTo))
            {
                throw new InvalidOperationException(
                    "Operation invalid at this stage. 'SaveTo' is not set.");
            }

            // Paths of the finished sheet files, in the order the sheets were completed; the final
            // copy to SaveTo follows this order.
            List<string> tempFiles = new List<string>();
            Stream sourceStream;
            StreamReader reader;
            string docTemplate, tableTemplate, columnTemplate, worksheetTemplate, indexTemplate;
            // rowCount is an estimate of the rows used on the current sheet and starts at 1;
            // worksheetNo numbers the sheet being filled and is substituted for {$SheetNo}.
            int rowCount = 1, worksheetNo = 1;

            // All five templates are loaded once, up front. If a resource name does not match,
            // GetManifestResourceStream returns null and the StreamReader constructor then throws.
            Assembly executeAssembly = Assembly.GetExecutingAssembly();

            sourceStream = executeAssembly.GetManifestResourceStream(
                "DataBoy.OutputFormat.xlTemplate.xl_doc_template.xml");
            reader = new StreamReader(sourceStream);
            docTemplate = reader.ReadToEnd();
            reader.Close();

            sourceStream = executeAssembly.GetManifestResourceStream(
                "DataBoy.OutputFormat.xlTemplate.xl_ws_template.xml");
            reader = new StreamReader(sourceStream);
            worksheetTemplate = reader.ReadToEnd();
            reader.Close();

            sourceStream = executeAssembly.GetManifestResourceStream(
                "DataBoy.OutputFormat.xlTemplate.xl_table_template.xml");
            reader = new StreamReader(sourceStream);
            tableTemplate = reader.ReadToEnd();
            reader.Close();

            sourceStream = executeAssembly.GetManifestResourceStream(
                "DataBoy.OutputFormat.xlTemplate.xl_columns_template.xml");
            reader = new StreamReader(sourceStream);
            columnTemplate = reader.ReadToEnd();
            reader.Close();

            sourceStream = executeAssembly.GetManifestResourceStream(
                "DataBoy.OutputFormat.xlTemplate.xl_indexes_template.xml");
            reader = new StreamReader(sourceStream);
            indexTemplate = reader.ReadToEnd();
            reader.Close();

            StringBuilder sheetTables = new StringBuilder();
            StringBuilder columns, indexes, indexColumns;
            string sheetContent, tableContent, columnContent, indexContent, tableFile;

            foreach (Table table in DatabaseSchema.Tables.Values)
            {
                // The check runs before a table is added, so a table is never split across sheets
                // and a sheet can end above 60000 rows. For example, at rowCount 59990 a table
                // with 20 columns and 2 indexes is still added (59990 + 27 = 60017), and the next
                // table then starts a new sheet.
                if (rowCount > 60000)
                {
                    sheetContent = worksheetTemplate.Replace("{$SheetNo}", worksheetNo.ToString());
                    sheetContent = sheetContent.Replace("{$Tables}", sheetTables.ToString());
                    tableFile = Path.GetTempFileName();
                    // Finished sheets are written to temporary files of their own so the whole
                    // workbook is never kept in memory.
                    File.WriteAllText(tableFile, sheetContent);
                    sheetContent = null;
                    // Emptying the builder and resetting rowCount starts the next sheet clean;
                    // worksheetNo only rises, so each sheet gets its own number.
                    sheetTables.Length = 0;
                    tempFiles.Add(tableFile);
                    rowCount = 1;
                    worksheetNo++;
                }
                columns = new StringBuilder();

                // Names, types and descriptions are escaped, so that '&' or '<' in them stays text.
                tableContent = tableTemplate.Replace("{$TableName}", SecurityElement.Escape(table.Name));
                // Over the three increments, each table counts as its columns + 2, plus its
                // indexes + 1, plus 2 more, so columns + indexes + 5 in all; a table with 3
                // columns and 1 index adds 9.
                rowCount = rowCount + 2 + table.Columns.Count;
                foreach (Column column in table.Columns.Values)
                {
                    columnContent = columnTemplate.Replace("{$ColumnName}", SecurityElement.Escape(column.Name));
                    columnContent = columnContent.Replace("{$ColumnType}", SecurityElement.Escape(column.Type));
                    // Sizes of zero or below become an empty cell.
                    columnContent = columnContent.Replace("{$ColumnSize}",
                        column.Size > 0 ? column.Size.ToString() : "");
                    columnContent = columnContent.Replace("{$ColumnPrimary}",
                        column.IsPrimary ? "Yes" : "No");
                    columnContent = columnContent.Replace("{$ColumnNullable}",
                        column.IsNullable ? "Yes" : "No");
                    // The key placeholder is always filled with an empty string.
                    columnContent = columnContent.Replace("{$ColumnKey}", "");
                    columnContent = columnContent.Replace("{$ColumnDescription}",
                        SecurityElement.Escape(column.Description));
                    columns.Append(columnContent);
                    columns.Append(Environment.NewLine);
                }

                rowCount = rowCount + 1 + table.Indexes.Count;
                indexes = new StringBuilder();
                indexColumns = new StringBuilder();
                foreach (Index index in table.Indexes.Values)
                {
                    indexContent = indexTemplate.Replace("{$IndexName}", SecurityElement.Escape(index.Name));
                    indexContent = indexContent.Replace("{$IndexPrimary}",
                        index.IsPrimary ? "Yes" : "No");
                    indexContent = indexContent.Replace("{$IndexUnique}",
                        index.IsUnique ? "Yes" : "No");
                    indexContent = indexContent.Replace("{$IndexClustered}",
                        index.IsClustered ? "Yes" : "No");
                    // The join builder is shared across indexes, so it is emptied here. The Length
                    // check then puts ", " only between names, giving for example "Id, Name" for
                    // two columns.
                    indexColumns.Length = 0;
                    foreach (string key in index.Columns.Keys)
                    {
                        if (indexColumns.Length > 0)
                        {
                            indexColumns.Append(", ");
                        }
                        indexColumns.Append(SecurityElement.Escape(key));
                    }
                    indexContent = indexContent.Replace("{$IndexColumns}", indexColumns.ToString());
                    indexes.Append(indexContent);
                    indexes.Append(Environment.NewLine);
                }

                rowCount = rowCount + 2;
                tableContent = tableContent.Replace("{$TableColumns}", columns.ToString());
                tableContent = tableContent.Replace("{$TableIndexes}", indexes.ToString());

                sheetTables.Append(tableContent);
                sheetTables.Append(Environment.NewLine);
            }

            // Writes the last, partly filled sheet. With no tables at all, no sheet is written and
            // the workbook holds only the header and the closing tag.
            if (sheetTables.Length > 0)
            {
                sheetContent = worksheetTemplate.Replace("{$SheetNo}", worksheetNo.ToString());
                sheetContent = sheetContent.Replace("{$Tables}", sheetTables.ToString());
                tableFile = Path.GetTempFileName();
                File.WriteAllText(tableFile, sheetContent);
                sheetContent = null;
                sheetTables.Length = 0;
                tempFiles.Add(tableFile);
            }

            // StreamWriter creates or overwrites SaveTo. The header template is written unchanged,
            // so it must leave the Workbook element open for the sheets and for the closing tag
            // appended after them.
            StreamWriter sw = new StreamWriter(SaveTo);
            sw.WriteLine(docTemplate);
            foreach (string f in tempFiles)
            {
                // Each sheet file is read whole and deleted right after it is copied.
                sw.WriteLine(File.ReadAllText(f));
                File.Delete(f);
            }
            sw.WriteLine("</Workbook>");
            sw.Close();
        }
    }
}
