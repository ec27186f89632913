/*
 * Names one database view; the parameterless constructor gives an empty name rather than null, so
 * it still works as a sorted-dictionary key.
 */
using System;

namespace DataBoy.Common
{
    public class View
    {
        private String _name;

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public View()
            : this(String.Empty)
        {
        }

        public View(String name)
        {
            _name = name;
        }
    }
}
