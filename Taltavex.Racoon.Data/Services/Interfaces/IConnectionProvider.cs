/*
 * Contract for database access: it exposes the entity context, creates connections, and keeps
 * connection data that can be saved, loaded or replaced with a local default.
 */
using System.Data;
using System.Data.Common;
using Devart.Data.PostgreSql;
using Devart.Data.SQLite;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.Services.Interfaces
{
    public interface IConnectionProvider
    {
        RacoonEntities Context { get; }

        IDbConnection CreateConnection();

        ConnectionData ConnectionData { get; set; }
        void SaveConnectionData();
        void LoadConnectionData();
        ConnectionData DefaultLocalConnectionData();

        void CopyLocalSQLiteDatabaseIfMissing();
    }
}
