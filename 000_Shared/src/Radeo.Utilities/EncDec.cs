using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Radeo.Utilities
{
	/// <summary>
	/// Password-keyed encryption of text. The same text and password always give the same
	/// output, so an encrypted value can be compared with another.
	/// </summary>
	public class EncDec
	{
		static readonly byte[] salt = Encoding.ASCII.GetBytes("Radeo.Utilities.EncDec");

		static SymmetricAlgorithm CreateAlgorithm(string password)
		{
			Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password ?? "", salt, 1000);
			Aes aes = Aes.Create();
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			aes.Key = kdf.GetBytes(32);
			aes.IV = kdf.GetBytes(16);
			return aes;
		}

		/// <summary>Encrypts the text with a key made from the password; the result is base64.</summary>
		public static string Encrypt(string clearText, string password)
		{
			if (clearText == null)
				return null;
			using (SymmetricAlgorithm alg = CreateAlgorithm(password))
			using (ICryptoTransform enc = alg.CreateEncryptor())
			{
				byte[] data = Encoding.UTF8.GetBytes(clearText);
				return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
			}
		}

		/// <summary>Reverses Encrypt; a wrong password or damaged text throws CryptographicException.</summary>
		public static string Decrypt(string cipherText, string password)
		{
			if (cipherText == null)
				return null;
			using (SymmetricAlgorithm alg = CreateAlgorithm(password))
			using (ICryptoTransform dec = alg.CreateDecryptor())
			{
				byte[] data = Convert.FromBase64String(cipherText);
				return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
			}
		}

		/// <summary>
		/// Reverses the light encoding a browser can do without a crypto library: the UTF-8 bytes
		/// of the text XORed with the repeated UTF-8 bytes of the key, then base64.
		/// </summary>
		public static string DecryptSimple(string cipherText, string key)
		{
			if (cipherText == null)
				return null;
			byte[] data = Convert.FromBase64String(cipherText);
			byte[] k = Encoding.UTF8.GetBytes(key ?? "");
			if (k.Length > 0)
				for (int i = 0; i < data.Length; i++)
					data[i] ^= k[i % k.Length];
			return Encoding.UTF8.GetString(data);
		}
	}
}
