// Stand-in for the command DRAVABEX.Data's AkteDbBo gives (SqlCommand on the host): wraps a
// SqliteCommand and translates what SQLite reads differently from SQL Server. Only the members
// AkteDatabaseConnector uses.
using System;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace DRAVABEX.Data
{
    public class AkteDbCommand : IDisposable
    {
        private static readonly Regex SelectTop =
            new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex SchemaPrefix = new Regex(@"\bdbo\.", RegexOptions.IgnoreCase);

        private readonly SqliteCommand _command;

        private AkteDbTransaction _transaction;

        internal AkteDbCommand(string query, AkteDbConnection connection)
        {
            _command = new SqliteCommand(ToSqlite(query), connection.SqliteConnection);
            Parameters = new AkteDbParameterCollection(_command.Parameters);
        }

        public AkteDbTransaction Transaction
        {
            get => _transaction;
            set
            {
                _transaction = value;
                _command.Transaction = value?.SqliteTransaction;
            }
        }

        public AkteDbParameterCollection Parameters { get; }

        public int ExecuteNonQuery()
        {
            return _command.ExecuteNonQuery();
        }

        /// <summary>
        /// SQLite gives integers as Int64; SQL Server gives an int as Int32.
        /// </summary>
        public object ExecuteScalar()
        {
            var result = _command.ExecuteScalar();
            return result is long value ? checked((int)value) : result;
        }

        /// <summary>
        /// The reader's GetInt32 reads SQLite's Int64 integers as they are.
        /// </summary>
        public SqliteDataReader ExecuteReader()
        {
            return _command.ExecuteReader();
        }

        public void Dispose()
        {
            _command.Dispose();
        }

        /// <summary>
        /// "SELECT TOP n ..." becomes "SELECT ... LIMIT n", and the schema prefix "dbo." goes.
        /// </summary>
        private static string ToSqlite(string query)
        {
            query = SelectTop.Replace(query, "SELECT $2 LIMIT $1");
            return SchemaPrefix.Replace(query, string.Empty);
        }
    }
}
