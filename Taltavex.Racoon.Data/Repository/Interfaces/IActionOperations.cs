/*
 * Contract for reading, adding, updating and removing stored RacoonAction records.
 */
using System.Collections.Generic;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.Repository.Interfaces
{
    public interface IActionOperations
    {
        /// <summary>
        /// Actions are looked up for one patient, with the integer data formats passed as a
        /// sequence; the result comes back as a concrete List.
        /// </summary>
        List<RacoonAction> GetActions(Patient patient, IEnumerable<int> dataFormats);

        void AddAction(RacoonAction action);
        void UpdateAction(RacoonAction action);
        void RemoveAction(RacoonAction action);
    }
}
