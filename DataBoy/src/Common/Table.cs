/*
 * Models one table as its name plus two dictionaries of columns and indexes, both sorted and keyed
 * by name; the output formats enumerate them in key order.
 */
using System;
using System.Collections.Generic;

namespace DataBoy.Common
{
    public class Table
    {
        private SortedDictionary<string, Column> _columns;
        private SortedDictionary<string, Index> _indexes;
        private string _name;

        public SortedDictionary<string, Column> Columns
        {
            get { return _columns; }
        }

        public SortedDictionary<string, Index> Indexes
        {
            get { return _indexes; }
        }

        public string Name
        {
            get { return _name; }
        }

        public Table(string tableName)
        {
            _columns = new SortedDictionary<string, Column>();
            _indexes = new SortedDictionary<string, Index>();
            _name = tableName;
        }

        /// <summary>
        /// The four-argument Column constructor leaves the column non-nullable and non-primary; to
        /// set those flags, build the Column first and pass it to the other overload.
        /// </summary>
        public Column AddColumn(string name, string type, int size, string description)
        {
            Column column = new Column(name, type, size, description);
            return AddColumn(column);
        }

        public Column AddColumn(Column column)
        {
            // A duplicate or null column name makes SortedDictionary.Add throw, and the table is
            // left unchanged; AddIndex behaves the same way for index names.
            Columns.Add(column.Name, column);
            return column;
        }

        public Index AddIndex(Index index)
        {
            Indexes.Add(index.Name, index);
            return index;
        }
    }
}
