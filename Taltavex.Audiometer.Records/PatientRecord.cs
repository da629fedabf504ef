using System;

namespace Taltavex.Audiometer.Records
{
    /// <summary>
    /// The patient the measurement belongs to, as the host hands it over.
    /// </summary>
    public class PatientRecord
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public string IdentificationNumber { get; set; }

        public DateTime DateOfBirth { get; set; }
    }
}
