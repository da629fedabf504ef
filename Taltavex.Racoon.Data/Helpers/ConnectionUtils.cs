/*
 * Builds Entity Framework connection strings and contexts for either a PostgreSQL server or a
 * SQLite file, using the Devart providers. GetContext is the entry point. It gets the outer string
 * from BuildEntityConnectionString, which combines the provider name, the mapping metadata and the
 * inner string from BuildProviderConnectionString. It then passes the matching entity container
 * name. Each lookup switches on ConnectionData.DatabaseType, and any value other than the two
 * supported ones throws InvalidOperationException.
 */
using System;
using System.Data.EntityClient;
using Taltavex.Racoon.Data.Services.Interfaces;
using Taltavex.Racoon.Common;
using Taltavex.Racoon.Domain.Model;
using Devart.Data.PostgreSql;
using Devart.Data.SQLite;

namespace Taltavex.Racoon.Data.Helpers
{
    public static class ConnectionUtils
    {
        const string EntityMetadataPostgreSQL = @"res://*/Model.EntityModelPostgreSQL.csdl|res://*/Model.EntityModelPostgreSQL.ssdl|res://*/Model.EntityModelPostgreSQL.msl";
        const string EntityProviderPostgreSQL = @"Devart.Data.PostgreSql";
        const string EntityContainerPostgreSQL = @"RacoonEntitiesPostgreSQL";
        const int EntityPortPostgreSQL = 5432;

        const string EntityMetadataSQLite = @"res://*/Model.EntityModelSQLite.csdl|res://*/Model.EntityModelSQLite.ssdl|res://*/Model.EntityModelSQLite.msl";
        const string EntityProviderSQLite = @"Devart.Data.SQLite";
        const string EntityContainerSQLite = @"RacoonEntitiesSQLite";

        static string GetEntityProvider(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.PostgreSQL:
                    return EntityProviderPostgreSQL;
                case DatabaseType.SQLite:
                    return EntityProviderSQLite;
                default:
                    throw new InvalidOperationException("Invalid database type.");
            }
        }

        static string GetEntityMetadata(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.PostgreSQL:
                    return EntityMetadataPostgreSQL;
                case DatabaseType.SQLite:
                    return EntityMetadataSQLite;
                default:
                    throw new InvalidOperationException("Invalid database type.");
            }
        }

        /// <summary>
        /// The container name is handed to the context separately and must agree with the container
        /// defined in the metadata that GetEntityMetadata picks for the same type.
        /// </summary>
        static string GetEntityContainer(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.PostgreSQL:
                    return EntityContainerPostgreSQL;
                case DatabaseType.SQLite:
                    return EntityContainerSQLite;
                default:
                    throw new InvalidOperationException("Invalid database type.");
            }
        }

        public static RacoonEntities GetContext(ConnectionData connectionData)
        {
            return new RacoonEntities(BuildEntityConnectionString(connectionData), GetEntityContainer(connectionData.DatabaseType));
        }
        
        /// <summary>
        /// Provider, inner connection string and metadata all derive from the same DatabaseType, so
        /// they always match each other; the builder quotes the nested provider string so its
        /// semicolons do not split the outer string.
        /// </summary>
        public static string BuildEntityConnectionString(ConnectionData data)
        {
            EntityConnectionStringBuilder connectionString = new EntityConnectionStringBuilder();

            connectionString.Provider = GetEntityProvider(data.DatabaseType);
            connectionString.ProviderConnectionString = BuildProviderConnectionString(data);
            connectionString.Metadata = GetEntityMetadata(data.DatabaseType);

            return connectionString.ToString();
        }

        public static string BuildProviderConnectionString(ConnectionData data)
        {
            // The connection object is created only to have it format the provider-specific
            // connection string; it is never opened here.
            System.Data.IDbConnection builder;
            switch (data.DatabaseType)
            {
                case DatabaseType.PostgreSQL:
                    builder = new PgSqlConnection()
                    {
                        Unicode = true,
                        UserId = data.UserId,
                        Password = data.Password,
                        Host = data.Host,
                        Database = data.Database,
                        Schema = data.Schema
                    };
                    // When the data has no port, the property is left at the PgSqlConnection
                    // default instead of being set.
                    if (data.Port.HasValue) { (builder as PgSqlConnection).Port = data.Port.Value; }
                    break;
                case DatabaseType.SQLite:
                    builder = new SQLiteConnection()
                    {
                        DataSource = data.FilePath
                    };
                    break;
                default:
                    throw new InvalidOperationException("Invalid database type.");
            }
            return builder.ConnectionString;
        }
    }
}
