namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// The user signed in to the host.
    /// </summary>
    public interface IUserRecord
    {
        string FullName { get; }
        string UserName { get; }
    }
}
