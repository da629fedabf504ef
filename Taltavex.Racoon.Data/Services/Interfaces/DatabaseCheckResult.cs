/*
 * Holds the outcome of a database check: a result code, plus an error message that stays null when
 * none is given.
 */
using Taltavex.Racoon.Common;

namespace Taltavex.Racoon.Data.Services.Interfaces
{
    public class DatabaseCheckResult 
    {
        public ConnectionResultCode Code { get; private set; }
        public string ErrorMessage { get; private set; }

        public DatabaseCheckResult(ConnectionResultCode code, string errorMessage = null)
        {
            Code = code;
            ErrorMessage = errorMessage;
        }
    }
}
