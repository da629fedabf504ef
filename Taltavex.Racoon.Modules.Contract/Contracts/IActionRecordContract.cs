/*
 * Describes one action record passed across the add-in boundary: its id, timestamps, typed session
 * data and user settings.
 */
using System;
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.Contract.Contracts {
    public interface IActionRecordContract : IContract {
        int ID { get; }
        DateTime CreatedAt { get; }
        DateTime ModifiedAt { get; }
        IDataTypeContract SessionDataType { get; }
        byte[] SessionData { get; }
        byte[] UserSettings { get; }

    }
}
