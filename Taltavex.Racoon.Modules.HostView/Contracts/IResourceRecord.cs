namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// A file the host stores for an action.
    /// </summary>
    public interface IResourceRecord
    {
        string LocalPath { get; }
        string Metadata { get; }
        FileType FileType { get; }
    }
}
