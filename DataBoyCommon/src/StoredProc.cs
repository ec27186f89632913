/*
 * Names one stored procedure; the parameterless constructor gives an empty name rather than null,
 * so it still works as a schema key.
 */
namespace DataBoy.Common
{
    public class StoredProc
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public StoredProc()
            : this(string.Empty)
        {
        }

        public StoredProc(string name)
        {
            _name = name;
        }

    }
}
