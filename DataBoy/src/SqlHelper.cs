/*
 * Runs parsed SQL statements against a connection, and checks whether a connection can be opened.
 * ExecuteSqlStatement reports through three out parameters: one DataTable per query, one message
 * per executed statement, and a flag set when anything failed. A use statement switches the
 * connection for the statements after it, by looking up a named connection through the data
 * explorer service in ChangeConnection. TestConnection turns every failure into false.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using DataBoy.Common;

namespace DataBoy
{
    class SqlHelper
    {
        public static void ExecuteSqlStatement
            (
                ConnectionInfo connInfo,
                List<SqlStatement> statements, 
                out List<DataTable> dataTables, 
                out List<string> messages,
                out bool exceptionOccur
            )
        {
            // Outputs are set first, so the caller gets valid, possibly partial lists on every
            // early return.
            exceptionOccur = false;
            dataTables = new List<DataTable>();
            messages = new List<string>();

            DbProviderFactory dbFactory;
            DbConnection dbConn;
            try
            {
                dbFactory = connInfo.GetDataProviderFactory();
            }
            catch (Exception)
            {
                // A failed provider lookup ends the run before any statement runs, leaving this
                // single message.
                messages.Add(string.Format("Unable to find data provider : {0}", connInfo.DataProviderFactoryName));
                exceptionOccur = true;
                return;
            }
            try
            {
                dbConn = dbFactory.CreateConnection();
                dbConn.ConnectionString = connInfo.GetConnectionString();

                // Statements run in list order. The first exception jumps to the outer catch, so
                // later statements are skipped, while results and messages gathered so far are
                // kept. For example, a query, an update and then a failing statement give one
                // table and three messages: rows selected, rows affected, and the error text.
                foreach (SqlStatement item in statements)
                {
                    #region handle use database sql statement
                    if (item.SqlType == SqlStatementType.UseDatabase)
                    {
                        // Reassigns only the local connInfo, factory and connection. The switch
                        // therefore lasts for the rest of this call, and the caller's connection
                        // info is unchanged.
                        connInfo = ChangeConnection(item);
                        dbFactory = connInfo.GetDataProviderFactory();
                        dbConn = dbFactory.CreateConnection();
                        dbConn.ConnectionString = connInfo.GetConnectionString();
                        continue;
                    }
                    #endregion

                    DbCommand command = dbConn.CreateCommand();
                    command.CommandType = CommandType.Text;
                    command.CommandText = item.SqlString;
                    if (item.SqlType == SqlStatementType.Query) //query
                    {
                        DataTable resultTable = new DataTable();
                        DbDataAdapter adapter = dbFactory.CreateDataAdapter();
                        adapter.SelectCommand = command;
                        // Fill opens and closes a closed connection itself, so the query branch
                        // does not open it.
                        adapter.Fill(resultTable);
                        dataTables.Add(resultTable);
                        messages.Add(string.Format("{0} rows selected.", resultTable.Rows.Count));
                    }
                    else //sql-dm, dd
                    {
                        // Unknown statements also go through ExecuteNonQuery. The connection is
                        // opened for one statement and closed right after, also when it fails.
                        dbConn.Open();
                        int affectedRows;
                        try
                        {
                            affectedRows = command.ExecuteNonQuery();
                        }
                        finally
                        {
                            dbConn.Close();
                        }
                        messages.Add(string.Format("{0} rows affected.", affectedRows));
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is kept as output.
                messages.Add(e.Message);
                exceptionOccur = true;
                return;
            }
        }

        /// <summary>
        /// handles use database statement
        /// </summary>
        /// <param name="statement"></param>
        /// <returns></returns>
        private static ConnectionInfo ChangeConnection(SqlStatement statement)
        {
            // The text is matched against use followed by whitespace, and the first non-space
            // token after it is taken as the connection name; for example, use sales gives sales.
            string dbName = statement.SqlString;
            //get db/conninfo name from regex
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(dbName, @"^use\s+?(\S+)");
            dbName = match.Groups[1].Value;

            IDataExplorerService service = ApplicationEnvironment.SiteHost.GetService<IDataExplorerService>();
            if (service == null)
            {
                throw new Exception("Data Explorer service not found.");
            }
            // An unknown name throws, and ExecuteSqlStatement reports it as a message.
            if (!service.GetConnectionInfos().ContainsKey(dbName))
            {
                throw new Exception(string.Format("Connection'{0}' not found.", dbName));
            }
            ConnectionInfo connInfo = service.GetConnectionInfos()[dbName];                   
            return connInfo;
        }

        /// <summary>
        /// Checks connection of given conn info. 
        /// Returns true if the connection is opened and closed successfully,
        /// otherwise a false is returned.
        /// </summary>
        /// <param name="connInfo"></param>
        /// <returns></returns>
        public static bool TestConnection(ConnectionInfo connInfo)
        {
            // Opens and closes a fresh connection. A null factory, or any exception while
            // creating, configuring or opening it, yields false.
            try
            {
                DbProviderFactory factory = connInfo.GetDataProviderFactory();
                if (factory == null)
                {
                    return false;
                }
                DbConnection dbconn = factory.CreateConnection();
                dbconn.ConnectionString = connInfo.GetConnectionString();
                dbconn.Open();
                dbconn.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
