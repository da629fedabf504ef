/*
 * Declares the enumerations shared by host and modules for resource file types, action access
 * modes, operation kinds and patient sex.
 */
using System;

namespace Taltavex.Racoon.Modules.Contract {
    [Flags]
    public enum FileType {
        Undefined = 0,
        Image = 1,
        Video = 2,
        Other = 3
    }
    [Flags]
    public enum AccessMode {
        /// <summary>
        /// ReadWrite is 0, so it is the default AccessMode value.
        /// </summary>
        ReadWrite = 0,
        ReadOnly = 1
    }
    [Flags]
    public enum OperationType {
        CreateNew = 0,
        CreateBasedOn = 1,
        ViewExisting = 2,
        EditExisting = 3
    }
    [Flags]
    public enum Sex {
        NotSet = 0,
        Male = 1,
        Female = 2
    }
}
