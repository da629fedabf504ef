/*
 * Contract for the version text shown to users and a settable demo flag.
 */
using System;

namespace Taltavex.Racoon.Data.Services.Interfaces
{
    public interface IVersionProvider
    {
        bool IsDemo { get; set; }
        String DisplayedVersion { get; }
    }
}
