// Stand-in for the parameters of DRAVABEX.Data's command (SqlParameterCollection on the host):
// wraps a SqliteParameterCollection. Only the members AkteDatabaseConnector uses.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace DRAVABEX.Data
{
    public class AkteDbParameterCollection
    {
        private readonly SqliteParameterCollection _parameters;

        internal AkteDbParameterCollection(SqliteParameterCollection parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Mono.Data.Sqlite matches a name given without "@" to the "@name" in the query, as SQL
        /// Server does.
        /// </summary>
        public SqliteParameter Add(string parameterName, SqlDbType sqlDbType)
        {
            return _parameters.Add(parameterName, ToDbType(sqlDbType));
        }

        private static DbType ToDbType(SqlDbType sqlDbType)
        {
            switch (sqlDbType)
            {
                case SqlDbType.Int:
                    return DbType.Int32;
                case SqlDbType.VarChar:
                    return DbType.AnsiString;
                default:
                    throw new NotSupportedException("SqlDbType." + sqlDbType);
            }
        }
    }
}
