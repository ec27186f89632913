/*
 * Writes the sample schema through the XML, Word XML and spreadsheet XML exporters and loads each
 * file back with LINQ to XML to check what was written. Each test writes its own file under
 * TestDatabase.Folder. A second table is named with < and &, so a file is only well-formed and
 * loadable if those characters are escaped.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DataBoy.Common;
using DataBoy.OutputFormat;
using Xunit;

namespace DataBoy.Tests
{
    /// <summary>
    /// The three export formats, each written from a small schema and read back.
    /// </summary>
    public class ExportTests
    {
        /// <summary>
        /// The exported documents' elements are looked up by name in these two namespaces.
        /// </summary>
        private static readonly XNamespace Word = "http://schemas.microsoft.com/office/word/2003/wordml";
        private static readonly XNamespace Sheet = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>
        /// Customer has an int Id marked primary with size 0, an nvarchar Name of size 50, and one
        /// index PK_Customer on Id. The second table tests that its name survives escaping.
        /// </summary>
        private static DatabaseSchema Schema()
        {
            DatabaseSchema schema = new DatabaseSchema();
            Table customer = schema.AddTable("Customer");
            customer.AddColumn("Id", "int", 0, "", true).IsPrimary = true;
            customer.AddColumn("Name", "nvarchar", 50, "", false);
            Index key = customer.AddIndex(new Index("PK_Customer", true, true, true));
            key.Columns.Add("Id", customer.Columns["Id"]);
            schema.AddTable("Order <& Line>").AddColumn("Total", "money", 0, "", false);
            return schema;
        }

        /// <summary>
        /// Keeps output files in the test folder; each test passes a different name.
        /// </summary>
        private static string Output(string name)
        {
            return Path.Combine(TestDatabase.Folder, name);
        }

        [Fact]
        public void XmlListsTablesColumnsAndIndexes()
        {
            new XmlOutputFormat(Schema(), Output("schema.xml")).Generate();
            XElement customer = XDocument.Load(Output("schema.xml")).Root.Elements("Table").First();
            Assert.Equal("Customer", (string)customer.Attribute("Name"));
            Assert.Equal(new[] { "Id", "Name" }, customer.Element("Columns").Elements().Select(c => (string)c.Attribute("Name")).ToArray());
            // Name is the last column, so its size 50 comes back as the attribute text "50".
            Assert.Equal("50", (string)customer.Element("Columns").Elements().Last().Attribute("Size"));
            XElement index = customer.Element("Indexes").Element("Index");
            Assert.Equal("Yes", (string)index.Attribute("Primary"));
            // An index's columns are written as a single attribute value.
            Assert.Equal("Id", (string)index.Attribute("Columns"));
        }

        [Fact]
        public void WordDocumentHasATableOfColumnsForEachTable()
        {
            new WordMLOutputFormat(Schema(), Output("schema.doc.xml")).Generate();
            XDocument doc = XDocument.Load(Output("schema.doc.xml"));
            Assert.Equal(Word + "wordDocument", doc.Root.Name);
            XElement[] tables = doc.Descendants(Word + "tbl").ToArray();
            // One w:tbl for each of the two schema tables.
            Assert.Equal(2, tables.Length);
            // Row 0 is the header and row 1 is Id, so Name is row 2; its two trailing cells are
            // empty.
            string[][] rows = tables[0].Elements(Word + "tr").Select(r => r.Elements(Word + "tc").Select(c => c.Value).ToArray()).ToArray();
            Assert.Equal("Field Name", rows[0][0]);
            Assert.Equal(new[] { "Name", "nvarchar", "50", "", "" }, rows[2]);
            Assert.Contains("Order <& Line>", doc.Descendants(Word + "t").Select(t => t.Value));
        }

        [Fact]
        public void WorkbookListsColumnsAndIndexesOfEachTable()
        {
            new SpreadSheetMLOutputFormat(Schema(), Output("schema.xls.xml")).Generate();
            XDocument doc = XDocument.Load(Output("schema.xls.xml"));
            Assert.Equal(Sheet + "Workbook", doc.Root.Name);
            // Rows are gathered from the whole workbook in document order, so these positions are
            // counted from the Customer block at the top.
            string[][] rows = doc.Descendants(Sheet + "Row").Select(r => r.Elements(Sheet + "Cell").Select(c => c.Value).ToArray()).ToArray();
            Assert.Equal(new[] { "Customer" }, rows[0]);
            // Id's size 0 is written as an empty cell, not as "0".
            Assert.Equal(new[] { "Id", "int", "", "Yes", "No", "", "" }, rows[2]);
            Assert.Equal(new[] { "PK_Customer", "Yes", "Yes", "Yes", "Id" }, rows[5]);
            Assert.Contains(new[] { "Order <& Line>" }, rows);
        }
    }
}
