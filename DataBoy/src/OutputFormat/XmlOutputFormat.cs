/*
 * Writes the schema as plain XML through XmlTextWriter: a DatabaseSchema root with one Table
 * element per table, in key order. Each Table holds a Columns list and an Indexes list whose
 * values are written as attributes. Views and stored procedures are not written.
 */
using System;

using System.Xml;
using System.Text;
using DataBoy.Common;

namespace DataBoy.OutputFormat
{
    class XmlOutputFormat : OutputFormat
    {
        private string _saveTo;

        public string SaveTo
        {
            get { return _saveTo; }
            set { _saveTo = value; }
        }

        public XmlOutputFormat()
            : this(null, "")
        {
        }

        public XmlOutputFormat(DatabaseSchema databaseSchema)
            : this(databaseSchema, "")
        {
        }

        public XmlOutputFormat(DatabaseSchema databaseSchema, string saveTo)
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
            // Unlike the other formats, only null is rejected here, so an empty SaveTo goes on to
            // the XmlTextWriter constructor.
            if (SaveTo == null)
            {
                throw new InvalidOperationException(
                    "Operation invalid at this stage. 'SaveTo' is not set.");
            }
            // The file is written in Encoding.Default, and that is the encoding the declaration
            // names. XmlTextWriter escapes attribute text itself, so SecurityElement.Escape is not
            // used in this format.
            XmlTextWriter xw = new XmlTextWriter(SaveTo, Encoding.Default);
            xw.WriteStartDocument();
            xw.WriteStartElement("DatabaseSchema");

            // Reused for each index to tell the first column key from the later ones.
            bool first;
            foreach (Table t in DatabaseSchema.Tables.Values)
            {
                xw.WriteStartElement("Table");
                xw.WriteStartAttribute("Name");
                xw.WriteString(t.Name);
                xw.WriteEndAttribute();
                xw.WriteStartElement("Columns");
                foreach (Column c in t.Columns.Values)
                {
                    xw.WriteStartElement("Column");

                    xw.WriteStartAttribute("Name");
                    xw.WriteString(c.Name);
                    xw.WriteEndAttribute();

                    xw.WriteStartAttribute("Type");
                    xw.WriteString(c.Type);
                    xw.WriteEndAttribute();

                    xw.WriteStartAttribute("Size");
                    // A size of zero or below becomes an empty attribute.
                    xw.WriteString(c.Size > 0 ? c.Size.ToString() : "");
                    xw.WriteEndAttribute();

                    xw.WriteStartAttribute("Description");
                    // Description is always written empty, whatever the column holds.
                    xw.WriteString("");
                    xw.WriteEndAttribute();
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();

                xw.WriteStartElement("Indexes");
                foreach (Index i in t.Indexes.Values)
                {
                    xw.WriteStartElement("Index");
                    xw.WriteStartAttribute("Name");
                    xw.WriteString(i.Name);
                    xw.WriteEndAttribute();
                    xw.WriteStartAttribute("Primary");
                    xw.WriteString(i.IsPrimary ? "Yes" : "No");
                    xw.WriteEndAttribute();
                    xw.WriteStartAttribute("Unique");
                    xw.WriteString(i.IsUnique ? "Yes" : "No");
                    xw.WriteEndAttribute();
                    xw.WriteStartAttribute("Clustered");
                    xw.WriteString(i.IsClustered ? "Yes" : "No");
                    xw.WriteEndAttribute();
                    // WriteString calls between WriteStartAttribute and WriteEndAttribute all go
                    // into one attribute value, so the keys joined with ", " form a single
                    // attribute, for example Columns="Id, Name".
                    xw.WriteStartAttribute("Columns");
                    first = true;
                    foreach (string key in i.Columns.Keys)
                    {
                        if (!first)
                        {
                            xw.WriteString(", ");
                        }
                        else
                        {
                            first = false;
                        }
                        xw.WriteString(key);
                    }
                    xw.WriteEndAttribute();
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();

                // Closes the Table element after its Columns and Indexes lists.
                xw.WriteEndElement();
            }

            // WriteEndDocument closes any elements still open, here the DatabaseSchema root,
            // before the writer is closed.
            xw.WriteEndDocument();
            xw.Close();
        }
    }
}
