/*
 * Wraps Rijndael (AES) CBC encryption and decryption around two key and IV pairs that the
 * constructor loads as strings, plus overloads that take the key, or both key and IV, from the
 * caller. File helpers read a whole file into memory, pass the bytes to a stream or byte-array
 * core, and write results with FileMode.Create. Each core turns key and IV strings into bytes one
 * char per byte, runs a write-mode CryptoStream over a MemoryStream and returns its contents; on
 * failure, most encryptors try to show a message box and return a one-byte array, while decryptors
 * return a one-byte array or null without a message. Static helpers hash UTF-16 text with SHA-256,
 * gather WMI values into a report and join selected parts into an identifier string. Data
 * encrypted with one key and IV choice decrypts only with the same choice, so the flag passed to
 * an encrypt method and to its matching decrypt method must agree.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Management;

namespace SecurityToolkit
{
    internal sealed partial class CipherHelper
    {
        /// <summary>
        /// The key and IV strings become byte arrays char by char through Convert.ToByte, so every
        /// char must be below 256 or an OverflowException ends in the failure result; lengths must
        /// also suit RijndaelManaged, meaning a key of 16, 24 or 32 chars and an IV of 16 chars for
        /// its default 128-bit block.
        /// </summary>
        private string m_primaryKey;
        private string m_alternativeKey;
        private string m_primaryIv;
        private string m_alternativeIv;
        private static string s_cachedValue1;
        private static bool s_isCached1;
        private static string s_cachedValue2;
        private static bool s_isCached2;
        private static string s_cachedValue3;
        private static bool s_isCached3;
        private static string s_cachedValue4;
        private static bool s_isCached4;
        private static string s_cachedValue5;
        private static bool s_isCached5;
        private static string s_cachedValue6;
        private static bool s_isCached6;
        private static string s_cachedValue7;
        private static bool s_isCached7;
        private static string s_cachedValue8;
        private static bool s_isCached8;
        private static string s_cachedValue9;
        private static bool s_isCached9;
        private static string s_cachedValue10;
        private static bool s_isCached10;
        private static string s_cachedValue11;
        private static bool s_isCached11;
        private static string s_cachedValue12;
        private static bool s_isCached12;
        private static string s_cachedValue13;
        private static bool s_isCached13;
        private static string s_cachedValue14;
        private static bool s_isCached14;
        private static string s_cachedValue15;
        private static bool s_isCached15;

        /// <summary>
        /// Fetches a string and, only when it is exactly 12 characters long, appends a second
        /// fetched string to that local value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void PadShortKey()
        {
            string value = Diagnostics.ErrorMessages.gtPXXq1FP(194);
            if (value.Length == 12)
            {
                value = value + Diagnostics.ErrorMessages.gtPXXq1FP(246);
            }
        }

        /// <summary>
        /// The empty-string assignments are overwritten straight away by the four fetched strings;
        /// all later key and IV choices read those fetched values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CipherHelper()
        {
            // Runs before any field is set, so whatever it prepares is in place when gtPXXq1FP is
            // called below.
            AppBootstrap.InitHelper.ixq5moTzQ6m5o();
            m_primaryKey = "";
            m_alternativeKey = "";
            m_primaryIv = "";
            m_alternativeIv = "";
            // The initial values for encrypting data.
            m_primaryKey = Diagnostics.ErrorMessages.gtPXXq1FP(252);
            // Keys and IVs are paired by name: the single-flag methods use primary key with
            // primary IV or alternative key with alternative IV, while the key-taking overloads
            // read only the IV fields.
            m_primaryIv = Diagnostics.ErrorMessages.gtPXXq1FP(320);
            m_alternativeKey = Diagnostics.ErrorMessages.gtPXXq1FP(356);
            m_alternativeIv = Diagnostics.ErrorMessages.gtPXXq1FP(424);
        }


        /// <summary>
        /// Reads a file and returns its contents encrypted.
        /// </summary>
        /// <param name="fileName">File to read</param>
        /// <param name="alternativeMethod">The method of protection to be used.
        /// True: Another of the consant keys. False the first one.</param>
        /// <returns>Encrypted byte array</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] EncryptFileContents(string fileName, bool alternativeMethod)
        {
            // The whole file is read into one buffer sized from file.Length and copied into a
            // MemoryStream, so the file must fit in memory, and EncryptStream takes yet another
            // copy through ToArray; FileShare.Read lets other readers keep the file open
            // meanwhile.
            FileStream file = new FileStream(fileName, FileMode.Open,
                FileAccess.Read, FileShare.Read);
            // Read the file to a byte-array.
            byte[] bytes = new byte[file.Length];
            file.Read(bytes, 0, bytes.Length);
            MemoryStream memStream =
                new MemoryStream();
            memStream.Write(bytes, 0, bytes.Length);
            // Encrypt.
            file.Close();
            // memStream is left positioned at its end after the write, which is harmless because
            // EncryptStream reads it with ToArray, and ToArray ignores Position.
            return EncryptStream(memStream, alternativeMethod);
        }


        /// <summary>
        /// Writes string to the file as encrypted with the alternative keys.
        /// </summary>
        /// <param name="input">String to encrypt and write</param>
        /// <param name="fileName">File to write</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EncryptTextToFile(string input, string fileName)
        {
            // Convert string to bytes.
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(input);
            // Encoding.Unicode gives two little-endian bytes per char, so "abc" becomes 6 bytes
            // and, after padding to the 16-byte block, 16 bytes of ciphertext; the alternative
            // pair is used here and DecryptFileToText uses the same pair to reverse it.
            MemoryStream memStream =
                new MemoryStream();
            memStream.Write(bytes, 0, bytes.Length);
            // Encrypt.
            byte[] data = EncryptStream(memStream, true);
            // Write to disk.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileName));
            // fileName needs a directory part, because CreateDirectory above rejects an empty
            // path, though an existing directory is accepted. FileMode.Create truncates an
            // existing file, so old contents are replaced even when shorter; if EncryptStream
            // failed, its one-byte failure array is what gets written.
            FileStream file = new FileStream(fileName, FileMode.Create,
                FileAccess.ReadWrite);
            file.Write(data, 0, data.Length);
            file.Close();
        }


        /// <summary>
        /// Reads a file and decrypts it with the alternative keys.
        /// </summary>
        /// <param name="fileName">File to be read</param>
        /// <returns>Deciphered string</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string DecryptFileToText(string fileName)
        {
            // Without an explicit FileShare this overload lets other processes only read the file
            // while it is open.
            FileStream file = new FileStream(fileName, FileMode.Open,
                FileAccess.Read);
            // Read the file to a byte-array.
            byte[] bytes = new byte[file.Length];
            file.Read(bytes, 0, bytes.Length);
            file.Close();
            MemoryStream memStream =
                new MemoryStream();
            memStream.Write(bytes, 0, bytes.Length);

            // Decrypt and convert the byte-array to string.
            byte[] decrypted = DecryptStream(memStream, true);
            // On a wrong key, corrupt data or a length that is not a multiple of 16, DecryptStream
            // returns its one-byte array, so a failed decryption still reaches GetString here
            // instead of raising an exception.
            return System.Text.Encoding.Unicode.GetString(decrypted, 0,
                decrypted.Length);
        }


        /// <summary>
        /// Skips the MemoryStream step used by the other file readers and passes the raw bytes
        /// straight to EncryptBytesWithKey, which pairs the caller's key with the primary IV;
        /// DecryptStreamWithKey with the same key reverses the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] EncryptFileWithKey(string fileName, byte[] encryptSeed)
        {
            FileStream file = new FileStream(fileName,
                FileMode.Open, FileAccess.Read, FileShare.Read);
            // Read the file to a byte-array.
            byte[] bytes = new byte[file.Length];
            file.Read(bytes, 0, bytes.Length);
            // Encrypt.
            file.Close();
            return EncryptBytesWithKey(bytes, encryptSeed);
        }


        /// <summary>
        /// Encrypts the stream contents using the AES (Rijndael, CBC) encryption.
        /// </summary>
        /// <param name="input">The MemoryStream object.</param>
        /// <param name="alternativeMethod">The method of protection to be used.
        /// True: Another of the consant keys. False the first one.</param>
        /// <returns>Encrypted byte array or a one-byte array on failure.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] EncryptStream(MemoryStream input,
            bool alternativeMethod)
        {
            // bet starts at 0 and is read only by the failure message in the catch block.
            int bet = 0;
            try
            {
                // The primary pair is the default, and the flag swaps key and IV together, so a
                // key from one pair is never combined with the IV of the other.
                string key = m_primaryKey;
                string iv = m_primaryIv;
                // Alternate the keys.
                if (alternativeMethod)
                {
                    key = m_alternativeKey;
                    iv = m_alternativeIv;
                }

                // Build the encryption key
                byte[] key_bytes = new byte[key.Length];
                // Each char becomes one byte, e.g. 'A' gives 65; a 16-char key yields a 16-byte
                // key and AES-128, while 32 chars yield AES-256.
                for (int jj = 0; jj < key.Length; jj++)
                {
                    key_bytes[jj] = Convert.ToByte(key[jj]);
                }

                // Build the encryption vector
                byte[] iv_bytes = new byte[iv.Length];
                for (int index2 = 0; index2 < iv.Length; index2++)
                {
                    iv_bytes[index2] = Convert.ToByte(iv[index2]);
                }
                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();
                // Only the mode is set, so the default 128-bit block and PKCS7 padding apply:
                // output length is the input length rounded up to the next multiple of 16, with a
                // whole extra block when the input is already aligned, e.g. 20 bytes give 32, 32
                // give 48 and 0 give 16.
                rm.Mode = System.Security.Cryptography.CipherMode.CBC;

                // CreateEncryptor checks the key and IV sizes here; a wrong size throws
                // CryptographicException, which lands in the catch and yields the one-byte result.
                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateEncryptor(key_bytes, iv_bytes);

                MemoryStream ms =
                    new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new
                       System.Security.Cryptography.CryptoStream(ms,
                       til, System.Security.Cryptography.CryptoStreamMode.Write);

                // ToArray copies the whole input regardless of Position, so callers need not
                // rewind a stream they have just written.
                byte[] data = input.ToArray();
                cs.Write(data, 0,
                    data.Length);
                // FlushFinalBlock writes the last padded block into ms; reading ms before this
                // call would miss up to 16 bytes.
                cs.FlushFinalBlock();
                // ToArray returns exactly the bytes written, without any spare capacity of the
                // underlying buffer.
                byte[] ar_all = ms.ToArray();
                // The result array is already copied and the final block already flushed, so
                // closing ms before cs loses no data.
                ms.Close();
                cs.Close();

                return (ar_all);
            }
            catch (Exception exc)
            {
                // Showing the message is wrapped in its own try so that a failure to display
                // cannot escape; the caller then receives the one-byte array rather than an
                // exception.
                try
                {
                    System.Windows.Forms.MessageBox.Show(Diagnostics.ErrorMessages.gtPXXq1FP(460) +
                        bet.ToString() +
                        Diagnostics.ErrorMessages.gtPXXq1FP(498) + exc.ToString());
                }
                catch { }
            }
            // A successful ciphertext is always a non-zero multiple of 16 bytes, so a length of 1
            // marks failure for callers of this method.
            return new Byte[1];
        }

        /// <summary>
        /// Takes both key and IV from the caller and uses the arrays as given, so their lengths
        /// must already be valid for Rijndael; no key or IV field of the instance is read, and the
        /// steps otherwise match EncryptStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] EncryptBytesWithIv(byte[] input, byte[] key,
           byte[] iv)
        {
            int bet = 0;
            try
            {
                byte[] key_bytes = key;
                byte[] iv_bytes = iv;

                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();
                rm.Mode = System.Security.Cryptography.CipherMode.CBC;

                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateEncryptor(key_bytes, iv_bytes);

                MemoryStream ms =
                    new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new
                       System.Security.Cryptography.CryptoStream(ms,
                       til, System.Security.Cryptography.CryptoStreamMode.Write);

                // input goes straight to the CryptoStream; a null input throws inside the try and
                // ends as the failure array.
                byte[] data = input;
                cs.Write(data, 0,
                    data.Length);
                cs.FlushFinalBlock();
                byte[] ar_all = ms.ToArray();
                ms.Close();
                cs.Close();

                return (ar_all);
            }
            catch (Exception exc)
            {
                try
                {
                    System.Windows.Forms.MessageBox.Show(Diagnostics.ErrorMessages.gtPXXq1FP(504) +
                        bet.ToString() +
                        Diagnostics.ErrorMessages.gtPXXq1FP(542) + exc.ToString());
                }
                catch { }
            }
            return new Byte[1];
        }

        /// <summary>
        /// Encrypts the byte array using the AES (Rijndael, CBC) encryption.
        /// </summary>
        /// <param name="input">The byte array to encrypt.</param>
        /// <param name="alternativeMethod">The method of protection to be used.
        /// True: Another of the consant keys. False the first one.</param>
        /// <returns>Encrypted byte array or a one-byte array on failure.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] EncryptBytesWithKeySet(byte[] input,
            bool alternativeMethod)
        {
            // Uses the same key and IV choice as EncryptStream but takes the plaintext as an
            // array; because the IV is fixed, equal bytes and flag produce identical output from
            // both methods, and DecryptStream with the same flag reverses either.
            int bet = 0;
            try
            {
                string key = m_primaryKey;
                string iv = m_primaryIv;
                // Alternate the keys.
                if (alternativeMethod)
                {
                    key = m_alternativeKey;
                    iv = m_alternativeIv;
                }

                // Build the encryption key
                byte[] key_bytes = new byte[key.Length];
                for (int jj = 0; jj < key.Length; jj++)
                {
                    key_bytes[jj] = Convert.ToByte(key[jj]);
                }

                // Build the encryption vector
                byte[] iv_bytes = new byte[iv.Length];
                for (int index2 = 0; index2 < iv.Length; index2++)
                {
                    iv_bytes[index2] = Convert.ToByte(iv[index2]);
                }
                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();
                rm.Mode = System.Security.Cryptography.CipherMode.CBC;

                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateEncryptor(key_bytes, iv_bytes);

                MemoryStream ms =
                    new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new
                       System.Security.Cryptography.CryptoStream(ms,
                       til, System.Security.Cryptography.CryptoStreamMode.Write);

                byte[] data = input;
                cs.Write(data, 0,
                    data.Length);
                cs.FlushFinalBlock();
                byte[] ar_all = ms.ToArray();
                ms.Close();
                cs.Close();

                return (ar_all);
            }
            catch (Exception exc)
            {
                try
                {
                    System.Windows.Forms.MessageBox.Show(Diagnostics.ErrorMessages.gtPXXq1FP(548) +
                        bet.ToString() +
                        Diagnostics.ErrorMessages.gtPXXq1FP(586) + exc.ToString());
                }
                catch { }
            }
            return new Byte[1];
        }

        /// <summary>
        /// The bool chooses only the IV; the key comes from the caller, so decryption must go
        /// through DecryptStreamWithKeySet with the same key and the same flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] EncryptStreamWithKeySet(MemoryStream input, byte[] key,
            bool iv)
        {
            int bet = 0;
            try
            {
                string iv_call = m_primaryIv;
                // Alternate the vector.
                if (iv)
                {
                    iv_call = m_alternativeIv;
                }

                // The caller's key array goes straight to CreateEncryptor, so its length alone
                // decides AES-128, AES-192 or AES-256.
                byte[] key_bytes = key;

                // Build the encryption vector
                byte[] iv_bytes = new byte[iv_call.Length];
                for (int index2 = 0; index2 < iv_call.Length; index2++)
                {
                    iv_bytes[index2] = Convert.ToByte(iv_call[index2]);
                }
                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();
                rm.Mode = System.Security.Cryptography.CipherMode.CBC;

                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateEncryptor(key_bytes, iv_bytes);

                MemoryStream ms =
                    new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new
                       System.Security.Cryptography.CryptoStream(ms,
                       til, System.Security.Cryptography.CryptoStreamMode.Write);

                byte[] data = input.ToArray();
                cs.Write(data, 0,
                    data.Length);
                cs.FlushFinalBlock();
                byte[] ar_all = ms.ToArray();
                ms.Close();
                cs.Close();

                return (ar_all);
            }
            catch (Exception exc)
            {
                try
                {
                    System.Windows.Forms.MessageBox.Show(Diagnostics.ErrorMessages.gtPXXq1FP(592) +
                        bet.ToString() +
                        Diagnostics.ErrorMessages.gtPXXq1FP(630) + exc.ToString());
                }
                catch { }
            }
            return new Byte[1];
        }

        /// <summary>
        /// Reads the file the same way as EncryptFileContents and decrypts with the chosen pair, so
        /// it reverses that method's output only when alternativeMethod matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] DecryptFileBytes(string fileName, bool alternativeMethod)
        {
            FileStream file = new FileStream(fileName, FileMode.Open,
                FileAccess.Read, FileShare.Read);
            byte[] bytes = new byte[file.Length];
            file.Read(bytes, 0, bytes.Length);
            MemoryStream memStream =
                new MemoryStream();
            memStream.Write(bytes, 0, bytes.Length);
            file.Close();
            return DecryptStream(memStream,
                alternativeMethod);
        }

        /// <summary>
        /// Failures such as a wrong key, truncated data or bad padding fall into the empty catch
        /// and return a one-byte array with no message; a genuine one-byte plaintext has the same
        /// length, so callers cannot tell the two apart by length alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] DecryptStream(MemoryStream input,
            bool alternativeMethod)
        {
            try
            {
                string key = m_primaryKey;
                string iv = m_primaryIv;
                if (alternativeMethod)
                {
                    key = m_alternativeKey;
                    iv = m_alternativeIv;
                }

                // Build the encryption key
                byte[] key_bytes = new byte[key.Length];
                // Builds the key bytes exactly as the encryptors do, so equal strings give equal
                // bytes on both sides.
                for (int jj = 0; jj < key.Length; jj++)
                {
                    key_bytes[jj] = Convert.ToByte(key[jj]);
                }

                // Build the encryption vector
                byte[] iv_bytes = new byte[iv.Length];
                for (int index2 = 0; index2 < iv.Length; index2++)
                {
                    iv_bytes[index2] = Convert.ToByte(iv[index2]);
                }

                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();
                rm.Mode =
                    System.Security.Cryptography.CipherMode.CBC;

                // CreateDecryptor with the same key and IV bytes undoes the CBC chaining; the IV
                // affects only the first block, so a mismatched IV garbles the first 16 bytes,
                // while a mismatched key usually fails the padding check and returns the failure
                // array.
                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateDecryptor(key_bytes, iv_bytes);

                MemoryStream ms = new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new
                       System.Security.Cryptography.CryptoStream(ms,
                       til, System.Security.Cryptography.CryptoStreamMode.Write);

                // FlushFinalBlock removes the PKCS7 padding, so 32 bytes of ciphertext made from a
                // 20-byte plaintext come back as 20 bytes.
                byte[] data = input.ToArray();
                cs.Write(data, 0,
                    data.Length); cs.FlushFinalBlock();
                byte[] ar_all = ms.ToArray(); ms.Close(); cs.Close();
                return (ar_all);
            }
            catch { }
            return new Byte[1];
        }


        /// <summary>
        /// Counterpart of EncryptStreamWithKeySet: the caller's key is used as is and the flag
        /// selects only the IV.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] DecryptStreamWithKeySet(MemoryStream input, byte[] key,
            bool alternativeMethod)
        {
            try
            {
                string iv = m_primaryIv;
                // Alternate the vector.
                if (alternativeMethod)
                {
                    iv = m_alternativeIv;
                }

                // Build the encryption vector
                byte[] iv_bytes = new byte[iv.Length];
                for (int index2 = 0; index2 < iv.Length; index2++)
                {
                    iv_bytes[index2] = Convert.ToByte(iv[index2]);
                }
                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();

                rm.Mode = System.Security.Cryptography.CipherMode.CBC;

                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateDecryptor(key, iv_bytes);

                MemoryStream ms =
                    new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new
                       System.Security.Cryptography.CryptoStream(ms,
                       til, System.Security.Cryptography.CryptoStreamMode.Write);

                byte[] data = input.ToArray();
                cs.Write(data, 0,
                    data.Length);
                cs.FlushFinalBlock();
                byte[] ar_all = ms.ToArray();
                ms.Close();
                cs.Close();

                return (ar_all);
            }
            catch { }
            return new Byte[1];
        }

        /// <summary>
        /// Encrypts the byte array with the given key and the first vector
        /// using the AES (Rijndael, CBC) encryption.
        /// </summary>
        /// <param name="input">The byte array to encrypt.</param>
        /// <param name="key">The encryption key.</param>
        /// <returns>Encrypted byte array or a one-byte array on failure.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] EncryptBytesWithKey(byte[] input, byte[] key)
        {
            // Always uses the primary IV, so equal input and key give equal ciphertext on every
            // call; on failure it returns the one-byte array without showing a message, unlike
            // EncryptStream.
            try
            {
                string iv = m_primaryIv;

                // Build the encryption vector
                byte[] iv_bytes = new byte[iv.Length];
                for (int index2 = 0; index2 < iv.Length; index2++)
                {
                    iv_bytes[index2] = Convert.ToByte(iv[index2]);
                }
                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();

                rm.Mode =
                    System.Security.Cryptography.CipherMode.CBC;

                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateEncryptor(key, iv_bytes);

                MemoryStream ms =
                    new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new
                       System.Security.Cryptography.CryptoStream(ms,
                       til, System.Security.Cryptography.CryptoStreamMode.Write);

                byte[] data = input;
                cs.Write(data, 0,
                    data.Length);
                cs.FlushFinalBlock();
                byte[] ar_all = ms.ToArray();
                ms.Close();
                cs.Close();

                return (ar_all);
            }
            catch { }
            return new Byte[1];
        }

        /// <summary>
        /// Decrypts the stream contents with the given key and the first vector
        /// using the AES (Rijndael, CBC) encryption.
        /// </summary>
        /// <param name="input">The MemoryStream object.</param>
        /// <param name="key">The decryption key.</param>
        /// <returns>Decrypted byte array or a one-byte array on failure.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] DecryptStreamWithKey(MemoryStream input, byte[] key)
        {
            // Reverses EncryptBytesWithKey and EncryptFileWithKey for the same key; the input
            // stream's Position does not matter because ToArray takes all its contents.
            try
            {
                string iv = m_primaryIv;

                // Build the encryption vector
                byte[] iv_bytes = new byte[iv.Length];
                for (int index2 = 0; index2 < iv.Length; index2++)
                {
                    iv_bytes[index2] = Convert.ToByte(iv[index2]);
                }
                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();

                rm.Mode = System.Security.Cryptography.CipherMode.CBC;

                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateDecryptor(key, iv_bytes);

                MemoryStream ms =
                    new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new
                       System.Security.Cryptography.CryptoStream(ms,
                       til, System.Security.Cryptography.CryptoStreamMode.Write);

                byte[] data = input.ToArray();
                cs.Write(data, 0,
                    data.Length);
                cs.FlushFinalBlock();
                byte[] ar_all = ms.ToArray();
                ms.Close();
                cs.Close();

                return (ar_all);
            }
            catch { }
            return new Byte[1];
        }

        /// <summary>
        /// Decrypts the same way as DecryptStream, but failure yields null instead of a one-byte
        /// array, so callers must check for null before reading the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MemoryStream DecryptStreamToMemory(MemoryStream input, bool alternativeMethod)
        {
            try
            {
                string key = m_primaryKey;
                string iv = m_primaryIv;
                if (alternativeMethod)
                {
                    key = m_alternativeKey;
                    iv = m_alternativeIv;
                }

                // Build the encryption key
                byte[] key_bytes = new byte[key.Length];
                for (int jj = 0; jj < key.Length; jj++)
                {
                    key_bytes[jj] = Convert.ToByte(key[jj]);
                }

                // Build the encryption vector
                byte[] iv_bytes = new byte[iv.Length];
                for (int index2 = 0; index2 < iv.Length; index2++)
                {
                    iv_bytes[index2] = Convert.ToByte(iv[index2]);
                }

                System.Security.Cryptography.RijndaelManaged rm =
                    new System.Security.Cryptography.RijndaelManaged();
                rm.Mode =
                    System.Security.Cryptography.CipherMode.CBC;

                System.Security.Cryptography.ICryptoTransform til =
                    rm.CreateDecryptor(key_bytes, iv_bytes);

                MemoryStream ms = new MemoryStream();
                System.Security.Cryptography.CryptoStream cs =
                    new System.Security.Cryptography.CryptoStream(ms,
                        til, System.Security.Cryptography.CryptoStreamMode.Write);

                // The stream handed back wraps a copy of the plaintext and starts at Position 0,
                // so it can be read at once; built from an array, it cannot grow if written to.
                byte[] data = input.ToArray();
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                ms.Close();
                cs.Close();
                // Closing the crypto stream closes ms too, so the caller gets an open copy.
                return new MemoryStream(ms.ToArray());
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Collects hardware information of the local computer through WMI.
        /// </summary>
        /// <returns>The collected information as byte-array</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] CollectHardwareReport()
        {
            // Queries three WMI classes whose names are fetched strings; each loop handles only
            // the first instance and then breaks, so a class with no instances adds nothing and a
            // class with several adds one item.
            CipherHelper.HardwareReport report =
                new CipherHelper.HardwareReport();
            ManagementClass mc =
                new ManagementClass(
                    Diagnostics.ErrorMessages.gtPXXq1FP(636));
            ManagementObjectCollection moc = mc.GetInstances();
            CipherHelper.HardwareItem firstItem;
            foreach (ManagementObject mo in moc)
            {
                firstItem = new CipherHelper.HardwareItem(
                    Diagnostics.ErrorMessages.gtPXXq1FP(660));
                // Each property is tested for null before ToString is called on it; a null value
                // still leads to one H5SVmGSlLJ call with an empty value and its own fetched
                // label, and the null test and the read each fetch their property name separately.
                if (mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(672)].Value
                    != null)
                    firstItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(700),
                        mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(728)].Value.ToString(), "");
                else
                    firstItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(756),
                        "", "");
                if (mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(784)].Value
                    != null)
                    firstItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(802),
                        mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(820)].Value.ToString(), "");
                else
                    firstItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(838),
                        "", "");
                if (mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(856)].Value
                    != null)
                    firstItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(894),
                        mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(932)].Value.ToString(), "");
                else
                    firstItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(970),
                        "", "");
                // The item is passed to report.ebkgDZaNn().R7tV74t7Tp only after all its
                // properties are set, and the break then ends the loop after this first instance.
                report.ebkgDZaNn().R7tV74t7Tp(firstItem);
                break;
            }
            // The second class follows the same first-instance pattern but records a single
            // property.
            mc = new ManagementClass(
                Diagnostics.ErrorMessages.gtPXXq1FP(1008));
            moc = mc.GetInstances();
            CipherHelper.HardwareItem secondItem;
            foreach (ManagementObject mo in moc)
            {
                secondItem = new CipherHelper.HardwareItem(
                    Diagnostics.ErrorMessages.gtPXXq1FP(1042));
                if (mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(1056)].Value
                    != null)
                    secondItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(1084),
                        mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(1112)].Value.ToString(), "");
                else
                    secondItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(1140),
                        "", "");
                report.ebkgDZaNn().R7tV74t7Tp(secondItem);
                break;
            }
            // The third class follows the same pattern with three properties, each handled with
            // the same null test.
            mc = new ManagementClass(
                Diagnostics.ErrorMessages.gtPXXq1FP(1168));
            moc = mc.GetInstances();
            CipherHelper.HardwareItem thirdItem;
            foreach (ManagementObject mo in moc)
            {
                thirdItem = new CipherHelper.HardwareItem(
                    Diagnostics.ErrorMessages.gtPXXq1FP(1202));
                if (mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(1224)].Value
                    != null)
                    thirdItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(1252),
                        mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(1280)].Value.ToString(),
                        "");
                else
                    thirdItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(1308),
                        "", "");
                if (mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(1336)].Value
                    != null)
                    thirdItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(1348),
                        mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(1360)].Value.ToString(), "");
                else
                    thirdItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(1372),
                        "", "");
                if (mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(1384)].Value
                    != null)
                    thirdItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(1410),
                        mo.Properties[Diagnostics.ErrorMessages.gtPXXq1FP(1436)].Value.ToString(), "");
                else
                    thirdItem.H5SVmGSlLJ(
                        Diagnostics.ErrorMessages.gtPXXq1FP(1462),
                        "", "");
                report.ebkgDZaNn().R7tV74t7Tp(thirdItem);
                break;
            }

            // Convert local data to byte-array.
            using (MemoryStream ms = new MemoryStream())
            {
                // The report is written as text through a StreamWriter, which encodes UTF-8
                // without a byte order mark by default.
                using (StreamWriter sw = new StreamWriter(ms))
                {
                    report.Ob6GjsPy1W(sw);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns a hashed version of text string to not to be saved as
        /// plain-text in anywhere. Uses 256-bit hasing for this.
        /// </summary>
        /// <param name="value">Text to be hashed</param>
        /// <returns>256-bit hash as string</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ComputeSha256Hex(string value)
        {
            // Hashes the UTF-16 little-endian bytes, so "A" is hashed as the two bytes 41 00
            // rather than one ASCII byte; the 32-byte digest is passed to o4lwUAQZBJ for its
            // string form, and a null value makes GetBytes throw ArgumentNullException, which
            // nothing here catches.
            byte[] by = Encoding.Unicode.GetBytes(value);
            System.Security.Cryptography.HashAlgorithm hashAlgorithm =
                System.Security.Cryptography.SHA256.Create();
            byte[] byData = hashAlgorithm.ComputeHash(by);
            return o4lwUAQZBJ(byData);
        }

        /// <summary>
        /// Computes the SHA-256 hash of the Unicode bytes of the value.
        /// </summary>
        /// <param name="value">The value to be hashed</param>
        /// <returns>256-bit hash value as byte array</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] ComputeSha256Bytes(string value)
        {
            // Gives the same 32-byte digest that ComputeSha256Hex formats, so the two agree for
            // equal input.
            byte[] by = Encoding.Unicode.GetBytes(value);
            System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.SHA256.Create();
            byte[] hash = hashAlgorithm.ComputeHash(by);
            return hash;
        }

        /// <summary>
        /// Computes the SHA-256 hash of the Unicode bytes of the value
        /// taken in reverse order.
        /// </summary>
        /// <param name="value">The value to be hashed</param>
        /// <returns>256-bit hash value as byte array</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] ComputeReversedSha256(string value)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(value);
            // Array.Reverse flips the whole byte array, including the byte order inside each char:
            // "ab" gives 61 00 62 00, reversed to 00 62 00 61, which differs from the bytes of
            // "ba" (62 00 61 00), so the result is not the hash of the reversed string.
            Array.Reverse(bytes);
            System.Security.Cryptography.HashAlgorithm hashAlgorithm =
                System.Security.Cryptography.SHA256.Create();
            byte[] hash = hashAlgorithm.ComputeHash(bytes);
            return hash;
        }

        /// <summary>
        /// Returns the SHA-256 hash of the given text as a base64 encoded string.
        /// </summary>
        /// <param name="value">Text to be hashed</param>
        /// <returns>Base64 encoded string</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ComputeSha256Base64(string value)
        {
            byte[] by = Encoding.Unicode.GetBytes(value);
            System.Security.Cryptography.HashAlgorithm hashAlgorithm =
                System.Security.Cryptography.SHA256.Create();
            byte[] byData = hashAlgorithm.ComputeHash(by);
            // The 32 digest bytes encode to 44 Base64 characters ending in one "=", because 32
            // leaves a remainder of 2 when split into groups of 3.
            return Convert.ToBase64String(byData);
        }

        /// <summary>
        /// Uses no instance keys: gets a report from EjLwOwbGPL, turns it into bytes with
        /// ReportSerializer.yLPhWrZMU8 and writes them as returned; FileMode.Create overwrites an
        /// existing file, and unlike EncryptTextToFile no directory is created, so the folder must
        /// already exist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SaveHardwareReport(string fileName)
        {
            CipherHelper.HardwareReport report =
                        CipherHelper.EjLwOwbGPL();
            byte[] data =
                CipherHelper.ReportSerializer.yLPhWrZMU8(report);
            FileStream file =
                new FileStream(fileName, FileMode.Create,
                FileAccess.ReadWrite);
            file.Write(data, 0, data.Length);
            file.Close();
        }


        /// <summary>
        /// Builds an identifier string by joining the selected parts
        /// with separators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string BuildIdentifier(bool checkTaltavex,
            bool netDated, bool finmed, bool fishy)
        {
            // Each later part is preceded by its own separator only when the identifier already
            // holds text, so no leading separator appears; e.g. with only netDated and fishy set,
            // the result is pa1wccYyq7(), the gtPXXq1FP(1500) separator, then V3nwimDCSF(). All
            // four false return an empty identifier, and if an earlier selected part returns an
            // empty string, the next part gets no separator.
            string identifier = "";
            if (checkTaltavex)
                identifier = RqOczfnJnW();
            if (netDated)
            {
                if (identifier.Length > 0)
                    identifier += Diagnostics.ErrorMessages.gtPXXq1FP(1488);
                identifier += pa1wccYyq7();
            }
            if (finmed)
            {
                if (identifier.Length > 0)
                    identifier += Diagnostics.ErrorMessages.gtPXXq1FP(1494);
                identifier += R5Xw29VO0U();
            }
            if (fishy)
            {
                if (identifier.Length > 0)
                    identifier += Diagnostics.ErrorMessages.gtPXXq1FP(1500);
                identifier += V3nwimDCSF();
            }
            return identifier;
        }
    }
}
