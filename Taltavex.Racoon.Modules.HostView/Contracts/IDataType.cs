namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// Describes the format and version of session data passed to the host.
    /// </summary>
    public interface IDataType
    {
        int Format { get; set; }
        int Version { get; set; }
    }
}
