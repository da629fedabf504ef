/*
 * Derives dash-grouped key strings from machine fingerprint text, and implements RSA over
 * LargeNumber with PKCS-style block padding. ColorFormatter's key methods take a fingerprint
 * string and hash it, run it through CipherProvider, and turn both byte results into a decimal
 * digit string. That string is cut to 20 digits and grouped by four, and GetCachedKey keeps its
 * result in DerivedKeyText. CustomRsaProvider is loaded from XML or RSAParameters, then pads
 * blocks and passes them through ApplyPublicKey or ApplyPrivateKey. Encryption pads with marker 2
 * and uses the public key, decryption the private key; signing pads with marker 1 and uses the
 * private key, verification the public key.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace Licensing
{
    internal sealed partial class CryptoHelpers
    {
        // Classes
        internal partial class ColorFormatter
        {
            // Static Methods
            internal static string CreateFirstKey(
              bool a,
              bool b,
              bool e,
              bool m)
            {
                // The fingerprint text feeds both the hash and the cipher call; s is then reused
                // as the output buffer once both byte arrays exist.
                string s = CryptoHelpers.ComposeFingerprintV2(a, b, e, m);
                byte[] numArray1 = CryptoHelpers.HashReversedString(s);
                // ety3dOj1Z is called immediately before every ew6xJwxIQ call in this file, so
                // keep the pair together when moving code.
                CryptoHelpers.CipherProvider.ety3dOj1Z();
                byte[] numArray2 = CryptoHelpers.CipherProvider.ew6xJwxIQ(s);
                s = "";
                // Cipher bytes come first, then hash bytes. The "00" format pads only up to two
                // digits, so a byte contributes two or three digits: 7 gives "07", 200 gives
                // "200".
                for (int index = 0; index < numArray2.Length; ++index)
                    s += ((int)numArray2[index]).ToString("00");
                for (int index = 0; index < numArray1.Length; ++index)
                    s += ((int)numArray1[index]).ToString("00");
                // Needs at least 20 digits; fewer throws ArgumentOutOfRangeException, which
                // nothing here catches. The result is always 24 characters, e.g.
                // 12345678901234567890 becomes 1234-5678-9012-3456-7890.
                s = s.Substring(0, 20);
                s = s.Substring(0, 4) + "-" + s.Substring(4, 4) + "-" + s.Substring(8, 4) + "-" + s.Substring(12, 4) + "-" + s.Substring(16, 4);
                return s;
            }

            internal static string CreateSecondKey(
              bool a,
              bool b,
              bool e,
              bool m)
            {
                // Same pipeline as CreateFirstKey except for ComposeFingerprintV3, so changes to
                // digit formatting or grouping must be mirrored in both methods to keep their
                // output shapes alike.
                string s = CryptoHelpers.ComposeFingerprintV3(a, b, e, m);
                byte[] numArray1 = CryptoHelpers.HashReversedString(s);
                CryptoHelpers.CipherProvider.ety3dOj1Z();
                byte[] numArray2 = CryptoHelpers.CipherProvider.ew6xJwxIQ(s);
                s = "";
                for (int index = 0; index < numArray2.Length; ++index)
                    s += ((int)numArray2[index]).ToString("00");
                for (int index = 0; index < numArray1.Length; ++index)
                    s += ((int)numArray1[index]).ToString("00");
                s = s.Substring(0, 20);
                s = s.Substring(0, 4) + "-" + s.Substring(4, 4) + "-" + s.Substring(8, 4) + "-" + s.Substring(12, 4) + "-" + s.Substring(16, 4);
                return s;
            }

            // Constructors
            private ColorFormatter() { }
            /// <summary>
            /// An empty DerivedKeyText is what makes GetCachedKey compute on its first call.
            /// </summary>
            static ColorFormatter() {
                DerivedKeyText = "";
                elAZranLR = true;
                HashInitialized = true;
                CipherInitialized = true;
                ProbeInitialized = false;
            }

            // Methods
            public static string ColorToString(
              Color a)
            {
                // Each channel is written as three digits, nine in all: Color (255, 0, 7) becomes
                // "255000007". Alpha is dropped.
                return a.R.ToString("000") + a.G.ToString("000") + a.B.ToString("000");
            }

            /// <summary>
            /// Reverses ColorToString: needs at least nine characters, each triple must be 0 to 255
            /// or Convert.ToByte throws, and the three-argument FromArgb yields a fully opaque
            /// color.
            /// </summary>
            public static Color ColorFromString(string a) => Color.FromArgb((int)Convert.ToByte(a.Substring(0, 3)), (int)Convert.ToByte(a.Substring(3, 3)), (int)Convert.ToByte(a.Substring(6, 3)));

            public static void DrawIconAtOrigin(Icon a, System.Drawing.Graphics b) => b.DrawIcon(a, 0, 0);

            public static string GetCachedKey()
            {
                // Only a non-empty value counts as cached, so a successful derivation is never
                // repeated; the fallback set in the catch is cached too.
                if (DerivedKeyText.Length > 0)
                    return DerivedKeyText;
                try
                {
                    // Uses HashString rather than HashReversedString, and BuildSystemInfoSummary
                    // instead of a ComposeFingerprint method, so this key is computed apart from
                    // the two Create keys.
                    string str = CryptoHelpers.BuildSystemInfoSummary(true, true, true, false);
                    byte[] numArray1 = CryptoHelpers.HashString(str);
                    CryptoHelpers.CipherProvider.ety3dOj1Z();
                    byte[] numArray2 = CryptoHelpers.CipherProvider.ew6xJwxIQ(str);
                    str = "";
                    for (int index = 0; index < numArray2.Length; ++index)
                        str += ((int)numArray2[index]).ToString("00");
                    for (int index = 0; index < numArray1.Length; ++index)
                        str += ((int)numArray1[index]).ToString("00");
                    string s = str.Substring(0, 20);
                    DerivedKeyText = s.Substring(0, 4) + "-" + s.Substring(4, 4) + "-" + s.Substring(8, 4) + "-" + s.Substring(12, 4) + "-" + s.Substring(16, 4);
                }
                catch
                {
                    // Any failure in gathering, hashing, ciphering or slicing, including fewer
                    // than 20 digits, leaves this fixed text as the key for the rest of the
                    // process.
                    DerivedKeyText = "5e3f-y298-9mu4-4u32-6u4m";
                }
                return DerivedKeyText;
            }
        }

        internal partial class CustomRsaProvider : RSA
        {
            // Constants
            private const int BlockTypePrivate = 1;
            /// <summary>
            /// These values equal the second-byte markers written and checked below: 1 heads
            /// signature blocks, 2 heads encryption blocks.
            /// </summary>
            private const int BlockTypePublic = 2;

            // Static Fields
            private static byte[] Sha256PrefixBytes;
            /// <summary>
            /// Copied in front of the digest: the 18-byte Sha256PrefixBytes precedes a 16-byte MD
            /// digest, the 15-byte Sha1PrefixBytes a 20-byte SHA1 digest. Their contents are not
            /// set in this file.
            /// </summary>
            private static byte[] Sha1PrefixBytes;

            // Fields
            private int KeySizeBytes;
            /// <summary>
            /// FromXmlString and ImportParameters reset these together; the CRT parts and
            /// PrivateExponent stay null for a public-only key, which ApplyPrivateKey rejects.
            /// </summary>
            private LargeNumber Modulus;
            private LargeNumber PublicExponent;
            private LargeNumber PrimeP;
            private LargeNumber PrimeQ;
            private LargeNumber DpExponent;
            private LargeNumber DqExponent;
            private LargeNumber InverseQ;
            private LargeNumber PrivateExponent;

            // Constructors
            public CustomRsaProvider() => this.KeySizeBytes = 128;

            /// <summary>
            /// Takes the size in bits: 2048 gives 256 bytes, and integer division drops remainders,
            /// so 1020 gives 127. Every block must be exactly this many bytes.
            /// </summary>
            public CustomRsaProvider(int a) => this.KeySizeBytes = a / 8;

            // Methods
            public override void FromXmlString(string a)
            {
                StringReader input = new StringReader(a);
                XmlTextReader reader = new XmlTextReader((TextReader)input);
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                // All key parts are cleared first, so an element missing from the XML leaves its
                // field null instead of keeping an earlier key.
                this.PrivateExponent = null;
                this.Modulus =
                this.PublicExponent =
                this.PrimeP =
                this.PrimeQ =
                this.DpExponent =
                this.DqExponent =
                this.InverseQ = null;
                XmlNodeType xmlNodeType;
                while (true)
                {
                    xmlNodeType = reader.MoveToContent();
                    switch (xmlNodeType)
                    {
                        // None is reached at end of input, which ends the parse.
                        case XmlNodeType.None:
                            return;
                        case XmlNodeType.Element:
                            string name = reader.Name;
                            // Each e6DYFu5tm call gets the current element name and one expected
                            // name with its field, and the chain stops at the first true. An
                            // unlisted element has its text skipped by ReadString so parsing can
                            // move on.
                            if (!this.e6DYFu5tm(reader, name, "Modulus", ref this.Modulus) && !this.e6DYFu5tm(reader, name, "Exponent", ref this.PublicExponent) && (!this.e6DYFu5tm(reader, name, "P", ref this.PrimeP) && !this.e6DYFu5tm(reader, name, "Q", ref this.PrimeQ)) && (!this.e6DYFu5tm(reader, name, "DP", ref this.DpExponent) && !this.e6DYFu5tm(reader, name, "DQ", ref this.DqExponent) && (!this.e6DYFu5tm(reader, name, "InverseQ", ref this.InverseQ) && !this.e6DYFu5tm(reader, name, "D", ref this.PrivateExponent))))
                                reader.ReadString();
                            continue;
                        // Breaking out of the switch falls through to ReadEndElement, which
                        // consumes the closing tag of the enclosing element, such as the root.
                        case XmlNodeType.EndElement:
                            break;
                        // Text, comments or other node types at this point make the XML invalid
                        // for this reader.
                        default:
                            throw new ArgumentException();
                    }
                    reader.ReadEndElement();
                }
            }

            public override void ImportParameters(RSAParameters a)
            {
                this.Modulus = new LargeNumber(a.Modulus);
                this.PublicExponent = new LargeNumber(a.Exponent);
                // The private parts are optional; a null array leaves the field null, so a public
                // key can be imported alone.
                this.PrimeP = !ReferenceEquals((object)a.P, (object)null) ? new LargeNumber(a.P) : null;
                this.PrimeQ = !ReferenceEquals((object)a.Q, (object)null) ? new LargeNumber(a.Q) : null;
                this.DpExponent = !ReferenceEquals((object)a.DP, (object)null) ? new LargeNumber(a.DP) : null;
                this.DqExponent = !ReferenceEquals((object)a.DQ, (object)null) ? new LargeNumber(a.DQ) : null;
                this.InverseQ = !ReferenceEquals((object)a.InverseQ, (object)null) ? new LargeNumber(a.InverseQ) : null;
                this.PrivateExponent = !ReferenceEquals((object)a.D, (object)null) ? new LargeNumber(a.D) : null;
            }

            public override RSAParameters ExportParameters(bool a)
            {
                RSAParameters rsaParameters = new RSAParameters();
                rsaParameters.Modulus = this.Modulus.eKMoILexU();
                rsaParameters.Exponent = this.PublicExponent.eKMoILexU();
                // Private export expects every private part to be loaded; with a public-only key
                // those fields are null.
                if (a)
                {
                    rsaParameters.P = this.PrimeP.eKMoILexU();
                    rsaParameters.Q = this.PrimeQ.eKMoILexU();
                    rsaParameters.DP = this.DpExponent.eKMoILexU();
                    rsaParameters.DQ = this.DqExponent.eKMoILexU();
                    rsaParameters.InverseQ = this.InverseQ.eKMoILexU();
                    rsaParameters.D = this.PrivateExponent.eKMoILexU();
                }
                return rsaParameters;
            }

            public byte[] ApplyPublicKey(byte[] a)
            {
                // The block must match the modulus size exactly and, read as a number, lie below
                // the modulus, so callers pass full-width padded blocks.
                if (a.Length != this.KeySizeBytes)
                    throw new ArgumentException("Decrypt() - Ciphertext must be the same size as modulus.");
                if (ReferenceEquals((object)this.Modulus, (object)null))
                    throw new ArgumentException("Decrypt() - Modulus is empty");
                LargeNumber c = new LargeNumber(a);
                if (c >= this.Modulus)
                    throw new ArgumentException("Decrypt() - Ciphertext too large for modulus rgb");
                // The public exponent and modulus go to eYpSxP3xA; its result is converted back to
                // bytes and handed with KeySizeBytes to e6AVHPcUE, whose output callers index from
                // byte 0.
                LargeNumber a1 = c.eYpSxP3xA(this.PublicExponent, this.Modulus);
                byte[] output = a1.eKMoILexU();
                return this.e6AVHPcUE(output, this.KeySizeBytes);
            }

            public byte[] ApplyPrivateKey(byte[] a)
            {
                if (a.Length != this.KeySizeBytes)
                    throw new ArgumentException("Encrypt() - Plaintext must be the same size as modulus.");
                // Only the private exponent is checked here; a key imported without D is refused,
                // and Modulus is assumed loaded.
                if (ReferenceEquals((object)this.PrivateExponent, (object)null))
                    throw new ArgumentException("Encrypt() - Private key is required for encryption");
                LargeNumber c = new LargeNumber(a);
                if (c >= this.Modulus)
                    throw new ArgumentException("Encrypt() - Plaintext too large for modulus");
                LargeNumber a1 = c.eYpSxP3xA(this.PrivateExponent, this.Modulus);
                byte[] output = a1.eKMoILexU();
                return this.e6AVHPcUE(output, this.KeySizeBytes);
            }

            public bool CheckKeyConsistency()
            {
                // First requires Modulus to equal P times Q, then passes (P-1)(Q-1) to eQ7GFE5Gm
                // on PublicExponent and accepts only a result of 1. P and Q must be loaded.
                LargeNumber bigInteger = this.PrimeP * this.PrimeQ;
                if (bigInteger != this.Modulus)
                    return false;
                LargeNumber exponent = this.PrimeP - (LargeNumber)1;
                LargeNumber other = this.PrimeQ - (LargeNumber)1;
                LargeNumber a = exponent * other;
                LargeNumber result = this.PublicExponent.eQ7GFE5Gm(a);
                return result == 1U;
            }

            public byte[] PadPkcsForEncryption(byte[] a, bool b)
            {
                if (b)
                    throw new ArgumentException("Only OAEP padding is supported for signing");
                int length = a.Length;
                // Three bytes go to the 00, 02 and 00 markers and at least 8 to random padding, so
                // a 128-byte key allows at most 117 message bytes: 128-3-117 = 8.
                int paddingLength = this.KeySizeBytes - 3 - length;
                if (paddingLength < 8)
                    throw new ArgumentException("Encrypt() - Message too long.");
                byte[] numArray1 = new byte[this.KeySizeBytes];
                numArray1[0] = (byte)0;
                numArray1[1] = (byte)2;
                byte[] rgb = new byte[paddingLength];
                // Non-zero random bytes keep the first zero after index 1 as the separator, which
                // UnpadPkcsEncryption searches for.
                new RNGCryptoServiceProvider().GetNonZeroBytes(rgb);
                Array.Copy((Array)rgb, 0, (Array)numArray1, 2, paddingLength);
                numArray1[paddingLength + 2] = (byte)0;
                Array.Copy((Array)a, 0, (Array)numArray1, paddingLength + 3, length);
                // Encryption uses the public key.
                return this.ApplyPublicKey(numArray1);
            }

            public byte[] UnpadPkcsEncryption(byte[] a, bool b)
            {
                if (b)
                    throw new ArgumentException("Only OAEP padding is supported for verifying");
                // Decryption uses the private key, so D must be loaded.
                byte[] numArray1 = this.ApplyPrivateKey(a);
                if ((int)numArray1[0] != 0 || (int)numArray1[1] != 2)
                    throw new ArgumentException("Args_Cryptography_Decryption");
                int length = numArray1.Length;
                int destinationIndex = 2;
                // Scans for the first zero after the markers and returns the bytes after it. The
                // loop stops before the last byte, so a block whose only zero is the final byte is
                // rejected.
                while (destinationIndex < length - 1)
                {
                    if ((int)numArray1[destinationIndex] == 0)
                    {
                        ++destinationIndex;
                        int num = length - destinationIndex;
                        byte[] numArray2 = new byte[num];
                        Array.Copy((Array)numArray1, destinationIndex, (Array)numArray2, 0, num);
                        return numArray2;
                    }
                    ++destinationIndex;
                }
                throw new ArgumentException("Padding is invalid.");
            }

            public HashAlgorithmType ParseHashAlgorithm(string a)
            {
                HashAlgorithmType hashType;
                // Compares against OID strings case-insensitively, so callers must pass an OID
                // rather than a name like "SHA1". Only MD5 and SHA1 are accepted.
                if (string.Compare(a, CryptoConfig.MapNameToOID("MD5"), true) == 0)
                    hashType = HashAlgorithmType.MD5;
                else if (string.Compare(a, CryptoConfig.MapNameToOID("SHA1"), true) == 0)
                    hashType = HashAlgorithmType.SHA1;
                else
                    throw new ArgumentException("Unknown Hash");
                return hashType;
            }

            public byte[] SignWithHashName(byte[] a, string b)
            {
                HashAlgorithmType hashType = this.ParseHashAlgorithm(b);
                return this.PadForSignature(a, hashType);
            }

            public byte[] PadForSignature(byte[] a, HashAlgorithmType b)
            {
                int length = a.Length;
                // length2 is the count of 0xFF fill bytes. It stays 0 for any type not listed,
                // which the length check below then rejects.
                int length2 = 0;
                HashAlgorithmType hashType = b;
                switch (hashType)
                {
                    case HashAlgorithmType.None:
                        length2 = this.KeySizeBytes - 3 - length;
                        break;
                    case HashAlgorithmType.MD2:
                    case HashAlgorithmType.MD4:
                    case HashAlgorithmType.MD5:
                        if (length != 16)
                            throw new ArgumentException("MD");
                        // 34 is 18 prefix bytes plus a 16-byte digest; for SHA1, 35 is 15 plus 20.
                        length2 = this.KeySizeBytes - 3 - 34;
                        break;
                    case HashAlgorithmType.SHA1:
                        if (length != 20)
                            throw new ArgumentException("SHA1");
                        length2 = this.KeySizeBytes - 3 - 35;
                        break;
                }
                // Example with a 128-byte key and SHA1: length2 = 90, so 0xFF fills indices 2 to
                // 91, 0 sits at 92, the prefix at 93 to 107 and the digest at 108 to 127.
                if (length2 < 8)
                    throw new ArgumentException("Message too long");
                byte[] output = new byte[this.KeySizeBytes];
                output[0] = (byte)0;
                output[1] = (byte)1;
                for (int index = 0; index < length2; ++index)
                    output[index + 2] = byte.MaxValue;
                output[length2 + 2] = (byte)0;
                HashAlgorithmType hashType2 = b;
                switch (hashType2)
                {
                    case HashAlgorithmType.None:
                        Array.Copy((Array)a, 0, (Array)output, length2 + 3, length);
                        break;
                    case HashAlgorithmType.MD2:
                    case HashAlgorithmType.MD4:
                    case HashAlgorithmType.MD5:
                        Array.Copy((Array)CustomRsaProvider.Sha256PrefixBytes, 0, (Array)output, length2 + 3, 18);
                        // Byte 13 of the copied prefix is overwritten with the hash type's numeric
                        // value; VerifyPadded checks the same byte against its type argument.
                        output[length2 + 3 + 13] = (byte)b;
                        Array.Copy((Array)a, 0, (Array)output, length2 + 3 + 18, length);
                        break;
                    case HashAlgorithmType.SHA1:
                        Array.Copy((Array)CustomRsaProvider.Sha1PrefixBytes, 0, (Array)output, length2 + 3, 15);
                        Array.Copy((Array)a, 0, (Array)output, length2 + 3 + 15, length);
                        break;
                }
                // Signing uses the private key.
                return this.ApplyPrivateKey(output);
            }

            public bool VerifyWithHashName(byte[] a, string b, byte[] e)
            {
                HashAlgorithmType hashType = this.ParseHashAlgorithm(b);
                return this.VerifyPadded(a, e, hashType);
            }

            public bool VerifyPadded(
              byte[] a,
              byte[] b,
              HashAlgorithmType e)
            {
                int length = b.Length;
                // A wrong-size signature returns false, but ApplyPublicKey can still throw for a
                // value not below the modulus.
                if (length != this.KeySizeBytes)
                    return false;
                byte[] numArray1 = this.ApplyPublicKey(b);
                if ((int)numArray1[0] != 0 || (int)numArray1[1] != 1)
                    return false;
                int length1 = numArray1.Length;
                int destinationIndex = 2;
                // Every byte between the 00 01 header and the first zero must be 0xFF; anything
                // else fails verification.
                while (destinationIndex < length1 - 1)
                {
                    byte num = numArray1[destinationIndex];
                    if ((int)num == 0)
                    {
                        ++destinationIndex;
                        int num1 = length1 - destinationIndex;
                        // The remaining length picks the layout. 34 means an MD-style prefix plus
                        // a 16-byte digest, and 35 with SHA1 means that prefix plus 20 bytes.
                        // Otherwise the raw data must match exactly when e is None.
                        if (num1 == 34)
                        {
                            if (numArray1[destinationIndex + 13] != (byte)e)
                                return false;
                            // The type byte is zeroed after its check and before the prefix
                            // comparison; only the local decrypted array is changed.
                            numArray1[destinationIndex + 13] = (byte)0;
                            if (!this.eLQQrEvWi(numArray1, destinationIndex, CustomRsaProvider.Sha256PrefixBytes, 0, 18))
                                return false;
                            return this.eLQQrEvWi(numArray1, destinationIndex + 18, a, 0, 16);
                        }
                        if (num1 == 35 && e == HashAlgorithmType.SHA1)
                        {
                            if (!this.eLQQrEvWi(numArray1, destinationIndex, CustomRsaProvider.Sha1PrefixBytes, 0, 15))
                                return false;
                            return this.eLQQrEvWi(numArray1, destinationIndex + 15, a, 0, 20);
                        }
                        if (num1 == a.Length && e == HashAlgorithmType.None)
                            return this.eLQQrEvWi(numArray1, destinationIndex, a, 0, num1);
                        return false;
                    }
                    if ((int)num != (int)byte.MaxValue)
                        return false;
                    ++destinationIndex;
                }
                return false;
            }

            public byte[] SignDataWith(byte[] a, HashAlgorithm b)
            {
                // eqCAW278V supplies the type for b. The data is hashed with b, and
                // PadForSignature pads and signs the digest, so the digest length must fit that
                // type.
                HashAlgorithmType hashType = this.eqCAW278V(b);
                byte[] hash = b.ComputeHash(a);
                byte[] numArray = this.PadForSignature(hash, hashType);
                return numArray;
            }

            public bool VerifyDataWith(byte[] a, HashAlgorithm b, byte[] e)
            {
                // Mirrors SignDataWith, so the same hash algorithm must be used for both;
                // VerifyPadded compares the stored digest byte for byte.
                HashAlgorithmType hashType = this.eqCAW278V(b);
                byte[] hash = b.ComputeHash(a);
                return this.VerifyPadded(hash, e, hashType);
            }
        }
    }
}
