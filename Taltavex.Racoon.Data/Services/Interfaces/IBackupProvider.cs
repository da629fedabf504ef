/*
 * Contract for backing up the database to a path and restoring it from one.
 */
using System;

namespace Taltavex.Racoon.Data.Services.Interfaces
{
    public interface IBackupProvider
    {
        void BackupDatabase(String targetPath);
        void RestoreDatabase(String targetPath);
    }
}
