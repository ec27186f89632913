/*
 * Describes one index of a table: a name fixed at construction, three settable flags, and the
 * columns the index covers.
 */
using System.Collections.Generic;

using System;

namespace DataBoy.Common
{
    public class Index
    {
        private string _name;
        private bool _isPrimary;
        private bool _isUnique;
        private bool _isClustered;
        /// <summary>
        /// Keyed by column name. The output formats join only these keys, in the dictionary's
        /// enumeration order, and never read the Column values.
        /// </summary>
        private Dictionary<string, Column> _columns = new Dictionary<string, Column>();

        public string Name
        {
            get { return _name; }
        }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        public bool IsUnique
        {
            get { return _isUnique; }
            set { _isUnique = value; }
        }

        public bool IsClustered
        {
            get { return _isClustered; }
            set { _isClustered = value; }
        }

        public Dictionary<string, Column> Columns
        {
            get { return _columns; }
        }

        public Index(string name, bool isPrimary, bool isUnique, bool isClustered)
        {
            _name = name;
            IsPrimary = isPrimary;
            IsUnique = isUnique;
            IsClustered = isClustered;
        }
    }
}
