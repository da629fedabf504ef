/*
 * Contract for licence details and licence status, together with the four states a status can
 * take.
 */
using System;

namespace Taltavex.Racoon.Data.Services.Interfaces
{
    public enum LicensingStatus
    {
        EvaluationInProgress,
        EvaluationTimeFinished,
        Licensed,
        LicenseInvalid
    }

    public interface ILicenseProvider
    {
        String Company { get; }
        String ExpirationDate { get; }
        String HardwareId { get; }

        bool IsValidLicenseAvailable { get; }
        bool IsEvaluationCopy { get; }
        int EvaluationDaysLeft { get; }
        bool EvaluationPeriodFinished { get; }
        String Dump { get; }

        /// <summary>
        /// LoadLicense takes a path string, while GetLicenseStatus reports one of the
        /// LicensingStatus values.
        /// </summary>
        void LoadLicense(String path);
        LicensingStatus GetLicenseStatus();
    }
}
