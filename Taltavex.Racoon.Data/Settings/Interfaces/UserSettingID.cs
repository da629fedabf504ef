/*
 * Keys for per-user settings; Dummy is the only member.
 */
namespace Taltavex.Racoon.Data.Settings.Interfaces
{
    public enum UserSettingID
    {
        Dummy     
    }
}
