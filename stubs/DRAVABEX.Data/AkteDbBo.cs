// Stand-in for DRAVABEX.Data (the host application's database access): hands on to SQLite via
// Mono.Data.Sqlite. Only the members AkteDatabaseConnector uses.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace DRAVABEX.Data
{
    /// <summary>
    /// Business object of the record database: gives open connections and commands on it.
    /// </summary>
    public class AkteDbBo
    {
        /// <summary>
        /// The setting that names the SQLite file.
        /// </summary>
        public const string DatabaseVariable = "AKTEIMPORTER_DB";

        /// <summary>
        /// The schema and seed script a missing database is created from, beside the program.
        /// </summary>
        private const string ScriptFileName = "AkteDb.sql";

        private readonly string _databasePath;

        /// <summary>
        /// Takes the file that the environment variable AKTEIMPORTER_DB names, else AkteDb.sqlite
        /// beside the program.
        /// </summary>
        public AkteDbBo()
        {
            _databasePath = Environment.GetEnvironmentVariable(DatabaseVariable);
            if (string.IsNullOrEmpty(_databasePath))
                _databasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AkteDb.sqlite");
        }

        /// <summary>
        /// Gives an open connection; a missing database file is created from AkteDb.sql first.
        /// </summary>
        public AkteDbConnection CreateSqlConnection()
        {
            string script = null;
            if (!File.Exists(_databasePath))
                script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ScriptFileName));

            var connection = new SqliteConnection("Data Source=" + _databasePath);
            connection.Open();
            if (script != null)
            {
                using (var command = new SqliteCommand(script, connection))
                    command.ExecuteNonQuery();
            }
            return new AkteDbConnection(connection);
        }

        public AkteDbCommand CreateSqlCommand(string query, AkteDbConnection connection)
        {
            return new AkteDbCommand(query, connection);
        }
    }
}
