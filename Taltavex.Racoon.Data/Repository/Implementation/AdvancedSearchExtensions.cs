/*
 * Filters a sequence of patients by a case-insensitive prefix match on one text field per method,
 * so calls can be chained to narrow the same result across several fields. Each method returns the
 * input unchanged when the query is null, empty or whitespace. Otherwise it trims and lowercases
 * the query and drops patients whose field is null. The filtering is deferred through LINQ Where,
 * so nothing is evaluated until the result is enumerated.
 */
using Taltavex.Racoon.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Taltavex.Racoon.Data.Repository.Implementation
{
    public static class AdvancedSearchExtensions
    {   //Wyszukiwanie w zaawansowanym działa w ten sposób,
        //ze w textboxie wpisujemy poczatek
        //szukanego wyrazu i ta funckja go znajduje.
        //W przypadku not nullabe string - wyszukuje po wszystkim
        //W przypadku nullable string - wyszukuje tylko w przypadku nie nulla
        //bo jak nie mamy przypisanej wartosci to myk, wywalalo wyjatek
        public static IEnumerable<Patient> SearchByFirstName(this IEnumerable<Patient> set, String value)
        {
            // An empty filter means no constraint, so the same sequence object is returned rather
            // than a filtered one.
            if (String.IsNullOrWhiteSpace(value))
                return set;

            // For example, "  Smi " becomes "smi" and matches a first name "Smithson" but not
            // "Osmith", because only the start of the field is compared; both sides are lowercased
            // with the current culture.
            string query = value.Trim().ToLower();
            return set.Where(patient => patient.FirstName != null && patient.FirstName.ToLower().StartsWith(query));
        }

        public static IEnumerable<Patient> SearchBySecondName(this IEnumerable<Patient> set, String value)
        {
            if (String.IsNullOrWhiteSpace(value))
                return set;

            string query = value.Trim().ToLower();
            return set.Where(patient => patient.SecondName != null && patient.SecondName.ToLower().StartsWith(query));
        }

        public static IEnumerable<Patient> SearchByLastName(this IEnumerable<Patient> set, String value)
        {
            if (String.IsNullOrWhiteSpace(value))
                return set;

            string query = value.Trim().ToLower();
            return set.Where(patient => patient.LastName != null && patient.LastName.ToLower().StartsWith(query));
        }

        public static IEnumerable<Patient> SearchByIdentificationNumber(this IEnumerable<Patient> set, String value)
        {
            if (String.IsNullOrWhiteSpace(value))
                return set;

            string query = value.Trim().ToLower();
            return set.Where(patient => patient.IdentificationNumber != null && patient.IdentificationNumber.ToLower().StartsWith(query));
        }

        public static IEnumerable<Patient> SearchByEmail(this IEnumerable<Patient> set, String value)
        {
            if (String.IsNullOrWhiteSpace(value))
                return set;

            string query = value.Trim().ToLower();
            return set.Where(patient => patient.Email != null && patient.Email.ToLower().StartsWith(query));
        }

        public static IEnumerable<Patient> SearchByCompanyName(this IEnumerable<Patient> set, String value)
        {
            if (String.IsNullOrWhiteSpace(value))
                return set;

            string query = value.Trim().ToLower();
            return set.Where(patient => patient.CompanyName != null && patient.CompanyName.ToLower().StartsWith(query));
        }
    }
}
