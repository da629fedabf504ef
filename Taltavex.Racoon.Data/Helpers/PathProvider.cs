/*
 * Builds the file and folder paths the data layer uses, all rooted in one machine-wide
 * Taltavex\RACOON folder. Each property recomputes its path from that root on every read. Nothing
 * here creates directories or checks that a file exists, so callers receive plain strings only.
 */
using System;
using System.IO;

namespace Taltavex.Racoon.Data.Helpers
{
    public static class PathProvider
    {
        // common application data 
        // C:\ProgramData
        // or All users\Application Data e.g. on Windows XP
        public static string RacoonDataPath
        {
            get
            {
                // Each read asks the OS for the all-users data folder again, so the result depends
                // on the machine and not on the current user profile.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Taltavex\RACOON");
            }
        }

        static public string DatabaseSQLitePath
        {
            get
            {
                return Path.Combine(RacoonDataPath, "taltavex.racoon.db");
            }
        }

        static public string ConnectionDataConfigPath
        {
            get
            {
                return Path.Combine( RacoonDataPath,"connection.cfg");
            }
        }
       
        static public string PipelinePath
        {
            get
            {
                return Path.Combine(RacoonDataPath,"Pipeline");
            }
        }

        static public string RacoonLocalSettingsPath
        {
            get
            {
                return Path.Combine(RacoonDataPath, "settings.cfg");
            }
        }

        static public string RacoonLicensePath
        {
            get
            {
                return Path.Combine(RacoonDataPath, "Racoon.lic");
            }
        }

        static public string LogFilePath
        {
            get
            {
                return Path.Combine(RacoonDataPath, "log.txt");
            }
        }

        static public string GetModuleDescriptionPath(string moduleName)
        {
            // Module descriptions sit under the Pipeline folder and are keyed by name: "Filter"
            // gives ...\RACOON\Pipeline\Modules\Filter\description.txt.
            return Path.Combine(PipelinePath,"Modules",moduleName,"description.txt");
        }

        static public string GetModuleLocalSettingsPath(int moduleID)
        {
            // Per-module settings live under the data root rather than under Pipeline, and they
            // are keyed by numeric ID: 7 gives ...\RACOON\Modules\7.module.cfg.
            return Path.Combine(RacoonDataPath, "Modules", String.Format("{0}.module.cfg",moduleID));
        }

       

    }
}
