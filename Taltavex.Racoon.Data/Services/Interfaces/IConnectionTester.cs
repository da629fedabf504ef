/*
 * Contract for checking the database and reporting the outcome as a DatabaseCheckResult.
 */
namespace Taltavex.Racoon.Data.Services.Interfaces
{
    public interface IConnectionTester
    {
        DatabaseCheckResult CheckDatabase();
    }
}
