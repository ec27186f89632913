using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DataBoy
{
    /// <summary>
    /// Splits script text into statements line by line. Comment lines are dropped, and a line
    /// ending in ';' closes the current statement. A statement keeps its line breaks, so a comment
    /// at the end of one of its lines ends there.
    /// </summary>
    class SqlParser
    {
        public static List<SqlStatement> ParseTextToSql(string text)
        {
            string s = text;
            // Blank lines are dropped. Statements split only at line ends, so "select 1; select
            // 2;" on one line becomes a single statement "select 1; select 2".
            string[] steap = s.Split(new string[] {System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            List<SqlStatement> sqlStatements = new List<SqlStatement>();

            int i = 0;
            string sql = "";
            bool blockComments = false;
            string steaptrim = "";
            while (i < steap.Length)
            {
                steaptrim = steap[i].Trim();
                //In block comments
                if (blockComments)
                {
                    if (steaptrim.Contains("*/"))
                    {
                        blockComments = false;
                    }
                    i++;
                    continue;
                }

                //line comments
                if (steaptrim.StartsWith("--"))
                {
                    i++;
                    continue;
                }

                //block comments
                if (steaptrim.StartsWith("/*"))
                {
                    blockComments = steaptrim.IndexOf("*/", 2) < 0;
                    i++;
                    continue;
                }

                if (steaptrim.EndsWith(";"))
                {
                    // Only the trailing ';' is stripped; inner ones stay in the text.
                    sql = sql + (sql.Length == 0 ? "" : System.Environment.NewLine) + steaptrim.Substring(0, steaptrim.Length - 1);
                    //Parse sql
                    SqlStatement statement = GetSqlStatementFromSqlString(sql);
                    sqlStatements.Add(statement);

                    sql = "";

                    i++;
                    continue;
                }

                sql = sql + System.Environment.NewLine + steaptrim;
                i++;
            }
            // Text after the last ';' still becomes a statement.
            if (sql.Length > 0)
            {
                SqlStatement statement2 = GetSqlStatementFromSqlString(sql);
                sqlStatements.Add(statement2);
            }
            return sqlStatements;
        }

        /// <summary>
        /// Matching runs on lower-cased text, so keywords match in any case. Text matching no
        /// pattern keeps SqlType Unknown.
        /// </summary>
        private static SqlStatement GetSqlStatementFromSqlString(string sqlString)
        {
            SqlStatement statement = new SqlStatement();
            statement.SqlString = sqlString.Trim();
            string lowercasestring = statement.SqlString.ToLower();
            if (Regex.Match(lowercasestring, @"^select\s+?\S").Success) 
            {
                statement.SqlType = SqlStatementType.Query;
            }
            else if (Regex.Match(lowercasestring, @"^(update|delete)\s+?\S").Success)
            {
                statement.SqlType = SqlStatementType.DataManipulation;
            }
            else if (Regex.Match(lowercasestring, @"^(alter|create)\s+?\S").Success)
            {
                statement.SqlType = SqlStatementType.DataDefinition;
            }
            else if (lowercasestring.StartsWith("use") )
            {
                statement.SqlType = SqlStatementType.UseDatabase;
            }
            return statement;
        }
    }
}
