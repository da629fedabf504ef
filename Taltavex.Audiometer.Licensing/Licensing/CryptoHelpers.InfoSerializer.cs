/*
 * Turns an InfoSerializer's state into encrypted byte arrays and files. BuildDocument puts scalar
 * properties, a newly generated KeyBytes value, the saved Payload and the EnvironmentVariables
 * dictionary into one "properties" entry. ToXmlBytes saves that document and passes it through
 * CryptoHelpers.EncryptStream. ToBytes, ToPackedBytes and ToRawBytes do the same with BuildReport
 * and different flag pairs. ToSecureBytes and SaveSecureFile add a signature and a second
 * encryption layer only when IsAdministrator is set, and ProtectBytes wraps data together with
 * Salt; MakeRelativePath and ResolvePath convert paths against a document file's directory, and
 * SaveWithRelativePaths uses the first around a save and then restores the fields.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.XmlDiffPatch;

namespace Licensing
{
    internal sealed partial class CryptoHelpers
    {
        internal sealed partial class InfoSerializer
        {
            /// <summary>
            /// Builds a new document on each call and has one side effect: KeyBytes is replaced, so
            /// two calls produce different "AudioSignal" values and the instance keeps the last
            /// one.
            /// </summary>
            public ConfigDocument BuildDocument()
            {
                ConfigDocument document = new ConfigDocument();
                InfoEntry entry = new InfoEntry("properties");
                string version = "";
                // Fingerprint.GetBytes() is called again on every iteration, both for the bound
                // and for the element; each byte is formatted with the "." format string and
                // appended with no separator between bytes.
                for (int index = 0; index < Fingerprint.GetBytes().Length; index++)
                {
                    version += Fingerprint.GetBytes()[index].ToString(".");
                }
                entry.AddProperty("Version", version, "");
                entry.AddProperty("ExamDoctorMedLegID", IsActive.ToString(), "");
                // The parts are not zero-padded, so 5 March 2024 becomes "202435", while 15
                // December 2024 becomes "20241215".
                entry.AddProperty("CreationDate", ExpiryDate.Year.ToString() + ExpiryDate.Month.ToString() + ExpiryDate.Day.ToString(), "");
                entry.AddProperty("IsSynchronized", IsCompositionEnabled.ToString(), "");
                entry.AddProperty("IsSaveAudiogram", AllowOffline.ToString(), "");
                entry.AddProperty("IsSaveDisplayXml", CheckExpiry.ToString(), "");
                entry.AddProperty("IsOpenAudiogram", HasSmartCard.ToString(), "");
                entry.AddProperty("IsSaveAudiogramLocal", HasFingerprintReader.ToString(), "");
                entry.AddProperty("IsCopiedFromRemoteStorage", HasNightLight.ToString(), "");
                entry.AddProperty("PhoneMode", DisplayState.ToString(), "");
                entry.AddProperty("BuildNumber", Quantity.ToString(), "");
                entry.AddProperty("IsEnvironmentNoisy", IsLightTheme.ToString(), "");

                // KeyBytes is assigned here rather than read, so after BuildDocument returns it
                // holds what this call generated; ToXmlBytes and every method that calls it
                // refresh it the same way.
                KeyBytes = new ByteCipher().GetBytes();
                entry.AddProperty("AudioSignal", Convert.ToBase64String(KeyBytes), "");
                entry.AddProperty("IsPrintedOrSentByEmail", HasDarkMode.ToString(), "");
                entry.AddProperty("SaveEnvVars", HasHighDpi.ToString(), "");
                entry.AddProperty("AmplifierZero", LogicalProcessors.ToString(), "");
                entry.AddProperty("ElectrodeShiftX", DiskCount.ToString(), "");
                MemoryStream payloadStream = new MemoryStream();
                StreamWriter payloadWriter = new StreamWriter(payloadStream);
                // Payload writes itself into memory, and its bytes are read with ToArray and
                // turned into digits below.
                Payload.Save(payloadWriter);
                byte[] payloadBytes = payloadStream.ToArray();
                string payloadText = "";
                // Each byte becomes exactly three decimal digits, so bytes 60 and 7 give "060007",
                // the text is three times the byte count long, and an empty payload gives an empty
                // string.
                for (int byteIndex = 0; byteIndex < payloadBytes.Length; byteIndex++)
                {
                    payloadText += payloadBytes[byteIndex].ToString("000");
                }
                payloadWriter.Close();
                payloadStream.Close();

                entry.AddProperty("ExamEvent", payloadText, "");

                entry.AddProperty("Barcode", Message, "");

                string environmentText = "";
                IDictionaryEnumerator enumerator = EnvironmentVariables.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Ampersands must be escaped before newlines; the other order would turn the
                    // inserted "&#xA;" into "&amp;#xA;".
                    environmentText +=
                        enumerator.Key.ToString()
                        .Replace("&", "&amp;")
                        .Replace("\n", "&#xA;")
                        + "=" +
                        enumerator.Value.ToString()
                        .Replace("&", "&amp;")
                        .Replace("\n", "&#xA;")
                        + "\r\n";
                }

                // Only the pair separators are still raw "\r\n" here, since newlines inside keys
                // and values were already escaped. Pairs A=1 and B=2 give
                // "A=1&#xD;&#xA;B=2&#xD;&#xA;", and an empty dictionary gives an empty string.
                environmentText = environmentText.Replace("\r\n", "&#xD;&#xA;");

                entry.AddProperty("AudiometerLog", environmentText, "");
                // The single entry is added under the document's root, and nothing else is added
                // to the document.
                document.GetRoot().Add(entry);
                return document;
            }

            /// <summary>
            /// ToPackedBytes, ToBytes and ToRawBytes share one pipeline and differ only in the two
            /// flags passed to BuildReport: (false, false) here, (true, false) in ToBytes and
            /// (false, true) in ToRawBytes. Each saves into a fresh MemoryStream and passes that
            /// stream to EncryptStream with true.
            /// </summary>
            public byte[] ToPackedBytes()
            {
                ConfigDocument document = BuildReport(false, false);
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                document.Save(writer);
                CryptoHelpers helpers = new CryptoHelpers();
                return helpers.EncryptStream(stream, true);
            }
            /// <summary>
            /// Same pipeline as ToPackedBytes, with the first BuildReport flag set.
            /// </summary>
            public byte[] ToBytes()
            {
                ConfigDocument document = BuildReport(true, false);
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                document.Save(writer);
                CryptoHelpers helpers = new CryptoHelpers();
                return helpers.EncryptStream(stream, true);
            }

            /// <summary>
            /// Same pipeline as ToPackedBytes, with the second BuildReport flag set.
            /// </summary>
            public byte[] ToRawBytes()
            {
                ConfigDocument document = BuildReport(false, true);
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                document.Save(writer);
                CryptoHelpers helpers = new CryptoHelpers();
                return helpers.EncryptStream(stream, true);
            }

            /// <summary>
            /// Same save-and-encrypt pipeline, but it starts from BuildDocument, so each call also
            /// regenerates KeyBytes.
            /// </summary>
            public byte[] ToXmlBytes()
            {
                ConfigDocument document = BuildDocument();
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                document.Save(writer);
                CryptoHelpers helpers = new CryptoHelpers();
                return helpers.EncryptStream(stream, true);
            }

            /// <summary>
            /// For administrators, the encrypted XML bytes are signed with the key from
            /// Fingerprint.GetKey(), both are Base64-encoded into a "message" entry, and that
            /// document is encrypted again; any other caller gets the plain ToXmlBytes result with
            /// no signature.
            /// </summary>
            public byte[] ToSecureBytes()
            {
                if (IsAdministrator)
                {
                    byte[] messageBytes = ToXmlBytes();
                    // The signature covers the encrypted bytes from ToXmlBytes, not the
                    // unencrypted document.
                    byte[] signatureBytes = ByteCipher.Sign(Fingerprint.GetKey(), messageBytes);
                    ConfigDocument document = new ConfigDocument();
                    InfoEntry entry = new InfoEntry("message");
                    entry.AddProperty("EncryptedMessage",
                        Convert.ToBase64String(messageBytes), "");
                    entry.AddProperty("Signature",
                        Convert.ToBase64String(signatureBytes), "");
                    document.GetRoot().Add(entry);
                    MemoryStream stream = new MemoryStream();
                    StreamWriter writer = new StreamWriter(stream);
                    document.Save(writer);
                    CryptoHelpers helpers = new CryptoHelpers();
                    byte[] result = helpers.EncryptStream(stream, true);
                    writer.Close();
                    return result;
                }
                return ToXmlBytes();
            }

            /// <summary>
            /// Static form of the same save-then-EncryptStream(stream, true) step, for a document
            /// the caller has already built.
            /// </summary>
            public static byte[] SerializeDocument(ConfigDocument document)
            {
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                document.Save(writer);
                CryptoHelpers helpers = new CryptoHelpers();
                return helpers.EncryptStream(stream, true);
            }

            /// <summary>
            /// Writes the ToXmlBytes output after ProtectBytes wraps it; FileMode.Create replaces
            /// any existing file at fileName.
            /// </summary>
            public void SaveProtectedFile(string fileName)
            {
                byte[] data = ToXmlBytes();
                data = ProtectBytes(data);
                FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                fileStream.Write(data, 0, data.Length);
                fileStream.Close();
            }

            /// <summary>
            /// Wraps already encrypted data and the Salt bytes as Base64 properties of a
            /// "video-message" entry, then encrypts that document with false as EncryptStream's
            /// second argument, unlike every other method here, which passes true.
            /// </summary>
            public byte[] ProtectBytes(byte[] data)
            {
                ConfigDocument document = new ConfigDocument();
                InfoEntry entry = new InfoEntry("video-message");
                entry.AddProperty("Video", Convert.ToBase64String(data), "");

                entry.AddProperty("Movie", Convert.ToBase64String(Salt), "");

                document.GetRoot().Add(entry);
                MemoryStream stream = new MemoryStream();
                StreamWriter writer = new StreamWriter(stream);
                document.Save(writer);
                CryptoHelpers helpers = new CryptoHelpers();
                return helpers.EncryptStream(stream, false);
            }

            /// <summary>
            /// Writes the same layout ToSecureBytes returns: the signed, re-encrypted "message"
            /// document for administrators, otherwise the ToXmlBytes output. FileMode.Create
            /// overwrites an existing file in both branches.
            /// </summary>
            public void SaveSecureFile(string fileName)
            {
                if (IsAdministrator)
                {
                    byte[] messageBytes = ToXmlBytes();
                    byte[] signatureBytes = ByteCipher.Sign(Fingerprint.GetKey(), messageBytes);
                    ConfigDocument document = new ConfigDocument();
                    InfoEntry entry = new InfoEntry("message");
                    entry.AddProperty("EncryptedMessage",
                        Convert.ToBase64String(messageBytes), "");
                    entry.AddProperty("Signature",
                        Convert.ToBase64String(signatureBytes), "");
                    document.GetRoot().Add(entry);
                    MemoryStream stream = new MemoryStream();
                    StreamWriter writer = new StreamWriter(stream);
                    document.Save(writer);
                    CryptoHelpers helpers = new CryptoHelpers();
                    byte[] result = helpers.EncryptStream(stream, true);
                    writer.Close();
                    FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                    fileStream.Write(result, 0, result.Length);
                    fileStream.Close();
                }
                else
                {
                    byte[] data = ToXmlBytes();
                    FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                    fileStream.Write(data, 0, data.Length);
                    fileStream.Close();
                }
            }

            /// <summary>
            /// Writes the ToPackedBytes output, which is the BuildReport(false, false) document
            /// after EncryptStream.
            /// </summary>
            public void SaveCompactFile(string fileName)
            {
                byte[] data = ToPackedBytes();
                FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                fileStream.Write(data, 0, data.Length);
                fileStream.Close();
            }

            /// <summary>
            /// Returns path relative to the directory of basePath when that directory plus a
            /// backslash occurs, ignoring case, anywhere in the directory of path; otherwise, or on
            /// any exception, path is returned unchanged.
            /// </summary>
            public string MakeRelativePath(string basePath, string path)
            {
                try
                {
                    // Runs of "///" and "//" are removed before the directory is taken. With
                    // basePath "C:\Data\lic.xml" and path "C:\Data\Sub\a.wav", "C:\DATA\SUB"
                    // contains "C:\DATA\". A file directly in C:\Data has the directory "C:\Data",
                    // which lacks the trailing backslash, so that path stays absolute.
                    if (Path.GetDirectoryName(path.Replace("///", "").Replace("//", "")).ToUpper()
                        .IndexOf((Path.GetDirectoryName(basePath) + "\\").ToUpper()) >= 0)
                    {
                        // Cuts as many characters as the base directory has from the front of the
                        // unmodified path, then trims backslashes at both ends:
                        // "C:\Data\Sub\a.wav" minus "C:\Data" gives "\Sub\a.wav", then
                        // "Sub\a.wav".
                        return path.Substring(Path.GetDirectoryName(basePath).Length).Trim('\\');
                    }
                    else
                    {
                        return path;
                    }
                }
                catch
                {
                    return path;
                }
            }

            /// <summary>
            /// Does the reverse of MakeRelativePath: a path that is not rooted is appended to the
            /// directory of basePath with a backslash, so "Sub\a.wav" against "C:\Data\lic.xml"
            /// becomes "C:\Data\Sub\a.wav", and rooted paths come back unchanged.
            /// </summary>
            public string ResolvePath(string basePath, string path)
            {
                try
                {
                    // The null and length checks keep this test from throwing; a null path then
                    // fails at Replace below, and the catch returns null.
                    if (path != null && path.Length > 0 && path[0] == '<')
                    {
                        return path; // kérdőív esetén a path tulajdonságban többsoros, XML adatokat tartalmaz
                    }

                    // Uses the same "///" and "//" stripping as MakeRelativePath, but only for the
                    // rootedness test; the returned path keeps those characters.
                    if (!Path.IsPathRooted(path.Replace("///", "").Replace("//", "")))
                    {
                        return Path.GetDirectoryName(basePath) + '\\' + path;
                    }
                    else
                    {
                        return path;
                    }
                }
                catch
                {
                    return path;
                }
            }

            /// <summary>
            /// Makes six path-like properties relative to fileName for the duration of the save,
            /// then puts the saved values back so the instance keeps its absolute paths.
            /// </summary>
            public void SaveWithRelativePaths(string fileName, bool packed)
            {
                string savedManufacturer = Manufacturer;
                string savedCompanyName = CompanyName;
                string savedMachineName = MachineName;
                string savedDomainName = DomainName;
                string savedActivationCode = ActivationCode;
                // MachineId is trimmed before the snapshot, so the value restored afterwards is
                // the trimmed one, not what it held on entry.
                MachineId = MachineId.Trim();
                string trimmedMachineId = MachineId;

                // Only non-empty properties are converted; empty ones are saved as they are.
                if (Manufacturer.Length > 0)
                {
                    Manufacturer = MakeRelativePath(fileName, Manufacturer);
                }
                if (CompanyName.Length > 0)
                {
                    CompanyName = MakeRelativePath(fileName, CompanyName);
                }
                if (MachineName.Length > 0)
                {
                    MachineName = MakeRelativePath(fileName, MachineName);
                }
                if (DomainName.Length > 0)
                {
                    DomainName = MakeRelativePath(fileName, DomainName);
                }
                if (MachineId.Length > 0)
                {
                    MachineId = MakeRelativePath(fileName, MachineId);
                }
                if (ActivationCode.Length > 0)
                {
                    ActivationCode = MakeRelativePath(fileName, ActivationCode);
                }
                // An unpacked save writes the BuildReport(false, false) document straight to
                // fileName through SaveToFile, without EncryptStream being called here; a packed
                // save writes the ToPackedBytes output, which encrypts that same report.
                if (!packed)
                {
                    BuildReport(false, false).SaveToFile(fileName);
                }
                else
                {
                    byte[] data = ToPackedBytes();
                    FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                    fileStream.Write(data, 0, data.Length);
                    fileStream.Close();
                }
                Manufacturer = savedManufacturer;
                CompanyName = savedCompanyName;
                ActivationCode = savedActivationCode;
                MachineId = trimmedMachineId;
                MachineName = savedMachineName;
                DomainName = savedDomainName;
            }
        }
    }
}
