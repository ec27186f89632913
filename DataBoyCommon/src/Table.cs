/*
 * Describes one table as a name fixed at construction, plus columns in a plain dictionary and
 * indexes in a name-sorted dictionary. The Add methods store each item under its Name and return
 * it, so callers can keep configuring the added object.
 */
using System;
using System.Collections.Generic;

namespace DataBoy.Common
{
    public class Table
    {
        private Dictionary<string, Column> _columns;
        private SortedDictionary<string, Index> _indexes;        
        private String _name;

        public Dictionary<string, Column> Columns
        {
            get { return _columns; }
        }

        public SortedDictionary<string, Index> Indexes
        {
            get { return _indexes; }
        }

        public String Name
        {
            get { return _name; }
        }

        public Table(String tableName)
        {
            _columns = new Dictionary<string, Column>();
            _indexes = new SortedDictionary<string, Index>();
            _name = tableName;
        }

        /// <summary>
        /// Uses the five-argument Column constructor, so the new column is never nullable and
        /// starts as not primary.
        /// </summary>
        public Column AddColumn(String name, String type, int size, String description, Boolean autoIncrement)
        {
            Column c = new Column(name, type, size, description, autoIncrement);
            return AddColumn(c);
        }

        public Column AddColumn(Column column)
        {
            // A duplicate column name makes Add throw and leaves the table unchanged.
            this.Columns.Add(column.Name, column);
            return column;
        }

        public Index AddIndex(Index index)
        {
            this.Indexes.Add(index.Name, index);
            return index;
        }
    }
}
