/*
 * Holds licensing state as static fields behind get/set pairs and passes hashing, machine
 * registration and license application on to Licensing2.ActivationLicenseProvider. The static
 * constructor sets the starting values once. ResetState later puts most fields back to defaults,
 * but it leaves licenseKey and lastCheckTime as they are. LoadLicenseFile reads a file into memory
 * and sends the bytes through ApplyLicense to the provider. The four public events use delegate
 * types that carry a hardware ID and confirmation code, raw license bytes, or a code to check.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.IO;
using System.Security.Cryptography;
using System.Windows;

namespace App.Licensing
{
    /// <summary>
    /// The private constructor stops code outside the class from creating instances, so every field
    /// and member is shared process-wide through the static members.
    /// </summary>
    internal class LicenseManager2
    {
        private static bool isLicensed;
        private static bool isTrialExpired;
        private static bool isOffline;
        private static bool isRegistered;
        private static bool isDebugMode;
        private static bool isTampered;
        private static int trialDaysLeft;
        private static int retryCount;
        private static string licenseKey;
        private static string hardwareId;
        private static int majorVersion;
        private static int failureCount;
        private static int generation;
        private static LicenseDefinitions.LicenseEdition currentLicenseKind;
        private static DateTime lastCheckTime;
        /// <summary>
        /// A non-generic SortedList, so entries are stored as object and kept in key order;
        /// ResetState and the static constructor replace it with a new empty list rather than
        /// clearing it, so a reference taken earlier through GetLicenseCache keeps the old entries.
        /// </summary>
        private static System.Collections.SortedList licenseCache;
        /// <summary>
        /// Starts as an empty array rather than null, so GetLicenseData returns a usable array
        /// before any setter is called.
        /// </summary>
        private static byte[] licenseData;

        public delegate string LicenseExpiredHandler();

        public delegate bool ConfirmationRequestedHandler(string harwareID, string confirmationCode);

        public delegate void LicenseReceivedHandler(byte[] license);

        public delegate bool CodeValidatedHandler(string code);

        /// <summary>
        /// Puts the flags and counters back to their defaults, for example majorVersion and
        /// generation to 1 and the edition to Trial_Days. licenseKey and lastCheckTime are not
        /// assigned here, so they keep whatever the static constructor or a setter last stored.
        /// </summary>
        internal static void ResetState()
        {
            isLicensed = false;
            isTrialExpired = false;
            isOffline = false;
            isRegistered = false;
            isDebugMode = false;
            isTampered = false;
            trialDaysLeft = 0;
            retryCount = 0;
            hardwareId = "";
            majorVersion = 1;
            failureCount = 0;
            generation = 1;
            currentLicenseKind = LicenseDefinitions.LicenseEdition.Trial_Days;
            licenseCache = new System.Collections.SortedList();
            licenseData = new byte[] { };
        }

        public static event LicenseExpiredHandler Expired;

        /// <summary>
        /// The value comes from the provider's stored hash, not from the hardwareId field, so it
        /// can differ from what License_HardwareID returns.
        /// </summary>
        public static string GetHardwareId()
        {
            return Licensing2.ActivationLicenseProvider.ReadStoredHash();
        }

        public static event ConfirmationRequestedHandler ConfirmationRequested;

        /// <summary>
        /// Equality is decided entirely by the provider's VerifyHash, with the arguments passed in
        /// the order given.
        /// </summary>
        public static bool AreKeysEqual(string first, string second)
        {
            return Licensing2.ActivationLicenseProvider.VerifyHash(first, second);
        }

        public static event LicenseReceivedHandler LicenseReceived;

        public static void ApplyLicense(byte[] data)
        {
            // Each call creates a new provider instance, so nothing on a provider object carries
            // over from one call here to the next.
            new Licensing2.ActivationLicenseProvider().ApplyLicenseData(data);
        }

        public static event CodeValidatedHandler CodeValidated;

        public static bool IsValidCode(string code)
        {
            // The result comes straight from the provider's CheckAndRegisterMachine, and this
            // method adds no checks of its own.
            return Licensing2.ActivationLicenseProvider.CheckAndRegisterMachine(code);
        }

        public static void LoadLicenseFile(string path)
        {
            // The file is opened read-only and the buffer is sized from the stream length before
            // the bytes are passed to ApplyLicense; if the path does not exist, the FileStream
            // constructor throws before anything is applied.
            FileStream fileStream = new FileStream(path, System.IO.FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[fileStream.Length];
            fileStream.Read(buffer, 0, buffer.Length);
            fileStream.Close();
            LicenseManager2.ApplyLicense(buffer);
        }

        public static bool GetIsLicensed()
        {
			return isLicensed;
		}

		public static void SetIsLicensed(bool value)
		{
			isLicensed = value;
		}

		public static string GetLicenseKey()
		{
			return licenseKey;
		}

		public static void SetLicenseKey(string value)
		{
			licenseKey = value;
		}

		/// <summary>
		/// Reads and writes the hardwareId field directly, unlike GetHardwareId, which asks the
		/// provider.
		/// </summary>
		public static string License_HardwareID
		{
			get
			{
				return hardwareId;
			}
            set
            {
                hardwareId = value;
            }
		}

		public static bool GetIsTrialExpired()
		{
			return isTrialExpired;
		}

		public static void SetIsTrialExpired(bool value)
		{
			isTrialExpired = value;
		}

		public static bool GetIsOffline()
		{
			return isOffline;
		}

		public static void SetIsOffline(bool value)
		{
			isOffline = value;
		}

		public static bool GetIsRegistered()
		{
			return isRegistered;
		}

		public static void SetIsRegistered(bool value)
		{
			isRegistered = value;
		}

		public static bool GetIsDebugMode()
		{
			return isDebugMode;
		}

		public static void SetIsDebugMode(bool value)
		{
			isDebugMode = value;
		}

		public static bool GetIsTampered()
		{
			return isTampered;
		}

		public static void SetIsTampered(bool value)
		{
			isTampered = value;
		}

		public static int GetTrialDaysLeft()
		{
			return trialDaysLeft;
		}

		public static void SetTrialDaysLeft(int value)
		{
			trialDaysLeft = value;
		}

		public static int GetRetryCount()
		{
			return retryCount;
		}

		public static void SetRetryCount(int value)
		{
			retryCount = value;
		}

		public static int GetGeneration()
		{
			return generation;
		}

		public static void SetGeneration(int value)
		{
			generation = value;
		}

		public static int GetMajorVersion()
		{
			return majorVersion;
		}

		public static void SetMajorVersion(int value)
		{
			majorVersion = value;
		}

		public static int GetFailureCount()
		{
			return failureCount;
		}

		public static void SetFailureCount(int value)
		{
			failureCount = value;
		}

		public static LicenseDefinitions.LicenseEdition GetCurrentLicenseKind()
		{
			return currentLicenseKind;
		}

		public static void SetCurrentLicenseKind(LicenseDefinitions.LicenseEdition value)
		{
			currentLicenseKind = value;
		}

		public static byte[] GetLicenseData()
		{
			return licenseData;
		}

		public static void SetLicenseData(byte[] value)
		{
			licenseData = value;
		}

		public static DateTime GetLastCheckTime()
		{
			return lastCheckTime;
		}

		public static void SetLastCheckTime(DateTime value)
		{
			lastCheckTime = value;
		}

		public static System.Collections.SortedList GetLicenseCache()
		{
			return licenseCache;
		}

		public static void SetLicenseCache(System.Collections.SortedList value)
		{
			licenseCache = value;
		}

        public static string BuildActivationCode(bool first, bool second, bool third, bool fourth)
        {
			// The flags reach HashedFingerprintV2 in the order second, fourth, first, third, so
			// swapping the arguments at a call site changes the input to the hash.
			return Licensing.CryptoHelpers.HashedFingerprintV2( second, fourth, first, third);
        }

        private LicenseManager2()
        {
        }

        /// <summary>
        /// Runs once before the class is first used. It stores the string "False" in licenseKey and
        /// hardwareId, while ResetState later writes an empty hardwareId.
        /// </summary>
        static LicenseManager2()
        {
            isLicensed = false;
            isTrialExpired = false;
            isOffline = false;
            isRegistered = false;
            isDebugMode = false;
            isTampered = false;
            trialDaysLeft = 0;
            retryCount = 0;
            licenseKey = "False";
            hardwareId = "False";
            majorVersion = 1;
            failureCount = 0;
            generation = 1;
            currentLicenseKind = LicenseDefinitions.LicenseEdition.Trial_Days;
            // DateTime.Now gives local time, so comparisons against this value depend on the
            // machine clock and time zone.
            lastCheckTime = DateTime.Now;
            licenseCache = new System.Collections.SortedList();
            licenseData = new byte[] { };
        }
    }
}
