/*
 * Enumerations that name the main panels, the settings panels and the two patient search modes.
 */
namespace Taltavex.Racoon.Data
{
    public enum MainPanelID
    {
        Search,
        Session
    }

    public enum SettingsPanelID
    {
        General,
        Patients,
        Users,
        Backup
    }

    public enum SearchMode
    {
        Simple,
        Advanced
    }
}
