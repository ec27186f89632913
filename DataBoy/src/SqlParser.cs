/*
 * Turns script text into a list of SqlStatement objects for SqlHelper to run. ParseTextToSql
 * assembles statement text from the lines, and GetSqlStatementFromSqlString sets each statement's
 * SqlType from its leading keyword.
 */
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
            // Splits on the platform newline and drops empty lines, so blank lines never break a
            // statement.
            string[] lines = text.Split(new string[] {System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            List<SqlStatement> sqlStatements = new List<SqlStatement>();

            int i = 0;
            string sql = "";
            bool blockComments = false;
            string line = "";
            while (i < lines.Length)
            {
                line = lines[i].Trim();
                //In block comments
                if (blockComments)
                {
                    if (line.Contains("*/"))
                    {
                        blockComments = false;
                    }
                    i++;
                    continue;
                }

                //line comments
                if (line.StartsWith("--"))
                {
                    i++;
                    continue;
                }

                //block comments
                if (line.StartsWith("/*"))
                {
                    blockComments = line.IndexOf("*/", 2) < 0;
                    i++;
                    continue;
                }

                if (line.EndsWith(";"))
                {
                    // The trailing ';' is stripped. For example, the lines select * and from t;
                    // give select *, a newline, and from t as one Query statement.
                    sql = sql + (sql.Length == 0 ? "" : System.Environment.NewLine) + line.Substring(0, line.Length - 1);
                    //Parse sql
                    SqlStatement statement = GetSqlStatementFromSqlString(sql);
                    sqlStatements.Add(statement);

                    sql = "";

                    i++;
                    continue;
                }

                // A continuing line gets a newline prefix even when sql is empty; the Trim in
                // GetSqlStatementFromSqlString removes that leading break.
                sql = sql + System.Environment.NewLine + line;
                i++;
            }
            // Text left without a closing ';' still becomes a final statement.
            if (sql.Length > 0)
            {
                SqlStatement statement = GetSqlStatementFromSqlString(sql);
                sqlStatements.Add(statement);
            }
            return sqlStatements;
        }

        private static SqlStatement GetSqlStatementFromSqlString(string sqlString)
        {
            SqlStatement statement = new SqlStatement();
            statement.SqlString = sqlString.Trim();
            string lowercasestring = statement.SqlString.ToLower();
            // Matching runs on the lower-cased copy, so keywords ignore case, and each keyword
            // needs whitespace and then a non-space character after it. Statements that match none
            // of the patterns, such as insert, stay Unknown.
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
