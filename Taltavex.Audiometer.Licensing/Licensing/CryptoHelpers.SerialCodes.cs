/*
 * Reads hardware identifiers through WMI and turns dates, text and byte arrays into digit strings
 * or Base64 using the class's stream cipher methods. Three query methods each return the first
 * non-empty SerialNumber of one WMI class, and two static caches keep a first query's result for
 * later calls. CollectSystemInfo gathers processor, video controller and operating system
 * properties into a ConfigDocument. EncodeBytes and EncodeTextBytes write digit strings, which
 * DecodeDate and DecodeDigitsToText split into three-digit groups and pass to DecryptStream. The
 * nested ColorFormatter builds fixed-length grouped key text from fingerprint strings.
 */
using System;
using System.IO;
using System.Xml;
using System.Management;


namespace Licensing
{
    internal sealed partial class CryptoHelpers
    {
        /// <summary>
        /// Returns the SerialNumber of the first Win32_PhysicalMedia instance whose value is
        /// non-empty, or an empty string when no instance has one or the class cannot be
        /// enumerated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string QueryFirstWmiValueA()
        {
            string text;
            ManagementClass managementClass;
            try
            {
                // The empty string marks "not found yet"; the loop only overwrites it while it is
                // still empty.
                text = string.Empty;
                managementClass = new ManagementClass("Win32_PhysicalMedia");
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject managementObject in instances)
                {
                    // This inner catch covers a single instance, so a failure reading one device
                    // moves on to the next instead of ending the search.
                    try
                    {
                        // A present but null SerialNumber is skipped, and the loop keeps looking
                        // at later instances.
                        if (managementObject.Properties["SerialNumber"] != null && managementObject.Properties["SerialNumber"].Value != null && text == string.Empty)
                        {
                            text = managementObject.Properties["SerialNumber"].Value.ToString();
                            // An empty serial keeps the marker empty so later instances can still
                            // supply a value; the first non-empty serial ends the loop at once.
                            if (text.Length == 0)
                            {
                                text = string.Empty;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (text == string.Empty)
                {
                    text = "";
                }
                return text;
            }
            catch
            {
            }
            // Reached only when creating the ManagementClass or calling GetInstances throws, so a
            // machine without WMI access yields an empty serial rather than an exception.
            return "";
        }

        /// <summary>
        /// Fills the cache on the first call from the Win32_DiskDrive query and returns the stored
        /// value on every later call without querying WMI again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetCachedWmiValueA()
        {
            // The flag, not the cached string, decides whether a query runs. An empty result is
            // cached too, so a drive that gave no serial on the first call is never queried again.
            if (!CryptoHelpers.CachedWmiValueAInitialized)
            {
                CryptoHelpers.CachedWmiValueA = CryptoHelpers.QueryFirstWmiValueB();
                CryptoHelpers.CachedWmiValueAInitialized = true;
            }
            return CryptoHelpers.CachedWmiValueA;
        }

        /// <summary>
        /// Same search as QueryFirstWmiValueA, run against Win32_DiskDrive. It returns the first
        /// non-empty SerialNumber, or an empty string on failure or when no drive has one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string QueryFirstWmiValueB()
        {
            string text;
            ManagementClass managementClass;
            try
            {
                text = string.Empty;
                managementClass = new ManagementClass("Win32_DiskDrive");
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject managementObject in instances)
                {
                    try
                    {
                        // Here the empty-marker test comes first, so once a serial is found the
                        // property lookups are skipped. The break below ends the loop anyway.
                        if (text == string.Empty && managementObject.Properties["SerialNumber"] != null && managementObject.Properties["SerialNumber"].Value != null)
                        {
                            text = managementObject.Properties["SerialNumber"].Value.ToString();
                            if (text.Length == 0)
                            {
                                text = string.Empty;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (text == string.Empty)
                {
                    text = "";
                }
                return text;
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Caches the Win32_BaseBoard serial from QueryFirstWmiValueC on first use, with eakCHabj6T
        /// as the flag that records the query has run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetCachedWmiValueB()
        {
            if (!CryptoHelpers.eakCHabj6T)
            {
                // The result is stored before the flag is set, so the flag is only true once
                // CachedWmiValueB holds the query's return value.
                CryptoHelpers.CachedWmiValueB = CryptoHelpers.QueryFirstWmiValueC();
                CryptoHelpers.eakCHabj6T = true;
            }
            return CryptoHelpers.CachedWmiValueB;
        }

        /// <summary>
        /// Same search again over Win32_BaseBoard. It yields the first non-empty board
        /// SerialNumber, or an empty string when none is found or WMI fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string QueryFirstWmiValueC()
        {
            string text;
            ManagementClass managementClass;
            try
            {
                text = string.Empty;
                managementClass = new ManagementClass("Win32_BaseBoard");
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject managementObject in instances)
                {
                    try
                    {
                        if (text == string.Empty && managementObject.Properties["SerialNumber"] != null && managementObject.Properties["SerialNumber"].Value != null)
                        {
                            text = managementObject.Properties["SerialNumber"].Value.ToString();
                            if (text.Length == 0)
                            {
                                text = string.Empty;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (text == string.Empty)
                {
                    text = "";
                }
                return text;
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Builds a ConfigDocument holding up to three InfoEntry objects, for processor, video
        /// controller and operating system, in that order. Each comes from the first instance of
        /// its WMI class only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static CryptoHelpers.ConfigDocument CollectSystemInfo()
        {
            CryptoHelpers.ConfigDocument configDocument = new CryptoHelpers.ConfigDocument();
            // Each WMI class has its own try block, so a failure in one leaves the entries already
            // added and still lets the next class be read.
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_processor");
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject managementObject in instances)
                {
                    // A property whose value is null is still recorded, with an empty string, so a
                    // successful entry always carries every one of its property names.
                    CryptoHelpers.InfoEntry infoEntry = new CryptoHelpers.InfoEntry("SerialNumber");
                    // Indexing Properties with a name the class lacks throws. The outer catch then
                    // drops this whole entry, since it is added to the document only after all
                    // three properties are read.
                    if (managementObject.Properties["SerialNumber"].Value != null)
                    {
                        infoEntry.eFryj63Cj("SerialNumber", managementObject.Properties["SerialNumber"].Value.ToString(), "");
                    }
                    else
                    {
                        infoEntry.eFryj63Cj("SerialNumber", "", "");
                    }
                    if (managementObject.Properties["UniqueId"].Value != null)
                    {
                        infoEntry.eFryj63Cj("UniqueId", managementObject.Properties["UniqueId"].Value.ToString(), "");
                    }
                    else
                    {
                        infoEntry.eFryj63Cj("UniqueId", "", "");
                    }
                    if (managementObject.Properties["ProcessorId"].Value != null)
                    {
                        infoEntry.eFryj63Cj("ProcessorId", managementObject.Properties["ProcessorId"].Value.ToString(), "");
                    }
                    else
                    {
                        infoEntry.eFryj63Cj("ProcessorId", "", "");
                    }
                    // The entry is added only after all its properties are set; the break that
                    // follows keeps it to one entry even when there are several processors.
                    configDocument.ebkgDZaNn().e2VP0DYfL(infoEntry);
                    break;
                }
            }
            catch
            {
            }
            // With several video controllers, only the PNPDeviceId of the first one enumerated is
            // recorded.
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_videocontroller");
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject managementObject in instances)
                {
                    CryptoHelpers.InfoEntry infoEntry2 = new CryptoHelpers.InfoEntry("PNPDeviceId");
                    if (managementObject.Properties["PNPDeviceId"].Value != null)
                    {
                        infoEntry2.eFryj63Cj("PNPDeviceId", managementObject.Properties["PNPDeviceId"].Value.ToString(), "");
                    }
                    else
                    {
                        infoEntry2.eFryj63Cj("PNPDeviceId", "", "");
                    }
                    configDocument.ebkgDZaNn().e2VP0DYfL(infoEntry2);
                    break;
                }
            }
            catch
            {
            }
            // Operating system values go into a single entry named InstallDate that also carries
            // Organization and RegisteredUser.
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection instances = managementClass.GetInstances();
                foreach (ManagementObject managementObject in instances)
                {
                    CryptoHelpers.InfoEntry infoEntry3 = new CryptoHelpers.InfoEntry("InstallDate");
                    if (managementObject.Properties["InstallDate"].Value != null)
                    {
                        infoEntry3.eFryj63Cj("InstallDate", managementObject.Properties["InstallDate"].Value.ToString(), "");
                    }
                    else
                    {
                        infoEntry3.eFryj63Cj("InstallDate", "", "");
                    }
                    if (managementObject.Properties["Organization"].Value != null)
                    {
                        infoEntry3.eFryj63Cj("Organization", managementObject.Properties["Organization"].Value.ToString(), "");
                    }
                    else
                    {
                        infoEntry3.eFryj63Cj("Organization", "", "");
                    }
                    if (managementObject.Properties["RegisteredUser"].Value != null)
                    {
                        infoEntry3.eFryj63Cj("RegisteredUser", managementObject.Properties["RegisteredUser"].Value.ToString(), "");
                    }
                    else
                    {
                        infoEntry3.eFryj63Cj("RegisteredUser", "", "");
                    }
                    configDocument.ebkgDZaNn().e2VP0DYfL(infoEntry3);
                    break;
                }
            }
            catch
            {
            }
            // Never null: if every query fails, the caller receives an empty ConfigDocument rather
            // than an exception.
            return configDocument;
        }

        /// <summary>
        /// Formats each byte from CollectHardwareInfo with the format string shown and joins the
        /// pieces in array order, with no separator between bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToDigitString()
        {
            byte[] array = CollectHardwareInfo();
            string text = "";
            for (int i = 0; i < array.Length; i++)
            {
                text += array[i].ToString("sOVP");
            }
            return text;
        }

        /// <summary>
        /// Packs the date into four bytes: two parsed from substrings of the formatted year, then
        /// the month and the day, which always fit in a byte (1–12 and 1–31). It then encrypts them
        /// through EncodeBytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncodeDate(DateTime date)
        {
            // Convert.ToByte on each year substring throws FormatException or OverflowException
            // unless the text parses to a value from 0 to 255.
            byte[] array = new byte[]
            {
				System.Convert.ToByte(date.Year.ToString("sOVP").Substring(0, 2)), 
				System.Convert.ToByte(date.Year.ToString("sOVP").Substring(2, 2)),
				System.Convert.ToByte(date.Month),
				System.Convert.ToByte(date.Day)
            };
            return EncodeBytes(array);
        }

        /// <summary>
        /// Reverses EncodeDate's layout: bytes 0 and 1 form the year, byte 2 the month and byte 3
        /// the day of the decrypted output.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DateTime DecodeDate(string digits)
        {
            // The input is read in fixed three-character groups, so a 12-character string gives 4
            // bytes, and 13 or 14 characters also give 4, with the leftover characters ignored.
            byte[] array = new byte[digits.Length / 3];
            for (int i = 0; i < digits.Length / 3; i++)
            {
                // Each group must parse to 0–255; a group such as 300 makes Convert.ToByte throw
                // OverflowException.
                array[i] = System.Convert.ToByte(digits.Substring(i * 3, 3));
            }
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(array, 0, array.Length);
            // Write leaves the stream at its end, so it is rewound or DecryptStream would read
            // nothing.
            memoryStream.Position = 0L;
            byte[] array2 = new CryptoHelpers().DecryptStream(memoryStream, true);
            // Needs at least four decrypted bytes. Fewer throw IndexOutOfRangeException, and a
            // month outside 1–12 or an invalid day makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            DateTime result = new DateTime(System.Convert.ToInt32(array2[0].ToString("sOVP") + array2[1].ToString("sOVP")), array2[2], array2[3]);
            return result;
        }

        /// <summary>
        /// Same formatting loop as ToDigitString, applied to a caller's array; an empty array gives
        /// an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BytesToDigitString(byte[] rawSerial)
        {
            string text = "";
            for (int i = 0; i < rawSerial.Length; i++)
            {
                text += rawSerial[i].ToString("sOVP");
            }
            return text;
        }

        /// <summary>
        /// Copies the bytes into a stream, encrypts them through EncryptStream and renders the
        /// result as a digit string with BytesToDigitString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncodeBytes(byte[] rawSerial)
        {
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(rawSerial, 0, rawSerial.Length);
            // Rewinding after the write is needed for EncryptStream to read the bytes just
            // written.
            memoryStream.Position = 0L;
            return CryptoHelpers.BytesToDigitString(new CryptoHelpers().EncryptStream(memoryStream, true));
        }

        /// <summary>
        /// Encrypts the text with the caller's key through EncryptStreamWithKey, then passes the
        /// Base64 form of the ciphertext through HashStringToBase64. The result therefore differs
        /// from EncryptToBase64 on the same input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncryptText(string serialAsText, byte[] key)
        {
            byte[] array = new byte[serialAsText.Length];
            for (int i = 0; i < serialAsText.Length; i++)
            {
                // Each character becomes one byte. A character above code 255 makes Convert.ToByte
                // throw OverflowException, so only single-byte characters can be passed in.
                array[i] = System.Convert.ToByte(serialAsText[i]);
            }
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(array, 0, array.Length);
            memoryStream.Position = 0L;
            byte[] array2 = new CryptoHelpers().EncryptStreamWithKey(memoryStream, key, true);
            return HashStringToBase64(System.Convert.ToBase64String(array2));
        }

        /// <summary>
        /// Encrypts one byte per character with the given key and returns plain Base64 of the
        /// ciphertext, the form DecryptFromBase64 accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncryptToBase64(string serialAsText, byte[] key)
        {
            byte[] array = new byte[serialAsText.Length];
            for (int i = 0; i < serialAsText.Length; i++)
            {
                array[i] = System.Convert.ToByte(serialAsText[i]);
            }
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(array, 0, array.Length);
            memoryStream.Position = 0L;
            byte[] array2 = new CryptoHelpers().EncryptStreamWithKey(memoryStream, key, true);
            return System.Convert.ToBase64String(array2);
        }

        /// <summary>
        /// Decodes Base64, decrypts with DecryptStreamWithKeySet under the caller's key, and maps
        /// each output byte back to one character.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DecryptFromBase64(string serialAsText, byte[] key)
        {
            // Malformed Base64 makes FromBase64String throw FormatException before any decryption
            // happens.
            byte[] array = System.Convert.FromBase64String(serialAsText);
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(array, 0, array.Length);
            memoryStream.Position = 0L;
            byte[] array2 = new CryptoHelpers().DecryptStreamWithKeySet(memoryStream, key, true);
            string text = "";
            for (int i = 0; i < array2.Length; i++)
            {
                // Convert.ToChar on a byte gives the character with that code (0–255), mirroring
                // the one-byte-per-character encoding used when encrypting.
                text += System.Convert.ToChar(array2[i]).ToString();
            }
            return text;
        }

        /// <summary>
        /// Turns each character into one byte, throwing for codes above 255, and hands the array to
        /// EncodeBytes to get a digit string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncodeTextBytes(string serialAsText)
        {
            byte[] array = new byte[serialAsText.Length];
            for (int i = 0; i < serialAsText.Length; i++)
            {
                array[i] = System.Convert.ToByte(serialAsText[i]);
            }
            return EncodeBytes(array);
        }

        /// <summary>
        /// Inverse path of EncodeTextBytes: splits the digits into three-character byte groups,
        /// decrypts them with DecryptStream and rebuilds one character per byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DecodeDigitsToText(string digits)
        {
            byte[] array = new byte[digits.Length / 3];
            for (int i = 0; i < digits.Length / 3; i++)
            {
                // As in DecodeDate, trailing characters beyond a multiple of three are dropped,
                // and a group above 255 throws OverflowException.
                array[i] = System.Convert.ToByte(digits.Substring(i * 3, 3));
            }
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(array, 0, array.Length);
            memoryStream.Position = 0L;
            byte[] array2 = new CryptoHelpers().DecryptStream(memoryStream, true);
            string text = "";
            for (int j = 0; j < array2.Length; j++)
            {
                text += System.Convert.ToChar(array2[j]).ToString();
            }
            return text;
        }

        internal partial class ColorFormatter
        {
            /// <summary>
            /// Builds a key from the BuildSystemInfoSummary text. It formats the CipherProvider
            /// bytes, then the HashString bytes, keeps the first 20 characters and inserts the
            /// separator shown between five groups of four.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string DeriveKeyPrimary(bool autorDecommented, bool authorDCompoundMF, bool codeTooCheckThis, bool andCodeToCheckThisCompoundedMSG)
            {
                string text;
                text = CryptoHelpers.BuildSystemInfoSummary(autorDecommented, authorDCompoundMF, codeTooCheckThis, andCodeToCheckThisCompoundedMSG);
                // The hash bytes are taken from the summary text before the variable is reused to
                // build the output.
                byte[] array = CryptoHelpers.HashString(text);
                // CipherProvider.ety3dOj1Z is called just before ew6xJwxIQ, the same order every
                // derive method in this class follows.
                CryptoHelpers.CipherProvider.ety3dOj1Z();
                byte[] array2 = CryptoHelpers.CipherProvider.ew6xJwxIQ(text);
                text = "";
                // The CipherProvider bytes come first in the concatenation, so they fill the start
                // of the 20 characters kept; the hash bytes only matter when those bytes run
                // short.
                for (int i = 0; i < array2.Length; i++)
                {
                    text += array2[i].ToString("sOVP");
                }
                for (int j = 0; j < array.Length; j++)
                {
                    text += array[j].ToString("sOVP");
                }
                // Substring(0, 20) throws ArgumentOutOfRangeException if both byte arrays together
                // format to fewer than 20 characters.
                text = text.Substring(0, 20);
                // The 20 characters are cut at offsets 0, 4, 8, 12 and 16 with the four-character
                // literal between them, so the result is always 20 + 4 × 4 = 36 characters long.
                text = text.Substring(0, 4) + "sOVP" + text.Substring(4, 4) + "sOVP" + text.Substring(8, 4) + "sOVP" + text.Substring(12, 4) + "sOVP" + text.Substring(16, 4);
                return text;
            }

            /// <summary>
            /// Same construction as DeriveKeyPrimary, but the source text comes from
            /// ComposeFingerprintV1.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string DeriveKeySecondary(bool autorDecommented, bool authorDCompoundMF, bool codeTooCheckThis, bool andCodeToCheckThisCompoundedMSG)
            {
                string text;
                text = CryptoHelpers.ComposeFingerprintV1(autorDecommented, authorDCompoundMF, codeTooCheckThis, andCodeToCheckThisCompoundedMSG);
                byte[] array = CryptoHelpers.HashString(text);
                CryptoHelpers.CipherProvider.ety3dOj1Z();
                byte[] array2 = CryptoHelpers.CipherProvider.ew6xJwxIQ(text);
                text = "";
                for (int i = 0; i < array2.Length; i++)
                {
                    text += array2[i].ToString("sOVP");
                }
                for (int j = 0; j < array.Length; j++)
                {
                    text += array[j].ToString("sOVP");
                }
                text = text.Substring(0, 20);
                text = text.Substring(0, 4) + "sOVP" + text.Substring(4, 4) + "sOVP" + text.Substring(8, 4) + "sOVP" + text.Substring(12, 4) + "sOVP" + text.Substring(16, 4);
                return text;
            }

            /// <summary>
            /// Same construction again, with ComposeFingerprintV2 as the source text.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string DeriveKeyTertiary(bool autorDecommented, bool authorDCompoundMF, bool codeTooCheckThis, bool andCodeToCheckThisCompoundedMSG)
            {
                string text;
                text = CryptoHelpers.ComposeFingerprintV2(autorDecommented, authorDCompoundMF, codeTooCheckThis, andCodeToCheckThisCompoundedMSG);
                byte[] array = CryptoHelpers.HashString(text);
                CryptoHelpers.CipherProvider.ety3dOj1Z();
                byte[] array2 = CryptoHelpers.CipherProvider.ew6xJwxIQ(text);
                text = "";
                for (int i = 0; i < array2.Length; i++)
                {
                    text += array2[i].ToString("sOVP");
                }
                for (int j = 0; j < array.Length; j++)
                {
                    text += array[j].ToString("sOVP");
                }
                text = text.Substring(0, 20);
                text = text.Substring(0, 4) + "sOVP" + text.Substring(4, 4) + "sOVP" + text.Substring(8, 4) + "sOVP" + text.Substring(12, 4) + "sOVP" + text.Substring(16, 4);
                return text;
            }

            /// <summary>
            /// Passes the four flags straight through to HashedFingerprintV1 and returns its string
            /// unchanged.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string HashKeyPrimary(bool autorDecommented, bool authorDCompoundMF, bool codeTooCheckThis, bool andCodeToCheckThisCompoundedMSG)
            {
                return CryptoHelpers.HashedFingerprintV1(autorDecommented, authorDCompoundMF, codeTooCheckThis, andCodeToCheckThisCompoundedMSG);
            }

            /// <summary>
            /// Passes the four flags straight through to HashedFingerprintV2 and returns its string
            /// unchanged.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string HashKeyAlternate(bool autorDecommented, bool authorDCompoundMF, bool codeTooCheckThis, bool andCodeToCheckThisCompoundedMSG)
            {
                return CryptoHelpers.HashedFingerprintV2(autorDecommented, authorDCompoundMF, codeTooCheckThis, andCodeToCheckThisCompoundedMSG);
            }

            /// <summary>
            /// Differs from DeriveKeyPrimary only in taking the hash bytes from HashReversedString.
            /// The CipherProvider bytes, which lead the output, still come from the unreversed
            /// summary.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string DeriveKeyAlternate(bool autorDecommented, bool authorDCompoundMF, bool codeTooCheckThis, bool andCodeToCheckThisCompoundedMSG)
            {
                string text;
                text = CryptoHelpers.BuildSystemInfoSummary(autorDecommented, authorDCompoundMF, codeTooCheckThis, andCodeToCheckThisCompoundedMSG);
                // HashReversedString replaces HashString here, so only the hash part that follows
                // the CipherProvider bytes changes.
                byte[] array = CryptoHelpers.HashReversedString(text);
                CryptoHelpers.CipherProvider.ety3dOj1Z();
                byte[] array2 = CryptoHelpers.CipherProvider.ew6xJwxIQ(text);
                text = "";
                for (int i = 0; i < array2.Length; i++)
                {
                    text += array2[i].ToString("sOVP");
                }
                for (int j = 0; j < array.Length; j++)
                {
                    text += array[j].ToString("sOVP");
                }
                text = text.Substring(0, 20);
                text = text.Substring(0, 4) + "sOVP" + text.Substring(4, 4) + "sOVP" + text.Substring(8, 4) + "sOVP" + text.Substring(12, 4) + "sOVP" + text.Substring(16, 4);
                return text;
            }

            /// <summary>
            /// Pairs the ComposeFingerprintV1 text with HashReversedString, otherwise following the
            /// same cut to 20 characters and grouping into 36.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static string DeriveKeyQuaternary(bool autorDecommented, bool authorDCompoundMF, bool codeTooCheckThis, bool andCodeToCheckThisCompoundedMSG)
            {
                string text;
                text = CryptoHelpers.ComposeFingerprintV1(autorDecommented, authorDCompoundMF, codeTooCheckThis, andCodeToCheckThisCompoundedMSG);
                byte[] array = CryptoHelpers.HashReversedString(text);
                CryptoHelpers.CipherProvider.ety3dOj1Z();
                byte[] array2 = CryptoHelpers.CipherProvider.ew6xJwxIQ(text);
                text = "";
                for (int i = 0; i < array2.Length; i++)
                {
                    text += array2[i].ToString("sOVP");
                }
                for (int j = 0; j < array.Length; j++)
                {
                    text += array[j].ToString("sOVP");
                }
                text = text.Substring(0, 20);
                text = text.Substring(0, 4) + "sOVP" + text.Substring(4, 4) + "sOVP" + text.Substring(8, 4) + "sOVP" + text.Substring(12, 4) + "sOVP" + text.Substring(16, 4);
                return text;
            }

            internal static string DerivedKeyText;

            internal static bool KeyInitialized;

            internal static bool HashInitialized;

            internal static bool CipherInitialized;

            internal static bool ProbeInitialized;
        }
    }
}
