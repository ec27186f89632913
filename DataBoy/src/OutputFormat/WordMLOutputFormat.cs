/*
 * Writes the schema as a WordprocessingML document to SaveTo, streaming it through one
 * StreamWriter held in a field. Generate calls the helpers in a fixed order: document start, fonts
 * and styles, body start, then for each table a name paragraph, the table start and header
 * templates, one row per column, the table end tag and two blank lines, and finally the body and
 * document closing tags. Each helper reloads its template from the assembly resources on every
 * call. Indexes are not written.
 */
using System;

using System.IO;
using System.Reflection;
using System.Security;

namespace DataBoy.OutputFormat
{
    class WordMLOutputFormat : OutputFormat
    {
        /// <summary>
        /// Assigned only in Generate, so the Write helpers work only while Generate is running.
        /// </summary>
        private StreamWriter _sw;
        private string _saveTo;

        public string SaveTo
        {
            get { return _saveTo; }
            set { _saveTo = value; }
        }

        public WordMLOutputFormat()
            : this(null, "")
        {
        }

        public WordMLOutputFormat(DataBoy.Common.DatabaseSchema databaseSchema)
            : this(databaseSchema, "")
        {
        }

        public WordMLOutputFormat(DataBoy.Common.DatabaseSchema databaseSchema, string saveTo)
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
            if (string.IsNullOrEmpty(SaveTo))
            {
                throw new InvalidOperationException(
                    "Operation invalid at this stage. 'SaveTo' is not set.");
            }

            // Opened before the try, so the finally block closes only a writer that was actually
            // created; it closes the writer even when a helper throws, which leaves a partial
            // file.
            _sw = new StreamWriter(SaveTo);
            try
            {
                // The nesting depends on this order: the docstart template must leave the document
                // element open and the table start template must leave w:tbl open, because only
                // their closing tags are written here.
                WriteDocStart();
                WriteFonts();
                WriteStyles();
                WriteBodyStart();

                // One blank line separates the body start from the first table, and two follow
                // each table.
                WriteBlankLine(1);
                foreach (Common.Table t in DatabaseSchema.Tables.Values)
                {
                    WriteTableName(t.Name);
                    WriteTableStart();
                    WriteTableHeader();
                    foreach (Common.Column c in t.Columns.Values)
                    {
                        WriteTableRow(c);
                    }
                    WriteTableEnd();
                    WriteBlankLine(2);
                }

                WriteBodyEnd();
                WriteDocEnd();
            }
            finally
            {
                _sw.Close();
            }
        }

        private void WriteTableStart()
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_tableStart_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            _sw.WriteLine(reader.ReadToEnd());
            reader.Close();
        }

        private void WriteTableEnd()
        {
            _sw.WriteLine("</w:tbl>");
        }

        private void WriteTableHeader()
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_tableHeader_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            _sw.WriteLine(reader.ReadToEnd());
            reader.Close();
        }

        private void WriteTableRow(Common.Column column)
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_tableRow_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            string content = reader.ReadToEnd();
            reader.Close();
            // Names and descriptions are escaped, so that '&' or '<' in them stays text.
            content = content.Replace("{$FieldName}", SecurityElement.Escape(column.Name));
            content = content.Replace("{$FieldType}", SecurityElement.Escape(column.Type));
            // Sizes of zero or below give an empty cell, as in the other formats, and the key is
            // always empty.
            content = content.Replace("{$Size}", column.Size > 0 ? column.Size.ToString() : "");
            content = content.Replace("{$Key}", "");
            content = content.Replace("{$Description}", SecurityElement.Escape(column.Description));
            _sw.WriteLine(content);
        }

        private void WriteBodyStart()
        {
            _sw.WriteLine("<w:body>");
            _sw.WriteLine("<wx:sect>");
        }

        private void WriteBodyEnd()
        {
            _sw.WriteLine("</wx:sect>");
            _sw.WriteLine("</w:body>");
        }

        /// <summary>
        /// The template is read once and written numOfLine times; zero or a negative count writes
        /// nothing.
        /// </summary>
        private void WriteBlankLine(int numOfLine)
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_blankLines_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            string content = reader.ReadToEnd();
            reader.Close();
            for (int i = 0; i < numOfLine; i++)
            {
                _sw.WriteLine(content);
            }
        }

        private void WritePageBreak()
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_pageBreak_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            _sw.WriteLine(reader.ReadToEnd());
            reader.Close();
        }

        private void WriteTableName(string tableName)
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_tableName_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            string content = reader.ReadToEnd();
            reader.Close();
            // Only the table name is substituted, escaped in the same way as the row values.
            content = content.Replace("{$TableName}", SecurityElement.Escape(tableName));
            _sw.WriteLine(content);
        }

        private void WriteDocStart()
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_docstart_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            _sw.WriteLine(reader.ReadToEnd());
            reader.Close();
        }

        private void WriteDocEnd()
        {
            _sw.WriteLine("</w:wordDocument>");
        }

        private void WriteFonts()
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_fonts_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            _sw.WriteLine(reader.ReadToEnd());
            reader.Close();
        }

        private void WriteStyles()
        {
            Stream srcStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "DataBoy.OutputFormat.wdTemplate.wd_styles_template.xml");
            StreamReader reader = new StreamReader(srcStream);
            _sw.WriteLine(reader.ReadToEnd());
            reader.Close();
        }
    }
}
