/*
 * Describes one table index. It has a fixed name, primary, unique and clustered flags that can
 * change later, and the columns it covers.
 */
using System;
using System.Collections.Generic;

namespace DataBoy.Common
{
    public class Index
    {
        private String _name;
        private Boolean _isPrimary;
        private Boolean _isUnique;
        private Boolean _isClustered;

        public String Name
        {
            get { return _name; }
        }

        public Boolean IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        public Boolean IsUnique
        {
            get { return _isUnique; }
            set { _isUnique = value; }
        }

        public Boolean IsClustered
        {
            get { return _isClustered; }
            set { _isClustered = value; }
        }

        /// <summary>
        /// Starts empty, since the constructor adds no columns; callers fill it through Columns
        /// under keys they choose. Unlike Table.Indexes, it is a plain Dictionary, so it does not
        /// enumerate in key order.
        /// </summary>
        Dictionary<string, Column> _columns = new Dictionary<string, Column>();
        
        public Dictionary<string, Column> Columns
        {
            get { return _columns; }
        }

        public Index(String name, bool isPrimary, bool isUnique, bool isClustered)
        {
            _name = name;
            IsPrimary = isPrimary;
            IsUnique = isUnique;
            IsClustered = isClustered;
        }
    }
}
