/*
 * Declares a license source that reports licensee details, evaluation state and which test
 * features are enabled, plus a status query summarizing them as one of four LicensingStatus
 * values.
 */
namespace Taltavex.Audiometer.Infrastructure
{
    public interface ILicenseProvider
    {
        string Company { get; }

        /// <summary>
        /// The expiration date is exposed as a string, not a DateTime.
        /// </summary>
        string ExpirationDate { get; }

        string HardwareId { get; }

        bool IsValidLicenseAvailable { get; }

        bool IsEvaluationCopy { get; }

        bool IsNotRestricted { get; }

        int EvaluationDaysLeft { get; }

        bool EvaluationPeriodFinished { get; }

        bool HasScreening { get; }

        bool HasAutothreshold { get; }

        bool HasGap { get; }

        bool HasSpeech { get; }

        bool HasABLB { get; }

        bool HasSISI { get; }

        bool HasBekesy { get; }

        bool HasExtended { get; }

        string Dump { get; }

        /// <summary>
        /// Takes the license location as a string path.
        /// </summary>
        void LoadLicense(string path);

        LicensingStatus GetLicenseStatus();
    }

    public enum LicensingStatus
    {
        EvaluationInProgress,
        EvaluationTimeFinished,
        Licensed,
        LicenseInvalid
    }
}
