/*
 * Encrypts and decrypts byte arrays, memory streams and files with RijndaelManaged in CBC mode,
 * hashes strings with SHA-256, and gathers machine details from WMI into a serializable document.
 * The constructor loads two key/IV pairs from the string table, and every key-set method picks one
 * of them by its bForPrivateUse flag: true picks the secondary pair, false the primary. The other
 * methods take the key from the caller but still use one of the stored IVs, so data must be
 * decrypted with the same key and the same IV choice used to encrypt it. On failure most methods
 * return a one-element byte array rather than throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Management;
using System.Runtime.CompilerServices;

namespace Licensing
{
	sealed partial class CryptoHelpers
	{
		/// <summary>
		/// Key and IV strings are turned into bytes one character per byte, so each string's length
		/// is its size in bytes and every character must be at most 255, or Convert.ToByte throws
		/// inside the crypto methods.
		/// </summary>
		string primaryKey;
		string secondaryKey;
		/// <summary>
		/// The IV strings must be exactly as long as the cipher block; with RijndaelManaged's
		/// default 128-bit block that is 16 characters, or CreateEncryptor/CreateDecryptor throws.
		/// </summary>
		string primaryIv;
		string secondaryIv;
		static string CachedValueOne;
		static bool CachedValueOneInitialized;
		static string CachedValueTwo;
		static bool CachedValueTwoInitialized;
		static string CachedValueThree;
		static bool CachedValueThreeInitialized;
		static string CachedValueFour;
		static bool CachedValueFourInitialized;
		static string CachedValueFive;
		static bool CachedValueFiveInitialized;
		static string CachedValueSix;
		static bool CachedValueSixInitialized;
		static string CachedValueSeven;
		static bool CachedValueSevenInitialized;
		static string CachedValueEight;
		static bool CachedValueEightInitialized;
		static string CachedValueNine;
		static bool CachedValueNineInitialized;
		static string CachedValueTen;
		static bool CachedValueTenInitialized;
		static string CachedValueEleven;
		static bool CachedValueElevenInitialized;
		static string CachedWmiValueA;
		static bool CachedWmiValueAInitialized;
		static string CachedWmiValueB;
		static bool CachedWmiValueBInitialized;
		[MethodImpl(MethodImplOptions.NoInlining)]
 internal void EnsureKeyPadding()
		{
			string name = StringTable.StringDecoder.Decode(3014);
			if (name.Length == 12)
			{
				name += StringTable.StringDecoder.Decode(3066);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public CryptoHelpers()
		{
			// Bootstrap.Initialize runs before any string-table lookup in this constructor, and
			// the four fields are first set to empty and then overwritten with the decoded key and
			// IV strings.
			Bootstrap.Bootstrap.Initialize();
			primaryKey = "";
			secondaryKey = "";
			primaryIv = "";
			secondaryIv = "";
			// Each key is paired with the IV decoded right after it: primaryKey with primaryIv,
			// and secondaryKey with secondaryIv.
			primaryKey = StringTable.StringDecoder.Decode(3072);
			primaryIv = StringTable.StringDecoder.Decode(3140);
			secondaryKey = StringTable.StringDecoder.Decode(3176);
			secondaryIv = StringTable.StringDecoder.Decode(3244);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] ReadAndDecryptFile(string path, bool bForPrivateUse)
		{
			// Reads the whole file into memory, copies it into a MemoryStream and hands it to
			// EncryptStream with the given key-set flag, so the result is the file's bytes
			// encrypted under that key set.
			System.IO.FileStream d = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
			byte[] arr = new byte[d.Length];
			d.Read(arr, 0, arr.Length);
			System.IO.MemoryStream msOut = new System.IO.MemoryStream();
			msOut.Write(arr, 0, arr.Length);
			d.Close();
			return EncryptStream(msOut, bForPrivateUse);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public void EncryptTextToFile(string s, string path)
		{
			// Text is stored as UTF-16 little-endian bytes, two per character, so "abc" becomes 6
			// bytes and, after PKCS7 padding, a 16-byte file; DecryptFileToText must use the same
			// encoding to read it back.
			byte[] byArray = System.Text.Encoding.Unicode.GetBytes(s);
			System.IO.MemoryStream msIn = new System.IO.MemoryStream();
			msIn.Write(byArray, 0, byArray.Length);
			// This always uses the secondary key set, the same one DecryptFileToText uses, which
			// is why the two methods round-trip.
			byte[] enc = EncryptStream(msIn, true);
			// The target folder is created first so the FileStream below can open the path;
			// CreateDirectory does nothing if the folder exists.
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			// FileMode.Create replaces any file already at the path, so the old content is lost
			// even if the new content is shorter.
			System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
			file.Write(enc, 0, enc.Length);
			file.Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public string DecryptFileToText(string path)
		{
			System.IO.FileStream FileStream1 = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			byte[] arr = new byte[FileStream1.Length];
			FileStream1.Read(arr, 0, arr.Length);
			FileStream1.Close();
			System.IO.MemoryStream msOut = new System.IO.MemoryStream();
			msOut.Write(arr, 0, arr.Length);
			// If decryption fails, DecryptStream returns a one-byte zero array, and this method
			// then returns a one-character string made from that single byte instead of throwing.
			byte[] dec = DecryptStream(msOut, true);
			return System.Text.Encoding.Unicode.GetString(dec, 0, dec.Length);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] EncryptFileWithKey(string path, byte[] bKey)
		{
			// The file is encrypted with the caller's key and the primary IV through
			// EncryptBytesWithGivenKey, so only DecryptStreamWithGivenKey with the same key can
			// reverse it.
			System.IO.FileStream d = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
			byte[] arr = new byte[d.Length];
			d.Read(arr, 0, arr.Length);
			d.Close();
			return EncryptBytesWithGivenKey(arr, bKey);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] EncryptStream(System.IO.MemoryStream msIn, bool bForPrivateUse)
		{
			// nStep stays 0 throughout and is only printed in the error message.
			int nStep = 0;
			try
			{
				string key = this.primaryKey;
				string iv = this.primaryIv;
				// The flag chooses both key and IV together, so a buffer encrypted with one
				// setting decrypts correctly only with the same setting.
				if (bForPrivateUse)
				{
					key = secondaryKey;
					iv = secondaryIv;
				}
				// Each char is cast to one byte; a key string of 32 characters gives a 32-byte
				// key, that is, AES-256.
				byte[] bytKey = new byte[key.Length];
				for (int i = 0; i < key.Length; i++)
				{
					bytKey[i] = System.Convert.ToByte(key[i]);
				}
				byte[] byIV = new byte[iv.Length];
				for (int i = 0; i < iv.Length; i++)
				{
					byIV[i] = System.Convert.ToByte(iv[i]);
				}
				// Apart from Mode, the provider keeps its defaults, including PKCS7 padding and a
				// 128-bit block, so the ciphertext is always a multiple of 16 bytes: 10 input
				// bytes give 16, 16 give 32.
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateEncryptor(bytKey, byIV);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg = msIn.ToArray();
				csOut.Write(byMsg, 0, byMsg.Length);
				// FlushFinalBlock writes the padded last block into msOut; reading msOut before
				// this call would miss it.
				csOut.FlushFinalBlock();
				byte[] byRet = msOut.ToArray();
				msOut.Close();
				csOut.Close();
				return byRet;
			}
			catch (Exception ex)
			{
				{try{ System.Windows.Forms.MessageBox.Show(StringTable.StringDecoder.Decode(3280) + nStep.ToString() + StringTable.StringDecoder.Decode(3318) + ex.ToString()); }catch{}}
				// After a message box with the step number and exception text, whose own failure
				// is swallowed, a one-element array is returned, so callers get no exception and
				// must inspect the result themselves.
				return new byte[1];
			}
		}
		// Verschlüsselung von normalem Byte Array
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] EncryptBytes(byte[] byMsg, byte[] byKey, byte[] byIV)
		{
			// Uses the caller's key and IV arrays as given, without the stored key sets; their
			// lengths must fit sizes RijndaelManaged accepts, or the catch reports the error and
			// returns one byte.
			int nStep = 0;
			try
			{
				byte[] bytKey = byKey;
				byte[] byIV1 = byIV;
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateEncryptor(byIV1, bytKey);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg1 = byMsg;
				csOut.Write(byMsg1, 0, byMsg1.Length);
				csOut.FlushFinalBlock();
				byte[] byRet = msOut.ToArray();
				msOut.Close();
				csOut.Close();
				return byRet;
			}
			catch (Exception ex)
			{
				{try{ System.Windows.Forms.MessageBox.Show(StringTable.StringDecoder.Decode(3324) + nStep.ToString() + StringTable.StringDecoder.Decode(3362) + ex.ToString()); }catch{}}
				return new byte[1];
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] EncryptBytesWithKeySet(byte[] byMsg, bool bForPrivateUse)
		{
			// Same encryption as EncryptStream, but it takes a byte array instead of a
			// MemoryStream; output from one can be decrypted by the same routine as the other when
			// the flag matches.
			int nStep = 0;
			try
			{
				string key = this.primaryKey;
				string iv = this.primaryIv;
				if (bForPrivateUse)
				{
					key = secondaryKey;
					iv = secondaryIv;
				}
				byte[] bytKey = new byte[key.Length];
				for (int i = 0; i < key.Length; i++)
				{
					bytKey[i] = System.Convert.ToByte(key[i]);
				}
				byte[] byIV = new byte[iv.Length];
				for (int i = 0; i < iv.Length; i++)
				{
					byIV[i] = System.Convert.ToByte(iv[i]);
				}
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateEncryptor(bytKey, byIV);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg1 = byMsg;
				csOut.Write(byMsg1, 0, byMsg1.Length);
				csOut.FlushFinalBlock();
				byte[] byRet = msOut.ToArray();
				msOut.Close();
				csOut.Close();
				return byRet;
			}
			catch (Exception ex)
			{
				{try{ System.Windows.Forms.MessageBox.Show(StringTable.StringDecoder.Decode(3368) + nStep.ToString() + StringTable.StringDecoder.Decode(3406) + ex.ToString()); }catch{}}
				return new byte[1];
			}
		}
		// eingegeben wird msIn
		// verschlüsselung mit byKey
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] EncryptStreamWithKey(System.IO.MemoryStream msIn, byte[] byKey, bool bForPrivateUse)
		{
			int nStep = 0;
			try
			{
				// Only the IV comes from the stored key set; the key is the caller's array, which
				// must be 16, 24 or 32 bytes long.
				string iv = this.primaryIv;
				if (bForPrivateUse)
				{
					iv = secondaryIv;
				}
				byte[] bytKey = byKey;
				byte[] byIV = new byte[iv.Length];
				for (int i = 0; i < iv.Length; i++)
				{
					byIV[i] = System.Convert.ToByte(iv[i]);
				}
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateEncryptor(bytKey, byIV);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg = msIn.ToArray();
				csOut.Write(byMsg, 0, byMsg.Length);
				csOut.FlushFinalBlock();
				byte[] byRet = msOut.ToArray();
				msOut.Close();
				csOut.Close();
				return byRet;
			}
			catch (Exception ex)
			{
				{try{ System.Windows.Forms.MessageBox.Show(StringTable.StringDecoder.Decode(3412) + nStep.ToString() + StringTable.StringDecoder.Decode(3450) + ex.ToString()); }catch{}}
				return new byte[1];
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] DecryptFile(string path, bool bForPrivateUse)
		{
			// Reads the file whole and decrypts it with DecryptStream, so a wrong flag or a
			// corrupt file yields the one-byte failure array.
			System.IO.FileStream d = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
			byte[] arr = new byte[d.Length];
			d.Read(arr, 0, arr.Length);
			System.IO.MemoryStream msOut = new System.IO.MemoryStream();
			msOut.Write(arr, 0, arr.Length);
			d.Close();
			return DecryptStream(msOut, bForPrivateUse);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] DecryptStream(System.IO.MemoryStream msIn, bool bForPrivateUse)
		{
			// Unlike the encrypt methods, this method shows no message on failure: any exception,
			// including the padding error a wrong key usually causes, is silently turned into the
			// one-byte result.
			try
			{
				string key = this.primaryKey;
				string iv = this.primaryIv;
				if (bForPrivateUse)
				{
					key = secondaryKey;
					iv = secondaryIv;
				}
				byte[] bytKey = new byte[key.Length];
				for (int i = 0; i < key.Length; i++)
				{
					bytKey[i] = System.Convert.ToByte(key[i]);
				}
				byte[] byIV = new byte[iv.Length];
				for (int i = 0; i < iv.Length; i++)
				{
					byIV[i] = System.Convert.ToByte(iv[i]);
				}
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateDecryptor(bytKey, byIV);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg = msIn.ToArray();
				csOut.Write(byMsg, 0, byMsg.Length);
				// PKCS7 padding is checked in FlushFinalBlock, so ciphertext whose length is not a
				// multiple of 16, or that was made with another key or IV, fails here.
				csOut.FlushFinalBlock();
				byte[] byRet = msOut.ToArray();
				msOut.Close();
				csOut.Close();
				return byRet;
			}
			catch
			{
			}
			return new byte[1];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] DecryptStreamWithKeySet(System.IO.MemoryStream msIn, byte[] bKey, bool bForPrivateUse)
		{
			// The counterpart of EncryptStreamWithKey: the caller's key and the IV chosen by the
			// flag must both match the ones used to encrypt.
			try
			{
				string iv = this.primaryIv;
				if (bForPrivateUse)
				{
					iv = secondaryIv;
				}
				byte[] bytKey = bKey;
				byte[] byIV = new byte[iv.Length];
				for (int i = 0; i < iv.Length; i++)
				{
					byIV[i] = System.Convert.ToByte(iv[i]);
				}
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateDecryptor(bytKey, byIV);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg = msIn.ToArray();
				csOut.Write(byMsg, 0, byMsg.Length);
				csOut.FlushFinalBlock();
				byte[] byRet = msOut.ToArray();
				msOut.Close();
				csOut.Close();
				return byRet;
			}
			catch
			{
			}
			return new byte[1];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] EncryptBytesWithGivenKey(byte[] byMsg, byte[] byKey)
		{
			try
			{
				// Always uses the primary IV, whatever key is passed, so the matching decryption
				// is DecryptStreamWithGivenKey with the same key.
				string iv = this.primaryIv;
				byte[] byIV = new byte[iv.Length];
				for (int i = 0; i < iv.Length; i++)
				{
					byIV[i] = System.Convert.ToByte(iv[i]);
				}
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateEncryptor(byKey, byIV);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg1 = byMsg;
				csOut.Write(byMsg1, 0, byMsg1.Length);
				csOut.FlushFinalBlock();
				byte[] byRet = msOut.ToArray();
				msOut.Close();
				csOut.Close();
				return byRet;
			}
			catch
			{
			}
			return new byte[1];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] DecryptStreamWithGivenKey(System.IO.MemoryStream msIn, byte[] bKey)
		{
			try
			{
				// Mirrors EncryptBytesWithGivenKey: caller's key, primary IV, and a one-byte array
				// on any error.
				string iv = this.primaryIv;
				byte[] byIV = new byte[iv.Length];
				for (int i = 0; i < iv.Length; i++)
				{
					byIV[i] = System.Convert.ToByte(iv[i]);
				}
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateDecryptor(bKey, byIV);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg = msIn.ToArray();
				csOut.Write(byMsg, 0, byMsg.Length);
				csOut.FlushFinalBlock();
				byte[] byRet = msOut.ToArray();
				msOut.Close();
				csOut.Close();
				return byRet;
			}
			catch
			{
			}
			return new byte[1];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public System.IO.MemoryStream DecryptToStream(System.IO.MemoryStream msIn, bool bForPrivateUse)
		{
			// Decrypts like DecryptStream but returns the output stream itself, or null on failure
			// instead of a one-byte array.
			try
			{
				string key = this.primaryKey;
				string iv = this.primaryIv;
				if (bForPrivateUse)
				{
					key = secondaryKey;
					iv = secondaryIv;
				}
				byte[] bytKey = new byte[key.Length];
				for (int i = 0; i < key.Length; i++)
				{
					bytKey[i] = System.Convert.ToByte(key[i]);
				}
				byte[] byIV = new byte[iv.Length];
				for (int i = 0; i < iv.Length; i++)
				{
					byIV[i] = System.Convert.ToByte(iv[i]);
				}
				System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();
				RMCrypto.Mode = System.Security.Cryptography.CipherMode.CBC;
				System.Security.Cryptography.ICryptoTransform transform = RMCrypto.CreateDecryptor(bytKey, byIV);
				System.IO.MemoryStream msOut = new System.IO.MemoryStream();
				System.Security.Cryptography.CryptoStream csOut = new System.Security.Cryptography.CryptoStream(msOut, transform, System.Security.Cryptography.CryptoStreamMode.Write);
				byte[] byMsg = msIn.ToArray();
				csOut.Write(byMsg, 0, byMsg.Length);
				csOut.FlushFinalBlock();
				msOut.Close();
				csOut.Close();
				// The returned MemoryStream is already closed; ToArray and GetBuffer still work on
				// a closed MemoryStream, but Read, Write and Position throw.
				return msOut;
			}
			catch
			{
			}
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public byte[] CollectHardwareInfo()
		{
			// Builds one document with up to three child entries, each taken from a different WMI
			// class whose name comes from the string table; an error from WMI is not caught here
			// and reaches the caller.
			CryptoHelpers.ConfigDocument xmlDocument = new CryptoHelpers.ConfigDocument();

			System.Management.ManagementClass mc = new System.Management.ManagementClass(StringTable.StringDecoder.Decode(3456));
			System.Management.ManagementObjectCollection moc = mc.GetInstances();
			// The break means only the first instance of the class is used; if the class has no
			// instances the loop body never runs and no entry is added for it.
			foreach (System.Management.ManagementObject mo in moc)
			{
				CryptoHelpers.InfoEntry entry = new CryptoHelpers.InfoEntry(StringTable.StringDecoder.Decode(3480));
				// A property whose value is null still gets its attribute, with an empty string,
				// so each added entry always has the same set of attribute names.
				if (mo.Properties[StringTable.StringDecoder.Decode(3492)].Value != null) entry.AddAttribute(StringTable.StringDecoder.Decode(3520), mo.Properties[StringTable.StringDecoder.Decode(3548)].Value.ToString(), ""); else entry.AddAttribute(StringTable.StringDecoder.Decode(3576), "", "");
				if (mo.Properties[StringTable.StringDecoder.Decode(3604)].Value != null) entry.AddAttribute(StringTable.StringDecoder.Decode(3622), mo.Properties[StringTable.StringDecoder.Decode(3640)].Value.ToString(), ""); else entry.AddAttribute(StringTable.StringDecoder.Decode(3658), "", "");
				if (mo.Properties[StringTable.StringDecoder.Decode(3676)].Value != null) entry.AddAttribute(StringTable.StringDecoder.Decode(3714), mo.Properties[StringTable.StringDecoder.Decode(3752)].Value.ToString(), ""); else entry.AddAttribute(StringTable.StringDecoder.Decode(3790), "", "");
				xmlDocument.GetRoot().AddChild(entry);
				break;
			}

			// The second class adds at most one entry carrying a single attribute, with the same
			// first-instance and null rules.
			mc = new System.Management.ManagementClass(StringTable.StringDecoder.Decode(3828));
			moc = mc.GetInstances();
			foreach (System.Management.ManagementObject mo in moc)
			{
				CryptoHelpers.InfoEntry element = new CryptoHelpers.InfoEntry(StringTable.StringDecoder.Decode(3862));
				if (mo.Properties[StringTable.StringDecoder.Decode(3876)].Value != null) element.AddAttribute(StringTable.StringDecoder.Decode(3904), mo.Properties[StringTable.StringDecoder.Decode(3932)].Value.ToString(), ""); else element.AddAttribute(StringTable.StringDecoder.Decode(3960), "", "");
				xmlDocument.GetRoot().AddChild(element);
				break;
			}

			mc = new System.Management.ManagementClass(StringTable.StringDecoder.Decode(3988));
			moc = mc.GetInstances();
			foreach (System.Management.ManagementObject mo in moc)
			{
				CryptoHelpers.InfoEntry element = new CryptoHelpers.InfoEntry(StringTable.StringDecoder.Decode(4022));
				if (mo.Properties[StringTable.StringDecoder.Decode(4044)].Value != null) element.AddAttribute(StringTable.StringDecoder.Decode(4072), mo.Properties[StringTable.StringDecoder.Decode(4100)].Value.ToString(), ""); else element.AddAttribute(StringTable.StringDecoder.Decode(4128), "", "");
				if (mo.Properties[StringTable.StringDecoder.Decode(4156)].Value != null) element.AddAttribute(StringTable.StringDecoder.Decode(4168), mo.Properties[StringTable.StringDecoder.Decode(4180)].Value.ToString(), ""); else element.AddAttribute(StringTable.StringDecoder.Decode(4192), "", "");
				if (mo.Properties[StringTable.StringDecoder.Decode(4204)].Value != null) element.AddAttribute(StringTable.StringDecoder.Decode(4230), mo.Properties[StringTable.StringDecoder.Decode(4256)].Value.ToString(), ""); else element.AddAttribute(StringTable.StringDecoder.Decode(4282), "", "");
				xmlDocument.GetRoot().AddChild(element);
				break;
			}

			// The document is written through a StreamWriter into memory, and the method returns
			// the bytes msOut holds at that point.
			System.IO.MemoryStream msOut = new System.IO.MemoryStream();
			{System.IO.StreamWriter m = new System.IO.StreamWriter(msOut);
			xmlDocument.Save(m);
			return msOut.ToArray();
			}
		}
		// sha256 Ausgabe Unicode String
		[MethodImpl(MethodImplOptions.NoInlining)]
 public static string HashStringToHex(string s)
		{
			// The string is hashed as UTF-16LE bytes, so the same text in another encoding gives a
			// different hash; the 32-byte digest is then formatted by EncodeBytes.
			byte[] data = System.Text.Encoding.Unicode.GetBytes(s);
			System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.SHA256.Create();
			byte[] hash = hashAlgorithm.ComputeHash(data);
			return EncodeBytes(hash);
		}
		// sha256 Ausgabe byte array
		[MethodImpl(MethodImplOptions.NoInlining)]
 public static byte[] HashString(string s)
		{
			// Returns the raw 32-byte SHA-256 digest of the UTF-16LE bytes.
			byte[] data = System.Text.Encoding.Unicode.GetBytes(s);
			System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.SHA256.Create();
			return hashAlgorithm.ComputeHash(data);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public static byte[] HashReversedString(string s)
		{
			// Reversing the byte array, not the characters, also swaps each character's two bytes:
			// "ab" is 61 00 62 00 and is hashed as 00 62 00 61.
			byte[] data = System.Text.Encoding.Unicode.GetBytes(s);
			Array.Reverse(data);
			System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.SHA256.Create();
			return hashAlgorithm.ComputeHash(data);
		}
		// sha256 base64Ausgabe
		[MethodImpl(MethodImplOptions.NoInlining)]
 public static string HashStringToBase64(string s)
		{
			// A 32-byte digest always becomes a 44-character Base64 string ending in one "=".
			byte[] data = System.Text.Encoding.Unicode.GetBytes(s);
			System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.SHA256.Create();
			byte [] hash = hashAlgorithm.ComputeHash(data);
			return Convert.ToBase64String(hash);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 public static void SaveHardwareInfoToFile(string path)
		{
			// CollectSystemInfo builds the document and InfoSerializer.Serialize turns it into
			// bytes, which are written unencrypted.
			CryptoHelpers.ConfigDocument xmlDocument = CollectSystemInfo();
			byte[] byXML1 = CryptoHelpers.InfoSerializer.Serialize(xmlDocument);
			// FileMode.Create truncates an existing file, and unlike EncryptTextToFile this method
			// does not create a missing folder, so the path's directory must already exist.
			System.IO.FileStream msOut = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
			msOut.Write(byXML1, 0, byXML1.Length);
			msOut.Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
 internal static string BuildSystemInfoSummary(bool includeBaseId, bool includeMacAddress, bool includeCompositeIdA, bool includeCompositeIdB)
		{
			string txt;
			txt = "";
			if (includeBaseId)
			{
				txt = CryptoHelpers.ReadBaseId();
			}
			if (includeMacAddress)
			{
				// A separator is inserted only when earlier parts were added, so the result never
				// starts with one: with only the MAC and composite A flags set, the text is MAC,
				// separator, composite A; with no flags set it is empty.
				if (txt.Length > 0)
				{
					txt = txt + StringTable.StringDecoder.Decode(4308);
				}
				txt = txt + CryptoHelpers.ReadMacAddress();
			}
			if (includeCompositeIdA)
			{
				if (txt.Length > 0)
				{
					txt = txt + StringTable.StringDecoder.Decode(4314);
				}
				txt = txt + CryptoHelpers.ReadCompositeIdA();
			}
			if (includeCompositeIdB)
			{
				if (txt.Length > 0)
				{
					txt = txt + StringTable.StringDecoder.Decode(4320);
				}
				txt = txt + CryptoHelpers.ReadCompositeIdB();
			}
			return txt;
		}
	}
}
