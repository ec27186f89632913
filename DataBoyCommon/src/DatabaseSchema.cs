/*
 * Holds the objects read from one database, keeping tables, views and stored procedures in three
 * name-keyed sorted dictionaries so they enumerate in name order. Each Add overload that takes a
 * name builds a new object and hands it to the overload that takes an object. That overload stores
 * it under its current Name and returns it.
 */
using System;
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

        /// <summary>
        /// The dictionary Add throws ArgumentException if a table with the same name already
        /// exists, and ArgumentNullException if the name is null.
        /// </summary>
        public Table AddTable(Table table)
        {
            this.Tables.Add(table.Name, table);
            return table;
        }

        public View AddView(string name)
        {
            View v = new View(name);
            return AddView(v);
        }

        /// <summary>
        /// The key is the name at the time of adding; setting View.Name later leaves the old key in
        /// place.
        /// </summary>
        public View AddView(View view)
        {
            this.Views.Add(view.Name, view);
            return view;
        }

        public StoredProc AddStoredProc(String name)
        {
            StoredProc s = new StoredProc(name);
            return AddStoredProc(s);
        }

        public StoredProc AddStoredProc(StoredProc sp)
        {
            this.StoredProcs.Add(sp.Name, sp);
            return sp;
        }
    }
}
