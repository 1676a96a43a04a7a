/*
 * Runs the program's entry point end to end against a fresh SQLite file reached through ODBC, then
 * checks its console log and the rows left behind. Each test instance gets its own temp file.
 */
using System;
using System.Data.Odbc;
using System.IO;
using APS.Utilities;
using Xunit;

namespace FixDescriptions.Tests
{
    public class ProgramTests
    {
        private readonly string connectionString = "Driver=SQLite3;Database=" + Path.GetTempFileName();

        private object Execute(string sql)
        {
            using (var connection = new OdbcConnection(connectionString))
            {
                connection.Open();
                return new OdbcCommand(sql, connection).ExecuteScalar();
            }
        }

        private string RunProgram()
        {
            // The program reads its connection from this variable, so it must be set before the
            // entry point runs.
            Environment.SetEnvironmentVariable("APS_CONNECTION_STRING", connectionString);
            var output = new StringWriter();
            Console.SetIn(new StringReader("\n"));
            Console.SetOut(output);
            typeof(Functions).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            return output.ToString();
        }

        [Fact]
        public void DeletesDescriptionsWithGoneTransactionOrOtherItemNumber()
        {
            // The setup script is split on semicolons because ExecuteScalar runs it one piece at a
            // time, and empty pieces are dropped.
            foreach (string statement in File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "paradox-tables.sql")).Split(';', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
            {
                Execute(statement);
            }
            string log = RunProgram();
            Assert.Contains("transaction id 3 as not in transaction table.", log);
            Assert.Contains("transaction id 2 as different item number.", log);
            Assert.Contains("Deleted 2 description records.", log);
            // Only TranID 1 is left in Descriptions.
            Assert.Equal("1", Execute("SELECT group_concat(TranID) FROM Descriptions"));
        }

        [Fact]
        public void DatabaseWithoutTablesLogsExceptionAndFinishes()
        {
            // No setup runs here, so the program's queries hit a database with no tables.
            string log = RunProgram();
            Assert.Contains("Exception:", log);
            Assert.Contains("Fix Descriptions finished.", log);
        }
    }
}
