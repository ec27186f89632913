/*
 * Collects the tables, views and stored procedures of one database in three sorted dictionaries
 * keyed by name, so enumerating them follows key order. Each Add overload that takes a name builds
 * the object and hands it to the overload that takes the object. That overload inserts it and
 * returns the same instance, so the caller can keep filling it.
 */
using System.Data.SqlClient;
using System.Collections.Generic;

namespace DataBoy.Common
{
    public class DatabaseSchema
    {
        private SortedDictionary<string, Table> _tables;
        private SortedDictionary<string, StoredProc> _storedProcs;
        private SortedDictionary<string, View> _views;

        public SortedDictionary<string, Table> Tables
        {
            get { return _tables; }
        }

        public SortedDictionary<string, StoredProc> StoredProcs
        {
            get { return _storedProcs; }
        }

        public SortedDictionary<string, View> Views
        {
            get { return _views; }
        }

        public DatabaseSchema()
        {
            _tables = new SortedDictionary<string, Table>();
            _storedProcs = new SortedDictionary<string, StoredProc>();
            _views = new SortedDictionary<string, View>();
        }

        public Table AddTable(string name)
        {
            Table t = new Table(name);
            return AddTable(t);
        }

        public Table AddTable(Table table)
        {
            // SortedDictionary.Add throws ArgumentException on a duplicate key and
            // ArgumentNullException on a null key, so each table name must be unique and non-null;
            // the same holds for views and stored procedures below.
            Tables.Add(table.Name, table);
            return table;
        }

        public View AddView(string name)
        {
            View v = new View(name);
            return AddView(v);
        }

        public View AddView(View view)
        {
            Views.Add(view.Name, view);
            return view;
        }

        public StoredProc AddStoredProc(string name)
        {
            StoredProc sp = new StoredProc(name);
            return AddStoredProc(sp);
        }

        public StoredProc AddStoredProc(StoredProc sp)
        {
            StoredProcs.Add(sp.Name, sp);
            return sp;
        }
    }
}
