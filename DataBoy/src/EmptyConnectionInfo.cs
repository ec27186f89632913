namespace DataBoy
{
    /// <summary>
    /// The placeholder that the query window lists first, meaning no database is chosen. Its Name
    /// is the text the combo box shows.
    /// </summary>
    public class EmptyConnectionInfo : ConnectionInfo
    {
        public static readonly EmptyConnectionInfo Empty = new EmptyConnectionInfo();

        private EmptyConnectionInfo()
        {
            Name = "(No database)";
        }

        public override string DataProviderFactoryName { get { return string.Empty; } }

        public override string GetConnectionString()
        {
            return string.Empty;
        }

        public override System.Data.Common.DbProviderFactory GetDataProviderFactory()
        {
            return null;
        }
    }
}
