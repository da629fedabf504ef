namespace Taltavex.Audiometer.Common
{
    /// <summary>
    /// The spelling Prinout is used as it stands.
    /// </summary>
    public enum ToneLineStyle
    {
        Normal = 1,
        Prinout
    }
}
