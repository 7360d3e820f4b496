// Stand-in for the connection DRAVABEX.Data's AkteDbBo gives (SqlConnection on the host): wraps a
// SqliteConnection. Only the members AkteDatabaseConnector uses.
using System;
using Mono.Data.Sqlite;

namespace DRAVABEX.Data
{
    public class AkteDbConnection : IDisposable
    {
        internal AkteDbConnection(SqliteConnection connection)
        {
            SqliteConnection = connection;
        }

        internal SqliteConnection SqliteConnection { get; }

        /// <summary>
        /// SQLite has no named transactions; the name is not kept.
        /// </summary>
        public AkteDbTransaction BeginTransaction(string transactionName)
        {
            return new AkteDbTransaction(SqliteConnection.BeginTransaction());
        }

        public void Dispose()
        {
            SqliteConnection.Dispose();
        }
    }
}
