// Stand-in for the transaction of DRAVABEX.Data's connection (SqlTransaction on the host): wraps a
// SqliteTransaction. Only the members AkteDatabaseConnector uses.
using Mono.Data.Sqlite;

namespace DRAVABEX.Data
{
    public class AkteDbTransaction
    {
        internal AkteDbTransaction(SqliteTransaction transaction)
        {
            SqliteTransaction = transaction;
        }

        internal SqliteTransaction SqliteTransaction { get; }

        public void Commit()
        {
            SqliteTransaction.Commit();
        }

        public void Rollback()
        {
            SqliteTransaction.Rollback();
        }

        /// <summary>
        /// The name given to BeginTransaction is the only one there is, and rolling back to it
        /// rolls back the whole transaction, as on SQL Server.
        /// </summary>
        public void Rollback(string transactionName)
        {
            SqliteTransaction.Rollback();
        }
    }
}
