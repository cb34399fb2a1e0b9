/*
 * Offers static helpers for GZip compression and for passphrase-based Rijndael encryption. Encrypt
 * and Decrypt share one packet layout: a 32-byte random salt, a 32-byte random IV and the CBC
 * ciphertext, with the 256-bit key derived from the passphrase and salt by PBKDF2 at 10
 * iterations. Null input yields null, and any failure inside the cipher methods is caught and
 * returned as null rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.IO.Compression;

namespace Cryptography
{
	public class Crypto
	{
		#region Static functions

		public static byte[] Zip(byte[] data, CompressionMode mode)
		{
			if (data == null)
				return null;
			else if (mode == CompressionMode.Compress)
			{
				using (var memoryStream = new MemoryStream())
				{
					// leaveOpen is true so the memory stream stays usable after the GZip stream
					// closes; closing first writes the remaining compressed data and footer, which
					// ToArray must include.
					using (var gzipStream = new GZipStream(memoryStream, mode, true))
					{
						gzipStream.Write(data, 0, data.Length);
						gzipStream.Close();
					}
					return memoryStream.ToArray();
				}
			}
			else
			{
				// Any mode other than Compress is treated as decompressing the given bytes.
				using (var memoryStream = new MemoryStream(data))
				{
					using (var gzipStream = new GZipStream(memoryStream, mode, true))
					{
						using (var resultStream = new MemoryStream())
						{
							gzipStream.CopyTo(resultStream);
							gzipStream.Close();
							return resultStream.ToArray();
						}
					}
				}
			}
		}

		public static byte[] Encrypt(byte[] plainData, string passPhrase)
		{
			if (plainData == null)
				return null;
			try
			{
				//create random salt
				RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
				byte[] salt = new byte[32];
				rng.GetBytes(salt);

				//initiate Rijndael
				RijndaelManaged crypto = new RijndaelManaged();
				crypto.KeySize = 256;
				// A 256-bit block means a 32-byte IV and ciphertext in 32-byte blocks; with PKCS7
				// a 10-byte input pads to 32 bytes, giving a 96-byte packet.
				crypto.BlockSize = 256;
				crypto.Padding = PaddingMode.PKCS7;
				crypto.Mode = CipherMode.CBC;

				Rfc2898DeriveBytes pkData = new Rfc2898DeriveBytes(passPhrase, salt, 10);
				byte[] key = pkData.GetBytes(crypto.KeySize / 8);
				crypto.Key = key;

				//create random sync
				byte[] sync = new byte[crypto.BlockSize / 8];
				rng.GetBytes(sync);
				crypto.IV = sync;

				List<byte> encryptedPacket = null;
				ICryptoTransform encryptor = crypto.CreateEncryptor(crypto.Key, crypto.IV);
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
					{
						//encrypt data
						cs.Write(plainData, 0, plainData.Length);
						cs.FlushFinalBlock();

						//create final packet (salt + sync + data)
						encryptedPacket = new List<byte>(salt);
						encryptedPacket.AddRange(sync);
						encryptedPacket.AddRange(ms.ToArray());
					}
				}
				return encryptedPacket.ToArray();
			}
			catch
			{
				return null;
			}
		}
		
		public static byte[] Decrypt(byte[] encryptedData, string passPhrase)
		{
			if (encryptedData == null)
				return null;

			try
			{
				List<byte> bytesList = new List<byte>(encryptedData);
				// A valid packet holds salt and IV, 64 bytes, plus at least one cipher block, so
				// 64 bytes or fewer cannot be decrypted.
				if (bytesList.Count <= 64)
					return null;

				//get salt
				byte[] salt = new byte[32];
				bytesList.CopyTo(0, salt, 0, 32);

				//get sync
				byte[] sync = new byte[32];
				bytesList.CopyTo(32, sync, 0, 32);

				//get data
				byte[] data = new byte[bytesList.Count - (64)];
				bytesList.CopyTo(64, data, 0, data.Length);

				//initiate Rijndael
				RijndaelManaged crypto = new RijndaelManaged();
				crypto.KeySize = 256;
				crypto.BlockSize = 256;
				crypto.Padding = PaddingMode.PKCS7;
				crypto.Mode = CipherMode.CBC;

				Rfc2898DeriveBytes pkData = new Rfc2898DeriveBytes(passPhrase, salt, 10);
				byte[] key = pkData.GetBytes(crypto.KeySize / 8);
				crypto.Key = key;
				crypto.IV = sync;

				//decrypt data
				byte[] decryptedData = null;
				ICryptoTransform decryptor = crypto.CreateDecryptor(crypto.Key, crypto.IV);
				using (MemoryStream ms = new MemoryStream())
				{
					// Disposing the CryptoStream at the end of this block flushes the final block
					// and strips the padding before ms is read; a wrong passphrase or damaged data
					// that breaks the padding throws here and ends as null.
					using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write))
					{
						cs.Write(data, 0, data.Length);
					}
					decryptedData = ms.ToArray();
				}

				return decryptedData;
			}
			catch
			{
				return null;
			}
		}
		#endregion
	}
}
