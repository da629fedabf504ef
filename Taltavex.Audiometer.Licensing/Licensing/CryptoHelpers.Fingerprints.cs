/*
 * Builds machine-identification strings from hardware and operating-system identifiers, which it
 * reads through WMI (System.Management) and through reader helpers elsewhere in the partial class.
 * The three Compose methods join the raw identifiers picked by their four flags, putting
 * table-decoded separators between them. The two Hashed methods MD5-hash each picked identifier
 * and keep two formatted digest bytes per slot; when a flag is off, they hash the text built so
 * far instead. Each private reader caches its result in a static field of the class and sets a
 * matching Initialized flag, so later calls skip the query. The two composite readers share the
 * ReadOsSerial cache.
 */
namespace Licensing
{
    using System;
    using System.Management;
    using System.Security.Cryptography;
    using System.Text;
    internal sealed partial class CryptoHelpers
    {
        /// <summary>
        /// Joins up to four identifiers in a fixed order: machine GUID, MAC address, composite A,
        /// then hardware id B. A separator goes in only when str already holds text, so with
        /// a=false and b=true the result starts directly with the MAC value. If all flags are
        /// false, the result is "". An identifier that reads as "" still triggers the separator
        /// before the next slot if earlier text exists.
        /// </summary>
        internal static string ComposeFingerprintV1(bool a, bool b, bool e, bool m)
        {
            // Starting from "" lets the Length checks below decide whether a separator is needed.
            string str = "";
            if (a)
            {
                str = ReadMachineGuid();
            }
            if (b)
            {
                if (str.Length > 0)
                {
                    // Each join position decodes its own table entry, so the separators are fixed
                    // per position and method.
                    str = str + StringTable.StringDecoder.Decode(4326);
                }
                str = str + ReadMacAddress();
            }
            if (e)
            {
                if (str.Length > 0)
                {
                    str = str + StringTable.StringDecoder.Decode(4332);
                }
                str = str + ReadCompositeIdA();
            }
            if (m)
            {
                if (str.Length > 0)
                {
                    str = str + StringTable.StringDecoder.Decode(4338);
                }
                str = str + ReadHardwareIdB();
            }
            return str;
        }

        /// <summary>
        /// Same joining scheme as ComposeFingerprintV1, but the order is hardware id A, processor
        /// id, composite B, then machine GUID.
        /// </summary>
        internal static string ComposeFingerprintV2(bool a, bool b, bool e, bool m)
        {
            string str = "";
            if (a)
            {
                str = ReadHardwareIdA();
            }
            if (b)
            {
                if (str.Length > 0)
                {
                    str = str + StringTable.StringDecoder.Decode(4344);
                }
                str = str + ReadProcessorId();
            }
            if (e)
            {
                if (str.Length > 0)
                {
                    str = str + StringTable.StringDecoder.Decode(4350);
                }
                str = str + ReadCompositeIdB();
            }
            if (m)
            {
                if (str.Length > 0)
                {
                    str = str + StringTable.StringDecoder.Decode(4356);
                }
                str = str + ReadMachineGuid();
            }
            return str;
        }

        /// <summary>
        /// Identical to ComposeFingerprintV2 except that the fourth slot is the disk model instead
        /// of the machine GUID.
        /// </summary>
        internal static string ComposeFingerprintV3(bool a, bool b, bool e, bool m)
        {
            string str = "";
            if (a)
            {
                str = ReadHardwareIdA();
            }
            if (b)
            {
                if (str.Length > 0)
                {
                    str = str + StringTable.StringDecoder.Decode(4362);
                }
                str = str + ReadProcessorId();
            }
            if (e)
            {
                if (str.Length > 0)
                {
                    str = str + StringTable.StringDecoder.Decode(4368);
                }
                str = str + ReadCompositeIdB();
            }
            if (m)
            {
                if (str.Length > 0)
                {
                    str = str + StringTable.StringDecoder.Decode(4374);
                }
                str = str + ReadDiskModel();
            }
            return str;
        }

        /// <summary>
        /// Builds the text slot by slot. A set flag hashes that slot's identifier and appends
        /// digest bytes 3 and 11, each formatted with a decoded format string, then a decoded
        /// suffix. A cleared flag uses a fixed decoded string in slot one and, in later slots, a
        /// hash of the text accumulated so far with other byte positions. A last hash over the
        /// whole text appends bytes 1 and 9, so every earlier character affects the tail.
        /// </summary>
        internal static string HashedFingerprintV1(bool a, bool b, bool e, bool m)
        {
            string str = "";
            // This static setting has no effect on the MD5 work here. It makes
            // RSACryptoServiceProvider instances created later anywhere in the process use the
            // machine key store instead of the user store.
            RSACryptoServiceProvider.UseMachineKeyStore = true;
            // One MD5 instance serves every hash in this method; each ComputeHash call returns an
            // independent 16-byte digest, so indices 0 to 15 are valid.
            MD5 md5 = new MD5CryptoServiceProvider();
            if (a)
            {
                // Encoding.Unicode is UTF-16 little-endian, so each character contributes two
                // bytes to the hash input. Changing the encoding would change every fingerprint
                // already issued.
                byte[] buffer3 = md5.ComputeHash(Encoding.Unicode.GetBytes(ReadHardwareIdA()));
                str = str + buffer3[3].ToString(StringTable.StringDecoder.Decode(4380));
                str = (str + buffer3[11].ToString(StringTable.StringDecoder.Decode(4388))) + StringTable.StringDecoder.Decode(4396);
            }
            else
            {
                // With a cleared, str gets a fixed decoded text rather than "", so the fallback
                // hashes in later slots always have input to work on.
                str = StringTable.StringDecoder.Decode(4402);
            }
            if (b)
            {
                byte[] buffer4 = md5.ComputeHash(Encoding.Unicode.GetBytes(ReadProcessorId()));
                str = str + buffer4[3].ToString(StringTable.StringDecoder.Decode(4416));
                str = (str + buffer4[11].ToString(StringTable.StringDecoder.Decode(4424))) + StringTable.StringDecoder.Decode(4432);
            }
            else
            {
                // Fallback for a cleared b. It hashes the text so far and takes bytes 15 and 7,
                // not 3 and 11. For example, with a=false and b=false, this digests the fixed text
                // from the else branch above.
                byte[] buffer5 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
                str = str + buffer5[15].ToString(StringTable.StringDecoder.Decode(4438));
                str = (str + buffer5[7].ToString(StringTable.StringDecoder.Decode(4446))) + StringTable.StringDecoder.Decode(4454);
            }
            if (e)
            {
                byte[] buffer6 = md5.ComputeHash(Encoding.Unicode.GetBytes(ReadCompositeIdB()));
                str = str + buffer6[3].ToString(StringTable.StringDecoder.Decode(4460));
                str = (str + buffer6[11].ToString(StringTable.StringDecoder.Decode(4468))) + StringTable.StringDecoder.Decode(4476);
            }
            else
            {
                // Fallback for a cleared e. It takes bytes 2 and 14 of a hash over everything
                // appended so far, including slot two.
                byte[] buffer7 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
                str = str + buffer7[2].ToString(StringTable.StringDecoder.Decode(4482));
                str = (str + buffer7[14].ToString(StringTable.StringDecoder.Decode(4490))) + StringTable.StringDecoder.Decode(4498);
            }
            if (m)
            {
                // Slot four of this variant uses ReadDiskSerial; HashedFingerprintV2 uses
                // ReadStorageSerial here instead.
                byte[] buffer8 = md5.ComputeHash(Encoding.Unicode.GetBytes(ReadDiskSerial()));
                str = str + buffer8[3].ToString(StringTable.StringDecoder.Decode(4504));
                str = (str + buffer8[11].ToString(StringTable.StringDecoder.Decode(4512))) + StringTable.StringDecoder.Decode(4520);
            }
            else
            {
                // Fallback for a cleared m. It takes bytes 1 and 9 of a hash over the three
                // earlier slots.
                byte[] buffer9 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
                str = str + buffer9[1].ToString(StringTable.StringDecoder.Decode(4526));
                str = (str + buffer9[9].ToString(StringTable.StringDecoder.Decode(4534))) + StringTable.StringDecoder.Decode(4542);
            }
            // The closing pair comes from a hash of the full text. Altering any format string or
            // suffix above therefore also changes these last two values.
            byte[] buffer10 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
            str = str + buffer10[1].ToString(StringTable.StringDecoder.Decode(4548));
            str = str + buffer10[9].ToString(StringTable.StringDecoder.Decode(4556));
            return str;
        }

        /// <summary>
        /// Same slot scheme, byte positions and final check pair as HashedFingerprintV1. Only the
        /// fourth identifier source and the table entries used for formats and suffixes differ, so
        /// the two variants give different strings on the same machine.
        /// </summary>
        internal static string HashedFingerprintV2(bool a, bool b, bool e, bool m)
        {
            string str = "";
            RSACryptoServiceProvider.UseMachineKeyStore = true;
            MD5 md5 = new MD5CryptoServiceProvider();
            if (a)
            {
                byte[] buffer3 = md5.ComputeHash(Encoding.Unicode.GetBytes(ReadHardwareIdA()));
                str = str + buffer3[3].ToString(StringTable.StringDecoder.Decode(4564));
                str = (str + buffer3[11].ToString(StringTable.StringDecoder.Decode(4572))) + StringTable.StringDecoder.Decode(4580);
            }
            else
            {
                str = StringTable.StringDecoder.Decode(4586);
            }
            if (b)
            {
                byte[] buffer4 = md5.ComputeHash(Encoding.Unicode.GetBytes(ReadProcessorId()));
                str = str + buffer4[3].ToString(StringTable.StringDecoder.Decode(4600));
                str = (str + buffer4[11].ToString(StringTable.StringDecoder.Decode(4608))) + StringTable.StringDecoder.Decode(4616);
            }
            else
            {
                byte[] buffer5 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
                str = str + buffer5[15].ToString(StringTable.StringDecoder.Decode(4622));
                str = (str + buffer5[7].ToString(StringTable.StringDecoder.Decode(4630))) + StringTable.StringDecoder.Decode(4638);
            }
            if (e)
            {
                byte[] buffer6 = md5.ComputeHash(Encoding.Unicode.GetBytes(ReadCompositeIdB()));
                str = str + buffer6[3].ToString(StringTable.StringDecoder.Decode(4644));
                str = (str + buffer6[11].ToString(StringTable.StringDecoder.Decode(4652))) + StringTable.StringDecoder.Decode(4660);
            }
            else
            {
                byte[] buffer7 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
                str = str + buffer7[2].ToString(StringTable.StringDecoder.Decode(4666));
                str = (str + buffer7[14].ToString(StringTable.StringDecoder.Decode(4674))) + StringTable.StringDecoder.Decode(4682);
            }
            if (m)
            {
                // The one source that differs from HashedFingerprintV1: slot four hashes
                // ReadStorageSerial rather than ReadDiskSerial.
                byte[] buffer8 = md5.ComputeHash(Encoding.Unicode.GetBytes(ReadStorageSerial()));
                str = str + buffer8[3].ToString(StringTable.StringDecoder.Decode(4688));
                str = (str + buffer8[11].ToString(StringTable.StringDecoder.Decode(4696))) + StringTable.StringDecoder.Decode(4704);
            }
            else
            {
                byte[] buffer9 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
                str = str + buffer9[1].ToString(StringTable.StringDecoder.Decode(4710));
                str = (str + buffer9[9].ToString(StringTable.StringDecoder.Decode(4718))) + StringTable.StringDecoder.Decode(4726);
            }
            byte[] buffer10 = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
            str = str + buffer10[1].ToString(StringTable.StringDecoder.Decode(4732));
            str = str + buffer10[9].ToString(StringTable.StringDecoder.Decode(4740));
            return str;
        }

        /// <summary>
        /// Enumerates instances of a WMI class named by a decoded string and takes a property from
        /// the first instance that passes every filter. The flag is set before the query, so a
        /// failing query is not retried and the cached result stays "". Afterwards only the text
        /// after the last backslash is kept.
        /// </summary>
        private static string ReadDiskModel()
        {
            if (!CachedValueOneInitialized)
            {
                CachedValueOneInitialized = true;
                try
                {
                    string value = string.Empty;
                    ManagementClass class2 = new ManagementClass(StringTable.StringDecoder.Decode(4748));
                    ManagementObjectCollection instances = class2.GetInstances();
                    foreach (ManagementObject current in instances)
                    {
                        try
                        {
                            // The value == string.Empty test keeps the first accepted candidate. A
                            // rejected candidate is reset to "" so the next instance is examined.
                            if ((value == string.Empty) && ((current.Properties[StringTable.StringDecoder.Decode(4782)] != null) && (current.Properties[StringTable.StringDecoder.Decode(4808)].Value != null)))
                            {
                                value = current.Properties[StringTable.StringDecoder.Decode(4834)].Value.ToString();
                                // Rejects the value if it contains a decoded substring.
                                if ((value.Length > 0) && (value.IndexOf(StringTable.StringDecoder.Decode(4860)) >= 0))
                                {
                                    value = "";
                                }
                                // Rejects the instance if another property, uppercased, contains a
                                // decoded marker. The ToUpper makes this check case-insensitive on
                                // that property's side only.
                                if ((current.Properties[StringTable.StringDecoder.Decode(4878)] != null) && ((current.Properties[StringTable.StringDecoder.Decode(4900)].Value != null) && (current.Properties[StringTable.StringDecoder.Decode(4922)].Value.ToString().ToUpper().IndexOf(StringTable.StringDecoder.Decode(4944)) >= 0)))
                                {
                                    value = "";
                                }
                                // Rejects the instance if a further property equals either of two
                                // decoded values; both comparisons are exact and case-sensitive.
                                if ((current.Properties[StringTable.StringDecoder.Decode(4966)] != null) && (current.Properties[StringTable.StringDecoder.Decode(4996)].Value != null))
                                {
                                    if (current.Properties[StringTable.StringDecoder.Decode(5026)].Value.ToString() == StringTable.StringDecoder.Decode(5056))
                                    {
                                        value = "";
                                    }
                                    if (current.Properties[StringTable.StringDecoder.Decode(5066)].Value.ToString() == StringTable.StringDecoder.Decode(5096))
                                    {
                                        value = "";
                                    }
                                }
                                if (value.Length == 0)
                                {
                                    value = string.Empty;
                                }
                                else
                                {
                                    // Stops at the first instance whose value survived all
                                    // filters.
                                    break;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (value == string.Empty)
                    {
                        value = "";
                    }
                    CachedValueOne = value;
                    if (CachedValueOne.Length > 0)
                    {
                        // Keeps the last backslash-separated segment: "A\B\C" becomes "C", and a
                        // value with no backslash is kept whole.
                        string[] strArray = CachedValueOne.Split(new char[] { '\\' });
                        CachedValueOne = strArray[strArray.Length - 1];
                    }
                }
                catch
                {
                    // Any failure in creating or enumerating the WMI class leaves the cached
                    // result as "". Errors on single instances are caught inside the loop and
                    // skipped.
                    CachedValueOne = "";
                }
            }
            return CachedValueOne;
        }

        /// <summary>
        /// Follows the same first-accepted-instance pattern as ReadDiskModel, with its own class,
        /// property and filter strings. It has one fewer filter, since there is no uppercase marker
        /// check, and it also keeps only the segment after the last backslash.
        /// </summary>
        private static string ReadDiskSerial()
        {
            // The flag is set before the query, so the WMI lookup runs once even if it throws.
            if (!CachedValueTwoInitialized)
            {
                CachedValueTwoInitialized = true;
                try
                {
                    string value = string.Empty;
                    ManagementClass class2 = new ManagementClass(StringTable.StringDecoder.Decode(5108));
                    ManagementObjectCollection instances = class2.GetInstances();
                    foreach (ManagementObject current in instances)
                    {
                        try
                        {
                            if ((value == string.Empty) && ((current.Properties[StringTable.StringDecoder.Decode(5142)] != null) && (current.Properties[StringTable.StringDecoder.Decode(5168)].Value != null)))
                            {
                                value = current.Properties[StringTable.StringDecoder.Decode(5194)].Value.ToString();
                                if ((value.Length > 0) && (value.IndexOf(StringTable.StringDecoder.Decode(5220)) >= 0))
                                {
                                    value = "";
                                }
                                if ((current.Properties[StringTable.StringDecoder.Decode(5238)] != null) && (current.Properties[StringTable.StringDecoder.Decode(5268)].Value != null))
                                {
                                    if (current.Properties[StringTable.StringDecoder.Decode(5298)].Value.ToString() == StringTable.StringDecoder.Decode(5328))
                                    {
                                        value = "";
                                    }
                                    if (current.Properties[StringTable.StringDecoder.Decode(5338)].Value.ToString() == StringTable.StringDecoder.Decode(5368))
                                    {
                                        value = "";
                                    }
                                }
                                if (value.Length == 0)
                                {
                                    value = string.Empty;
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
                    if (value == string.Empty)
                    {
                        value = "";
                    }
                    CachedValueTwo = value;
                    if (CachedValueTwo.Length > 0)
                    {
                        string[] strArray = CachedValueTwo.Split(new char[] { '\\' });
                        CachedValueTwo = strArray[strArray.Length - 1];
                    }
                }
                catch
                {
                    CachedValueTwo = "";
                }
            }
            return CachedValueTwo;
        }

        /// <summary>
        /// Uses two queries. The first collects a key property from every object whose two checked
        /// properties are present and differ from two decoded values. The second query's objects
        /// are then searched, key by key in collection order, for one whose matching property
        /// equals the key; the trimmed value of a further property from the first usable match is
        /// cached and returned.
        /// </summary>
        private static string ReadStorageSerial()
        {
            // Later calls return the field as it stands. This method assigns it only on a
            // successful match or on an exception, so when nothing matched, the field keeps
            // whatever it held before the first call.
            if (CachedValueThreeInitialized)
            {
                return CachedValueThree;
            }
            // The flag is set before any query, so a failure or an empty result is not retried.
            CachedValueThreeInitialized = true;
            ManagementObjectSearcher searcher = null;
            try
            {
                System.Collections.ArrayList values = new System.Collections.ArrayList();
                searcher = new ManagementObjectSearcher(StringTable.StringDecoder.Decode(5380));
                foreach (ManagementObject current in searcher.Get())
                {
                    // Both properties must be non-null before ToString is called on them. Without
                    // the null checks, a missing property would throw and abort the whole lookup
                    // through the outer catch.
                    if (((current[StringTable.StringDecoder.Decode(5442)] != null) && (current[StringTable.StringDecoder.Decode(5462)] != null)) && ((current[StringTable.StringDecoder.Decode(5492)].ToString() != StringTable.StringDecoder.Decode(5522)) && (current[StringTable.StringDecoder.Decode(5532)].ToString() != StringTable.StringDecoder.Decode(5562))))
                    {
                        values.Add(current[StringTable.StringDecoder.Decode(5574)].ToString());
                    }
                }
                searcher = new ManagementObjectSearcher(StringTable.StringDecoder.Decode(5594));
                ManagementObjectCollection instances = searcher.Get();
                // The outer loop follows the order of the collected keys, so the first key with a
                // usable match decides the result.
                foreach (string wanted in values)
                {
                    foreach (ManagementObject obj3 in instances)
                    {
                        if (obj3[StringTable.StringDecoder.Decode(5664)] != null)
                        {
                            string str = obj3[StringTable.StringDecoder.Decode(5674)].ToString();
                            if ((str == wanted) && (obj3[StringTable.StringDecoder.Decode(5684)] != null))
                            {
                                object obj2 = obj3[StringTable.StringDecoder.Decode(5712)];
                                // An unusable value is null, empty, or starts with character code
                                // 31. The break leaves only the inner loop, so the search moves on
                                // to the next collected key.
                                if (((obj2 == null) || (obj2.ToString() == string.Empty)) || (obj2.ToString()[0] == Convert.ToChar(31)))
                                {
                                    break;
                                }
                                // Trim removes leading and trailing whitespace before caching.
                                CachedValueThree = obj2.ToString().Trim();
                                return CachedValueThree;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception from either query ends the search with "" cached and returned.
                CachedValueThree = "";
            }
            return "";
        }

        /// <summary>
        /// Delegates to MachineGuidReader once and caches the result in edXColUmuH. Unlike the WMI
        /// readers, a failure caches a decoded fallback string rather than "".
        /// </summary>
        private static string ReadMachineGuid()
        {
            if (!CachedValueFourInitialized)
            {
                CachedValueFourInitialized = true;
                try
                {
                    edXColUmuH = CryptoHelpers.MachineGuidReader.Read();
                }
                catch
                {
                    edXColUmuH = StringTable.StringDecoder.Decode(5740);
                }
            }
            return edXColUmuH;
        }

        /// <summary>
        /// Returns the first non-empty value of one property across the instances of a decoded WMI
        /// class. An instance whose property is missing or null throws inside the inner try and is
        /// skipped.
        /// </summary>
        private static string ReadHardwareIdA()
        {
            if (!CachedValueFiveInitialized)
            {
                try
                {
                    string value = string.Empty;
                    ManagementClass class2 = new ManagementClass(StringTable.StringDecoder.Decode(5774));
                    ManagementObjectCollection instances = class2.GetInstances();
                    foreach (ManagementObject current in instances)
                    {
                        if (value == string.Empty)
                        {
                            try
                            {
                                value = current.Properties[StringTable.StringDecoder.Decode(5808)].Value.ToString();
                                if (value.Length == 0)
                                {
                                    value = string.Empty;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Assigned only when enumeration completes. If creating or enumerating the
                    // class throws, CachedValueFive keeps its prior value.
                    CachedValueFive = value;
                }
                catch
                {
                }
                // Set outside the try, so a failed query is marked done as well and is never
                // repeated.
                CachedValueFiveInitialized = true;
            }
            if (CachedValueFive == string.Empty)
            {
                CachedValueFive = "";
            }
            return CachedValueFive;
        }

        /// <summary>
        /// Same first-non-empty-property pattern as ReadHardwareIdA, on another decoded class and
        /// property. The cache here is assigned even after a failure, so a failed query caches "".
        /// </summary>
        private static string ReadHardwareIdB()
        {
            if (!CachedValueSixInitialized)
            {
                string value = string.Empty;
                try
                {
                    if (value == string.Empty)
                    {
                        ManagementClass class2 = new ManagementClass(StringTable.StringDecoder.Decode(5834));
                        ManagementObjectCollection instances = class2.GetInstances();
                        foreach (ManagementObject current in instances)
                        {
                            if (value == string.Empty)
                            {
                                try
                                {
                                    string str3 = current.Properties[StringTable.StringDecoder.Decode(5876)].Value.ToString();
                                    value = str3;
                                    if (value.Length == 0)
                                    {
                                        value = string.Empty;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                CachedValueSix = value;
                CachedValueSixInitialized = true;
            }
            if (CachedValueSix == string.Empty)
            {
                CachedValueSix = "";
            }
            return CachedValueSix;
        }

        /// <summary>
        /// Picks the first instance whose boolean property is true and whose value property is
        /// present, then deletes every occurrence of a decoded substring from that value. The loop
        /// checks for a found value at the top of each iteration and stops there.
        /// </summary>
        private static string ReadMacAddress()
        {
            if (!CachedValueSevenInitialized)
            {
                try
                {
                    string value = string.Empty;
                    ManagementClass class2 = new ManagementClass(StringTable.StringDecoder.Decode(5904));
                    ManagementObjectCollection instances = class2.GetInstances();
                    foreach (ManagementObject current in instances)
                    {
                        if (value != string.Empty)
                        {
                            break;
                        }
                        try
                        {
                            // The cast to bool throws if the property holds another type. The
                            // surrounding catch turns that into skipping this instance.
                            if (((current[StringTable.StringDecoder.Decode(5974)] != null) && ((bool) current[StringTable.StringDecoder.Decode(5996)])) && (current[StringTable.StringDecoder.Decode(6018)] != null))
                            {
                                value = current[StringTable.StringDecoder.Decode(6042)].ToString();
                                value = value.Replace(StringTable.StringDecoder.Decode(6066), "");
                            }
                        }
                        catch
                        {
                        }
                    }
                    CachedValueSeven = value;
                }
                catch
                {
                }
                CachedValueSevenInitialized = true;
            }
            if (CachedValueSeven == string.Empty)
            {
                CachedValueSeven = "";
            }
            return CachedValueSeven;
        }

        /// <summary>
        /// Asks ProcessorIdReader first and queries WMI only when that returns "". The fallback
        /// takes the first instance with a true flag property and a non-empty value, uppercases it,
        /// and strips a decoded substring.
        /// </summary>
        private static string ReadProcessorId()
        {
            if (!CachedValueEightInitialized)
            {
                try
                {
                    // If Read throws, the outer catch skips both the fallback and the assignment,
                    // so CachedValueEight keeps its prior value while the flag below still marks
                    // the lookup as done.
                    string value = CryptoHelpers.ProcessorIdReader.Read();
                    if (value.Length == 0)
                    {
                        value = string.Empty;
                        ManagementClass class2 = new ManagementClass(StringTable.StringDecoder.Decode(6072));
                        ManagementObjectCollection instances = class2.GetInstances();
                        foreach (ManagementObject current in instances)
                        {
                            if (value != string.Empty)
                            {
                                break;
                            }
                            try
                            {
                                if ((((current[StringTable.StringDecoder.Decode(6142)] != null) && ((bool) current[StringTable.StringDecoder.Decode(6164)])) && (current[StringTable.StringDecoder.Decode(6186)] != null)) && (current[StringTable.StringDecoder.Decode(6210)].ToString().Length > 0))
                                {
                                    value = current[StringTable.StringDecoder.Decode(6234)].ToString().ToUpper();
                                    value = value.Replace(StringTable.StringDecoder.Decode(6258), "");
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    CachedValueEight = value;
                }
                catch
                {
                }
                CachedValueEightInitialized = true;
            }
            if (CachedValueEight == string.Empty)
            {
                CachedValueEight = "";
            }
            return CachedValueEight;
        }

        /// <summary>
        /// Caches the OS serial and GetCachedWmiValueA joined by a decoded separator. If either
        /// part throws, the field keeps its prior value and the flag is still set, so no retry
        /// follows.
        /// </summary>
        private static string ReadCompositeIdA()
        {
            if (!CachedValueNineInitialized)
            {
                try
                {
                    CachedValueNine = ReadOsSerial() + StringTable.StringDecoder.Decode(6264) + GetCachedWmiValueA();
                }
                catch
                {
                }
                CachedValueNineInitialized = true;
            }
            if (CachedValueNine == string.Empty)
            {
                CachedValueNine = "";
            }
            return CachedValueNine;
        }

        /// <summary>
        /// Like ReadCompositeIdA, with GetCachedWmiValueB appended after a second decoded
        /// separator. Because ReadOsSerial caches its value, the two composites share one OS-serial
        /// query.
        /// </summary>
        private static string ReadCompositeIdB()
        {
            if (!CachedValueTenInitialized)
            {
                try
                {
                    CachedValueTen = ((ReadOsSerial() + StringTable.StringDecoder.Decode(6270)) + GetCachedWmiValueA()) + StringTable.StringDecoder.Decode(6276) + GetCachedWmiValueB();
                }
                catch
                {
                }
                CachedValueTenInitialized = true;
            }
            if (CachedValueTen == string.Empty)
            {
                CachedValueTen = "";
            }
            return CachedValueTen;
        }

        /// <summary>
        /// The flag is set only after QueryFirstWmiValueA returns. If that call throws, the
        /// exception reaches the caller, where the composite readers catch it, and the next call
        /// tries again.
        /// </summary>
        private static string ReadOsSerial()
        {
            if (!CachedValueElevenInitialized)
            {
                euJCAFtkex = QueryFirstWmiValueA();
                CachedValueElevenInitialized = true;
            }
            return euJCAFtkex;
        }
    }
}
