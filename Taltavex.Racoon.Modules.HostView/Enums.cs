using System;

namespace Taltavex.Racoon.Modules.HostView
{
    /// <summary>
    /// Resource type of the <see cref="Contracts.IResourceRecord"/> object; Other is Image | Video.
    /// </summary>
    [Flags]
    public enum FileType
    {
        Undefined = 0x0000,
        Image = 0x0001,
        Video = 0x0002,
        Other = Image | Video,
    }

    /// <summary>
    /// Type of access to the <see cref="Contracts.IActionRecord"/> record.
    /// </summary>
    [Flags]
    public enum AccessMode
    {
        ReadWrite = 0,
        ReadOnly = 1,
    }
}
