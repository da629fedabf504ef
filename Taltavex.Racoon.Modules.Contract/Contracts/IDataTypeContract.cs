/*
 * Carries the format and version pair that tags saved session data.
 */
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.Contract.Contracts {
    public interface IDataTypeContract : IContract {
        int Format { get; set; }
        int Version { get; set; }
    }
}
