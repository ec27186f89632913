/*
 * Describes one database column. Name, type and size are fixed once constructed, while
 * description, nullability, auto-increment and primary-key flags can change afterwards. The
 * shorter constructors chain to the six-argument one, filling in an empty description and false
 * flags for the values they omit.
 */
using System;

namespace DataBoy.Common
{
    public class Column
    {
        private String _name;
        private String _type;
        private int _size;
        private String _description;
        private Boolean _isPrimary;
        private Boolean _isNullable;
        private Boolean _isAutoIncrement;

        public String Name
        {
            get { return _name; }
        }

        public String Type
        {
            get { return _type; }
        }

        public int Size
        {
            get { return _size; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public Boolean IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        public Boolean IsNullable
        {
            get { return _isNullable; }
            set { _isNullable = value; }
        }

        public Boolean IsAutoIncrement
        {
            get { return _isAutoIncrement; }
            set { _isAutoIncrement = value; }
        }

        /// <summary>
        /// For example, new Column("Id", "int", 4) yields Description "", IsNullable false,
        /// IsAutoIncrement false and IsPrimary false.
        /// </summary>
        public Column(String name, String type, int size) : this(name, type, size, "", false, false)
        {
        }

        /// <summary>
        /// Nullability is always false here; only the six-argument overload can create a nullable
        /// column.
        /// </summary>
        public Column(String name, String type, int size, String description, Boolean autoIncrement) : this(name, type, size, description, false, autoIncrement)
        {
        }

        public Column(String name, String type, int size, String description, Boolean nullable, Boolean autoIncrement)
        {
            _name = name;
            _size = size;
            _type = type;
            _isAutoIncrement = autoIncrement;
            Description = description;
            IsNullable = nullable;
            // No constructor takes a primary-key flag, so callers must set IsPrimary after
            // creating the column.
            IsPrimary = false;
        }
    }
}
