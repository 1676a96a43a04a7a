using System;
using System.Data.Odbc;

namespace APS.Objects.ParadoxTables
{
    /// <summary>
    /// Holds the connection named by APS_CONNECTION_STRING open, for the lists, until disposed.
    /// </summary>
    public class DatabaseConnection : IDisposable
    {
        public static OdbcConnection Connection { get; private set; }

        public DatabaseConnection()
        {
            Connection = new OdbcConnection(Environment.GetEnvironmentVariable("APS_CONNECTION_STRING"));
            Connection.Open();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }
}
