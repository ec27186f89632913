/*
 * Rebuilds the schema tree under a database node from a DatabaseSchema, one section for each flag
 * that is set. Each section hangs under a header node found by a fixed key; GetHeaderNode reuses
 * and empties an existing header, or adds a new one, so a refresh replaces the header's children
 * and keeps the header in place. A section whose flag is off keeps its old nodes. AddNode keys
 * each object node by its display text and stores the schema object in Tag.
 */
using System.Windows.Forms;

namespace DataBoy.Common
{
    /// <summary>
    /// Builds the schema nodes under a database node: header nodes for tables, stored procedures
    /// and views, each table with its columns and indexes. Each object node is tagged with its
    /// schema object.
    /// </summary>
    internal class DbSchemaUIGenerator : IDbSchemaUIGenerator
    {
        /// <summary>
        /// These keys are how GetHeaderNode finds an existing header on refresh; changing one makes
        /// the next refresh add a second header.
        /// </summary>
        private const string TablesHeaderNodeName = "nodeTables";
        private const string ColumnsHeaderNodeName = "nodeColumns";
        private const string IndexesHeaderNodeName = "nodeIndexes";
        private const string StoredProcsHeaderNodeName = "nodeStoredProcs";
        private const string ViewsHeaderNodeName = "nodeViews";
        /// <summary>
        /// Image index for every header node, used for both the normal and the selected image.
        /// </summary>
        private const int FolderIcon = 0;

        public TreeNode RefreshSchemaUI(TreeNode dbNode, DatabaseSchema schema, bool refreshTables, bool refreshStoredProcs, bool refreshViews)
        {
            if (refreshTables)
            {
                TreeNode tablesNode = GetHeaderNode(dbNode, TablesHeaderNodeName, "Tables");
                foreach (Table table in schema.Tables.Values)
                {
                    TreeNode tableNode = AddNode(tablesNode, table.Name, IconPos.TableIcon, table);
                    // The table node was just added and has no children, so this call always adds
                    // a new Columns header and never reuses one.
                    TreeNode columnsNode = GetHeaderNode(tableNode, ColumnsHeaderNodeName, "Columns");
                    foreach (Column column in table.Columns.Values)
                    {
                        AddColumnNode(columnsNode, column);
                    }
                    // Same as for Columns: a fresh header, added after the Columns header so
                    // Columns is listed first.
                    TreeNode indexesNode = GetHeaderNode(tableNode, IndexesHeaderNodeName, "Indexes");
                    foreach (Index index in table.Indexes.Values)
                    {
                        TreeNode indexNode = AddNode(indexesNode, index.Name, IconPos.IndexIcon, index);
                        // An index's columns go straight under the index node, with no header, and
                        // keep the key image for primary key columns.
                        foreach (Column column in index.Columns.Values)
                        {
                            AddColumnNode(indexNode, column);
                        }
                    }
                }
            }
            if (refreshStoredProcs)
            {
                TreeNode storedProcsNode = GetHeaderNode(dbNode, StoredProcsHeaderNodeName, "Stored Procedures");
                foreach (StoredProc storedProc in schema.StoredProcs.Values)
                {
                    // Stored procedures and views get no child nodes, only a node carrying the
                    // object in its Tag.
                    AddNode(storedProcsNode, storedProc.Name, IconPos.TableIcon, storedProc);
                }
            }
            if (refreshViews)
            {
                TreeNode viewsNode = GetHeaderNode(dbNode, ViewsHeaderNodeName, "Views");
                foreach (View view in schema.Views.Values)
                {
                    AddNode(viewsNode, view.Name, IconPos.TableIcon, view);
                }
            }
            // The same node that was passed in is returned, now holding the rebuilt sections.
            return dbNode;
        }

        /// <summary>
        /// Reuses and empties the header node of that name, so a refresh keeps the node order.
        /// </summary>
        private static TreeNode GetHeaderNode(TreeNode parent, string name, string text)
        {
            // The string indexer looks a child up by its key (the name given to Add), not its
            // text, and yields null when no child has that key.
            TreeNode header = parent.Nodes[name];
            if (header == null)
            {
                // New headers are appended after existing children; for example, a first refresh
                // with only Views set adds Views before Tables.
                header = parent.Nodes.Add(name, text, FolderIcon, FolderIcon);
            }
            else
            {
                // Only the children are cleared, so the header node, its position and its Tag
                // stay.
                header.Nodes.Clear();
            }
            return header;
        }

        private static TreeNode AddNode(TreeNode parent, string text, int icon, object tag)
        {
            // Key and text are both the object name; two objects with the same name both get
            // nodes, since Add does not reject duplicate keys.
            TreeNode node = parent.Nodes.Add(text, text, icon, icon);
            node.Tag = tag;
            return node;
        }

        private static void AddColumnNode(TreeNode parent, Column column)
        {
            // Primary key columns get the key image and all other columns the plain column image,
            // both in the Columns list and under indexes.
            AddNode(parent, column.Name, column.IsPrimary ? IconPos.PrimaryKeyIcon : IconPos.ColumnIcon, column);
        }
    }
}
