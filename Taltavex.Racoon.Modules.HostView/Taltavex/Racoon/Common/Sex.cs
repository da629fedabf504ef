using System;

namespace Taltavex.Racoon.Common
{
    /// <summary>
    /// Patient sex, with the values of the module contract.
    /// </summary>
    [Flags]
    public enum Sex
    {
        NotSet = 0x0000,
        Male = 0x0001,
        Female = 0x0002,
    }
}
