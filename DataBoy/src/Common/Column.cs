/*
 * Holds the metadata of one column. The name, type and size are fixed at construction and
 * read-only, while the description and the primary and nullable flags can be changed later. The
 * shorter constructors chain to the five-argument one, which fills in an empty description and
 * sets the column as not nullable.
 */
using System;

namespace DataBoy.Common
{
    public class Column
    {
        private string _name;
        private string _type;
        /// <summary>
        /// Size is stored as given; the output formats print it only when it is above zero, so zero
        /// or a negative size shows as an empty value.
        /// </summary>
        private int _size;
        private string _description;
        private bool _isPrimary;
        private bool _isNullable;

        public string Name
        {
            get { return _name; }
        }

        public string Type
        {
            get { return _type; }
        }

        public int Size
        {
            get { return _size; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        public bool IsNullable
        {
            get { return _isNullable; }
            set { _isNullable = value; }
        }

        public Column(string name, string type, int size)
            : this(name, type, size, "", false)
        {

        }

        public Column(string name, string type, int size, string description)
            : this(name, type, size, description, false)
        {

        }

        public Column(string name, string type, int size, string description, bool nullable)
        {
            _name = name;
            _size = size;
            _type = type;
            Description = description;
            IsNullable = nullable;
            // Every new column starts as not primary, whichever constructor is used; callers mark
            // it afterwards through IsPrimary.
            IsPrimary = false;
        }
    }
}
