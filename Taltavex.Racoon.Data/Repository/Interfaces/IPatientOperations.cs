/*
 * Contract for storing patients, listing all, active or deactivated ones, switching a patient
 * between active and deactivated, and searching.
 */
using System;
using System.Collections.Generic;
using Taltavex.Racoon.Domain.Model;

namespace Taltavex.Racoon.Data.Repository.Interfaces
{
    public interface IPatientOperations
    {
        List<Patient> GetAllPatients();
        List<Patient> GetActivePatients();
        List<Patient> GetDeactivatedPatients();

        void AddPatient(Patient patient);
        void UpdatePatient(Patient patient);

        void ActivatePatient(Patient patient);
        void DeactivatePatient(Patient patient);

        /// <summary>
        /// Both searches take a result limit and return a SearchResults object rather than a plain
        /// list; the simple form takes one query string, the advanced form an
        /// AdvancedSearchCriteria.
        /// </summary>
        SearchResults FindPatientsSimple(String query, int limit);
        SearchResults FindPatientsAdvanced(AdvancedSearchCriteria c, int limit);
    }
}
