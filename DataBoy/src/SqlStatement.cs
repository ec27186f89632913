/*
 * Carries one parsed statement: its text, and the SqlType that SqlHelper uses to choose how to run
 * it.
 */
namespace DataBoy
{
    public class SqlStatement
    {
        private string _sqlString;
        public string SqlString
        {
            get { return _sqlString; }
            set { _sqlString = value; }
        }

        private SqlStatementType _sqlType;
        public SqlStatementType SqlType
        {
            get { return _sqlType; }
            set { _sqlType = value; }
        }

        /// <summary>
        /// Creats a SqlStatement
        /// </summary>
        public SqlStatement()
        {
            // Unknown is the type that SqlParser leaves for text it does not recognize.
            SqlString = string.Empty;
            SqlType = SqlStatementType.Unknown;
        }
    }
}
