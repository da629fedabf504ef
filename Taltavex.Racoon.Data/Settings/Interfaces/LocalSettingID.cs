/*
 * Keys for local settings, from logo and licence paths to database connection details.
 */
namespace Taltavex.Racoon.Data.Settings.Interfaces
{
    public enum LocalSettingID
    {
        InstitutionLogoPath,
        LicensePath,
        LanguageName,
        ValidatorID,
        ConnectionString,
        DatabaseType,        
    }
}
