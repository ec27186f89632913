/*
 * Base class for the writers that turn a DatabaseSchema into a file. The schema can be passed at
 * construction or set later, and the shown Generate implementations throw if it is still null.
 */
using DataBoy.Common;

namespace DataBoy.OutputFormat
{
    public abstract class OutputFormat
    {
        private DatabaseSchema _databaseSchema;

        public DatabaseSchema DatabaseSchema
        {
            get { return _databaseSchema; }
            set { _databaseSchema = value; }
        }

        public OutputFormat()
            : this(null)
        {
        }

        public OutputFormat(DatabaseSchema databaseSchema)
        {
            _databaseSchema = databaseSchema;
        }

        public abstract void Generate();
    }
}
