// Stand-in for the Jet OLE DB provider: runs Jet SQL on an SQLite file, translating what SQLite
// cannot read and keeping Jet's saved queries (CREATE PROCEDURE, EXECUTE) in the file.
#region Namespaces
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
#endregion
namespace System.Data.OleDb
{
    /// <summary>
    /// A command text run on an open OleDbConnection.
    /// </summary>
    public class OleDbCommand
    {
        #region Class Member Declarations
        private static readonly Regex createProcedurePattern = new Regex(
            @"^\s*CREATE\s+PROCEDURE\s+(\w+)\s*(?:\(((?:[^()]|\([^()]*\))*)\))?\s*AS\s+(.*)$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex executePattern = new Regex(@"^\s*EXECUTE\s+(\w+)\s*(.*)$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex argumentPattern = new Regex(@"'((?:[^']|'')*)'|[-+]?\d+(\.\d+)?");
        private String commandText = "";
        private OleDbConnection connection = null;
        #endregion
        #region Constructor
        public OleDbCommand(String commandText, OleDbConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }
        #endregion
        #region Member Methods
        /// <summary>
        /// How the command text is read; Jet SQL text is all that is run here.
        /// </summary>
        public CommandType CommandType { get; set; }

        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <returns>returns the number of rows changed.</returns>
        public Int32 ExecuteNonQuery()
        {
            return (Int32)this.Run(command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <returns>returns the first column of the first row, or null when no row comes back.</returns>
        public Object ExecuteScalar()
        {
            return this.Run(command => command.ExecuteScalar());
        }

        /// <summary>
        /// Translates the command text to SQLite and hands the command to the action; every
        /// SQLite error is turned into an OleDbException.
        /// </summary>
        internal Object Run(Func<SqliteCommand, Object> action)
        {
            String text = Regex.Replace(this.commandText, @"\bIsNull\s*\(", "JetIsNull(",
                RegexOptions.IgnoreCase);
            SqliteCommand command = null;
            Match match = null;
            try
            {
                command = this.connection.Connection.CreateCommand();
                if ((match = createProcedurePattern.Match(text)).Success)
                {
                    command.CommandText = "CREATE TABLE IF NOT EXISTS JetProcedures (Name TEXT PRIMARY KEY"
                        + " COLLATE NOCASE, Parameters TEXT, Statement TEXT);"
                        + " INSERT INTO JetProcedures VALUES ($name, $parameters, $statement)";
                    List<String> names = new List<String>();
                    String statement = match.Groups[3].Value;
                    foreach (String declaration in match.Groups[2].Value.Split(','))
                    {
                        String name = declaration.Trim().Split(' ', '\t')[0];
                        if (name != "")
                        {
                            // The parameter is read by its name in the statement.
                            names.Add(name);
                            statement = Regex.Replace(statement, @"(?<![@\w])" + Regex.Escape(name) + @"\b",
                                "@" + name, RegexOptions.IgnoreCase);
                        }
                    }
                    command.Parameters.AddWithValue("$name", match.Groups[1].Value);
                    command.Parameters.AddWithValue("$parameters", String.Join(",", names));
                    command.Parameters.AddWithValue("$statement", statement);
                }
                else if ((match = executePattern.Match(text)).Success)
                {
                    this.PrepareProcedure(command, match.Groups[1].Value, match.Groups[2].Value);
                }
                else if (Regex.IsMatch(text, @"^\s*CREATE\s+TABLE\b", RegexOptions.IgnoreCase))
                {
                    // Jet compares text without regard to case.
                    command.CommandText = Regex.Replace(text, @"\bTEXT\b(\s*\(\s*\d+\s*\))?",
                        "$0 COLLATE NOCASE", RegexOptions.IgnoreCase);
                }
                else
                {
                    command.CommandText = text;
                }
                return action(command);
            }
            catch (SqliteException exception)
            {
                throw new OleDbException(exception.Message);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets the command to the kept statement of a procedure, each argument bound in order.
        /// </summary>
        /// <param name="command">the command to set.</param>
        /// <param name="procedureName">the name of the procedure.</param>
        /// <param name="argumentText">the arguments: numbers, or '…' strings with '' inside.</param>
        private void PrepareProcedure(SqliteCommand command, String procedureName, String argumentText)
        {
            String[] names = null;
            String statement = "";
            MatchCollection arguments = argumentPattern.Matches(argumentText);
            command.CommandText = "SELECT Parameters, Statement FROM JetProcedures WHERE Name = $name";
            command.Parameters.AddWithValue("$name", procedureName);
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                {
                    throw new OleDbException("The procedure '" + procedureName + "' does not exist.");
                }
                names = reader.GetString(0).Split(',', StringSplitOptions.RemoveEmptyEntries);
                statement = reader.GetString(1);
            }
            if (arguments.Count != names.Length)
            {
                throw new OleDbException("No value given for one or more required parameters.");
            }
            command.CommandText = statement;
            command.Parameters.Clear();
            for (Int32 index = 0; index < names.Length; index++)
            {
                Match argument = arguments[index];
                command.Parameters.AddWithValue("@" + names[index], argument.Groups[1].Success
                    ? argument.Groups[1].Value.Replace("''", "'")
                    : argument.Groups[2].Success
                        ? (Object)Double.Parse(argument.Value, CultureInfo.InvariantCulture)
                        : Int64.Parse(argument.Value, CultureInfo.InvariantCulture));
            }
        }
        #endregion
    }
}
