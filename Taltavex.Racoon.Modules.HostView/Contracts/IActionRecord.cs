using System;

namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// One action of the patient's history, with the module's saved session data.
    /// </summary>
    public interface IActionRecord
    {
        int ID { get; }
        DateTime CreatedAt { get; }
        DateTime ModifiedAt { get; }
        IDataType SessionDataType { get; }
        byte[] SessionData { get; }
        byte[] UserSettings { get; }
    }
}
