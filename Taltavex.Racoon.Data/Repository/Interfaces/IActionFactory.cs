/*
 * Contract for producing RacoonAction objects, either blank or copied from an existing action.
 */
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.Repository.Interfaces
{
    public interface IActionFactory
    {
        RacoonAction CreateEmptyAction();
        RacoonAction CreateClonedAction(RacoonAction source);
    }
}
