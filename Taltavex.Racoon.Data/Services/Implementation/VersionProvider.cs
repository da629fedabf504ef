/*
 * Supplies the fixed version label shown to users and appends " DEMO" when IsDemo is true. Nothing
 * here sets IsDemo, so it stays false until a caller assigns it.
 */
using Taltavex.Racoon.Data.Services.Interfaces;

namespace Taltavex.Racoon.Data.Services.Implementation
{
    public class VersionProvider : IVersionProvider
    {
       #region Implement IVersionProvider
        public bool IsDemo { get; set; }

        public string DisplayedVersion
        {
            get
            {
                string displayedVersion = "2.00.4192.8.DG EN";

                if (IsDemo)
                {
                    displayedVersion += " DEMO";
                }

                return displayedVersion;
            }
        }
        #endregion 
    }
}
