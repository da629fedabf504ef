namespace Taltavex.Audiometer.Records
{
    /// <summary>
    /// The audiometer's settings kept on this machine. No setting is read by the module yet, so
    /// there is nothing to default or fix.
    /// </summary>
    public class LocalSettingsCollection : ISettingsCollection
    {
        public void SetDefault()
        {
        }

        public void Fix()
        {
        }
    }

    /// <summary>
    /// The audiometer's settings of the NOAH user. No setting is read by the module yet, so there
    /// is nothing to default or fix.
    /// </summary>
    public class UserSettingsCollection : ISettingsCollection
    {
        public void SetDefault()
        {
        }

        public void Fix()
        {
        }
    }
}
