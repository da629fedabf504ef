/*
 * Describes a stored resource by its local file path, its metadata text and its file type.
 */
using System.AddIn.Contract;

namespace Taltavex.Racoon.Modules.Contract.Contracts {
    public interface IResourceRecordContract : IContract {
        string LocalPath { get; }
        string Metadata { get; }
        FileType FileType {get;}
    }
}
