/*
 * Checks that the configured database exists and carries the schema version this client expects,
 * and turns every outcome into a DatabaseCheckResult instead of throwing. CheckDatabase first asks
 * the context whether the database exists. It then reads the DatabaseVersion entry from the
 * central settings and compares it with the built-in constant. Failures in either step become
 * ConnectionError carrying the exception message.
 */
using System;
using System.Linq;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Data.Services.Interfaces;
using Taltavex.Racoon.Domain.Model;
using Taltavex.Racoon.Infrastructure;
using Taltavex.Racoon.Common;
using System.Diagnostics;

namespace Taltavex.Racoon.Data.Services.Implementation
{
    public class ConnectionTester: IConnectionTester
    {
        /// <summary>
        /// This is the schema version this client works with; the stored value must equal it
        /// exactly.
        /// </summary>
        const int DatabaseVersion = 1;

        [Dependency]
        public IConnectionProvider ConnectionProvider { get; set; }

        [Dependency]
        public ILogger Logger { get; set; }

        private string GetDatabaseVersion()
        {
            // read value from database
            return ConnectionProvider.Context.CentralSettingsSet.Where(s => s.Key == "DatabaseVersion").Select(s => s.Value).FirstOrDefault();
        }

        private DatabaseCheckResult Check(string databaseVersion)
        {
            try
            {
                // A missing setting arrives as null and makes Parse throw, as does text such as
                // "1.0". Both cases end in the catch below as ConnectionError, without a log
                // entry.
                int dbVersion = int.Parse(databaseVersion);

                if (dbVersion == DatabaseVersion)
                {
                    return new DatabaseCheckResult(ConnectionResultCode.Success, null);
                }
                else
                {
                    Logger.Log(TraceEventType.Error, "Incompatible database version.\nDatabase version:{0}, Expected version:{1}", dbVersion, DatabaseVersion);

                    // With the expected version 1, a stored "0" means the database needs
                    // upgrading, and a stored "2" means this client is older than the database.
                    if (dbVersion < DatabaseVersion)
                    {
                        return new DatabaseCheckResult(ConnectionResultCode.OutdatedDatabase, null);
                    }
                    else
                    {
                        return new DatabaseCheckResult(ConnectionResultCode.NonUpdatedClient, null);
                    }
                }
            }
            catch (Exception ex)
            {
                return new DatabaseCheckResult(ConnectionResultCode.ConnectionError, ex.Message);
            }
        }

        public DatabaseCheckResult CheckDatabase()
        {
            try
            {
                // Existence is checked in its own try so that failing to reach the server is
                // logged with a different message from failures while reading the version.
                bool dbExists = ConnectionProvider.Context.DatabaseExists();

                if (!dbExists)
                {
                    Logger.Log(TraceEventType.Error, "Database does not exist");

                    return new DatabaseCheckResult(ConnectionResultCode.ConnectionError, "Database does not exist");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(TraceEventType.Error, "Error while connecting to database: {0}", ex);

                return new DatabaseCheckResult(ConnectionResultCode.ConnectionError, ex.Message);
            }
            
            try
            {
                string databaseVersion = GetDatabaseVersion();
                return Check(databaseVersion);
            }
            catch (Exception ex)
            {
                Logger.Log(TraceEventType.Error, "Error while checking database version: {0}", ex);

                return new DatabaseCheckResult(ConnectionResultCode.ConnectionError, ex.Message);
            }
        }
    }
}
