/*
 * Loads a license through License.Status, fetches a new one over HTTP when the loaded one does not
 * pass the check, and reports licensing state read from License.Status. The constructor loads from
 * PathProvider.RacoonLicensePath. If IsValidLicenseAvailable is then false, it downloads a file
 * for this machine's hardware id to that same path and loads it again. Every property and
 * GetLicenseStatus queries License.Status at call time, so their results follow the most recent
 * LoadLicense call. Download and load errors are caught and ignored, so neither step throws out of
 * the constructor.
 */
using System;
using System.IO;
using System.Net;
using Microsoft.Practices.Unity;


using Taltavex.Racoon.Data.Helpers;
using Taltavex.Racoon.Data.Services.Interfaces;

using Taltavex.Racoon.Data.Settings.Interfaces;

namespace Taltavex.Racoon.Data.Services.Implementation
{
    public class LicenseProvider : ILicenseProvider
    {
        #region Public Properties

        /// <summary>
        /// Filled by Unity property injection, which happens after the constructor has run, so the
        /// license loading in the constructor cannot use it.
        /// </summary>
        [Dependency]
        public IRacoonLocalSettingsManager LocalSettings { get; set; }


        #endregion Public Properties

        #region Public Constructors

        public LicenseProvider()
        {
            LoadLicense(PathProvider.RacoonLicensePath);
            // A network request is made only when the first load does not give a valid license for
            // this machine. The second load is what makes a downloaded file take effect.
            if (!IsValidLicenseAvailable)
            {
                DownloadLicense(HardwareId);
                LoadLicense(PathProvider.RacoonLicensePath);
            }
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Requests the file named by hardwareId and copies the response body into the license
        /// path. GetResponse throws a WebException for error statuses such as 404, which the catch
        /// swallows. In that case, as with any other non-OK status, nothing is written and the
        /// existing file stays.
        /// </summary>
        private void DownloadLicense(string hardwareId)
        {
            try
            {
                var sourceAddress = @"http://updates.example/racoon_license/"
                                    + hardwareId + @"/racoon.lic";
                var request = WebRequest.Create(sourceAddress);
                var response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode != HttpStatusCode.OK)
                    return;
                var stream = response.GetResponseStream();

                // File.Create truncates an existing license file, so the old file is replaced as
                // soon as the copy starts.
                var fileStream = File.Create(PathProvider.RacoonLicensePath);
                while (true)
                {
                    int value = stream.ReadByte();
                    if (value < 0)
                        break;
                    fileStream.WriteByte((byte)value);
                }
                fileStream.Close();
            }
            catch (Exception)
            {
                // doesnt' matter
            }
        }

        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// Builds diagnostic text: a leading newline, raw License.Status fields as "Name: value"
        /// lines, a blank line, then the values this class derives from them.
        /// </summary>
        public string Dump
        {
            get
            {
                string output = "";
                output += Environment.NewLine;
                output += @"Evaluation_Lock_Enabled: ";
                output += License.Status.Evaluation_Lock_Enabled;
                output += Environment.NewLine;
                output += @"Evaluation_Time: ";
                output += License.Status.Evaluation_Time;
                output += Environment.NewLine;
                output += @"Evaluation_Time_Current: ";
                output += License.Status.Evaluation_Time_Current;
                output += Environment.NewLine;
                output += @"Expiration_Date_Lock_Enable: ";
                output += License.Status.Expiration_Date_Lock_Enable;
                output += Environment.NewLine;
                output += @"Expiration_Date: ";
                output += License.Status.Expiration_Date;
                output += Environment.NewLine;
                output += @"Number_Of_Uses_Lock_Enable: ";
                output += License.Status.Number_Of_Uses_Lock_Enable;
                output += Environment.NewLine;
                output += @"Number_Of_Uses: ";
                output += License.Status.Number_Of_Uses;
                output += Environment.NewLine;
                output += @"GetHardwareID: ";
                output += License.Status.GetHardwareID(true, true, true, false);
                output += Environment.NewLine;
                output += @"KeyValueList: ";
                output += License.Status.KeyValueList;
                output += Environment.NewLine;
                output += @"Hardware_Lock_Enabled: ";
                output += License.Status.Hardware_Lock_Enabled;
                output += Environment.NewLine;
                output += @"License_HardwareID: ";
                output += License.Status.License_HardwareID;
                output += Environment.NewLine;
                output += @"Licensed: ";
                output += License.Status.Licensed;
                output += Environment.NewLine;
                output += @"Number_Of_Uses_Current: ";
                output += License.Status.Number_Of_Uses_Current;
                output += Environment.NewLine;
                output += @"Number_Of_Instances_Lock_Enable: ";
                output += License.Status.Number_Of_Instances_Lock_Enable;
                output += Environment.NewLine;
                output += @"Number_Of_Instances: ";
                output += License.Status.Number_Of_Instances;
                output += Environment.NewLine;
                output += @"Run_Time_Lock_Enable: ";
                output += License.Status.Run_Time_Lock_Enable;
                output += Environment.NewLine;
                output += @"Run_Time: ";
                output += License.Status.Run_Time;
                output += Environment.NewLine;
                output = output ?? "";
                output += Environment.NewLine;
                output += @"Company: ";
                output += Company;
                output += Environment.NewLine;
                output += @"HardwareId: ";
                output += HardwareId;
                output += Environment.NewLine;
                output += @"IsValidLicenseAvailable: ";
                output += IsValidLicenseAvailable;
                output += Environment.NewLine;
                output += @"UserName: ";
                output += UserName;
                output += Environment.NewLine;
                output += @"EvaluationPeriodFinished: ";
                output += EvaluationPeriodFinished;
                return output;
            }
        }

        // true if license file is available and is valid
        public bool IsValidLicenseAvailable
        {
            // Licensed alone is not enough: the license's hardware id must equal the one computed
            // for this machine, so a file carried over from another machine fails.
            get { return License.Status.Licensed && License.Status.License_HardwareID == HardwareId; }
        }

        public string ExpirationDate
        {
            get
            {
                // Licenses without the evaluation lock report a fixed text, while evaluation
                // copies show the expiration date in the current culture's short date format.
                if (!IsEvaluationCopy)
                    return @"No Expiration";
                
                return License.Status.Expiration_Date.ToShortDateString();
            }
        }

        public string HardwareId
        {
            // Uses the same arguments as Dump, so the id shown there is the one compared in
            // IsValidLicenseAvailable and sent by the constructor's download.
            get { return License.Status.GetHardwareID(true, true, true, false); }
        }

        public string Company
        {
            // The as cast yields null when the stored value is not a string.
            get { return License.Status.KeyValueList["Company"] as string; }
        }

        public string UserName
        {
            get { return License.Status.KeyValueList["UserName"] as string; }
        }

        public bool EvaluationPeriodFinished
        {
            // The comparison is strict, so the day on which the current count equals the total
            // still counts as inside the period.
            get { return IsEvaluationCopy && License.Status.Evaluation_Time_Current > License.Status.Evaluation_Time; }
        }

        public int EvaluationDaysLeft
        {
            get
            {
                var current = License.Status.Evaluation_Time_Current;
                var total = License.Status.Evaluation_Time;
                // The +1 counts the current day: with a total of 30, current 10 gives 21, current
                // 30 gives 1, and current 35 gives -4, which is clamped to 0. This value is not
                // gated by IsEvaluationCopy.
                return Math.Max(0, total - current + 1);
            }
        }

        public bool IsEvaluationCopy
        {
            get { return License.Status.Evaluation_Lock_Enabled; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Checks run in priority order: a valid license for this machine wins over any evaluation
        /// state, then an expired evaluation, then a license bound to another machine, then a
        /// running evaluation. Anything else is LicenseInvalid.
        /// </summary>
        public LicensingStatus GetLicenseStatus()
        {
            if (IsValidLicenseAvailable)
                return LicensingStatus.Licensed;
            if (IsEvaluationCopy)
            {
                if (EvaluationPeriodFinished)
                    return LicensingStatus.EvaluationTimeFinished;
            }

            // Reaching here with Licensed true means the hardware id differed, since the first
            // check failed. For example, an evaluation copy still in its period that holds such a
            // license gets LicenseInvalid, not EvaluationInProgress.
            if (License.Status.Licensed)
            {
                if (License.Status.License_HardwareID != HardwareId)
                    return LicensingStatus.LicenseInvalid;
            }
            if (IsEvaluationCopy)
                return LicensingStatus.EvaluationInProgress;

            return LicensingStatus.LicenseInvalid;
        }

        /// <summary>
        /// Public so callers can reload from a path of their choice. A missing file or any other
        /// error is swallowed, and the properties then report whatever License.Status holds.
        /// </summary>
        public void LoadLicense(string path)
        {
            try
            {
                License.Status.LoadLicense(path);
            }
            catch (FileNotFoundException)
            {
                // that's ok
            }
            catch (Exception)
            {
                // whatever happened in the license unit shouldn't crash the application
            }
        }

        #endregion Public Methods
    }
}
