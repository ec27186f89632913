namespace DataBoy
{
    /// <summary>
    /// Program-wide options, held by ApplicationEnvironment.Options.
    /// </summary>
    class Options
    {
        private int _numOfSqlEditor = 1;

        /// <summary>
        /// The number of query tabs QueryContainer.Init opens.
        /// </summary>
        public int NumOfSqlEditor
        {
            get { return _numOfSqlEditor; }
            set { _numOfSqlEditor = value; }
        }
    }
}
