/*
 * Encrypts and decrypts the wizard's settings file with a password. The key comes from the
 * password and a random salt through PBKDF2 (Rfc2898DeriveBytes); the data is AES-256 in CBC mode
 * and is followed by an HMAC-SHA256 over everything before it. The encrypted file is
 *   salt (16 bytes) | IV (16 bytes) | cipher text | HMAC (32 bytes).
 * DecryptFile checks the HMAC before it writes anything, so a wrong password or a damaged file
 * throws a CryptographicException and leaves the destination file untouched.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace HAVAFullSetup.Encrypt
{
	public class ClassEncrypt
	{
		const int SALT_SIZE		= 16;
		const int IV_SIZE		= 16;
		const int KEY_SIZE		= 32;
		const int MAC_SIZE		= 32;
		const int ITERATIONS	= 10000;

		/// <summary>
		/// Writes strDestinationFile as the encrypted form of strSourceFile, replacing any file of
		/// that name.
		/// </summary>
		public static void EncryptFile(string strSourceFile, string strDestinationFile, string strPassword)
		{
			byte[] arrPlain = File.ReadAllBytes(strSourceFile);
			byte[] arrSalt = new byte[SALT_SIZE];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(arrSalt);
			}

			byte[] arrKey, arrMacKey;
			DeriveKeys(strPassword, arrSalt, out arrKey, out arrMacKey);

			using (Aes aes = Aes.Create())
			{
				aes.Key = arrKey;
				aes.GenerateIV();
				byte[] arrCipher;
				using (ICryptoTransform encryptor = aes.CreateEncryptor())
				{
					arrCipher = encryptor.TransformFinalBlock(arrPlain, 0, arrPlain.Length);
				}

				byte[] arrFile = new byte[SALT_SIZE + IV_SIZE + arrCipher.Length + MAC_SIZE];
				Buffer.BlockCopy(arrSalt, 0, arrFile, 0, SALT_SIZE);
				Buffer.BlockCopy(aes.IV, 0, arrFile, SALT_SIZE, IV_SIZE);
				Buffer.BlockCopy(arrCipher, 0, arrFile, SALT_SIZE + IV_SIZE, arrCipher.Length);
				using (HMACSHA256 hmac = new HMACSHA256(arrMacKey))
				{
					byte[] arrMac = hmac.ComputeHash(arrFile, 0, arrFile.Length - MAC_SIZE);
					Buffer.BlockCopy(arrMac, 0, arrFile, arrFile.Length - MAC_SIZE, MAC_SIZE);
				}
				File.WriteAllBytes(strDestinationFile, arrFile);
			}
		}

		/// <summary>
		/// Writes strDestinationFile as the decrypted form of strSourceFile. Throws a
		/// CryptographicException, writing nothing, when the password is wrong or the file is not
		/// one EncryptFile wrote.
		/// </summary>
		public static void DecryptFile(string strSourceFile, string strDestinationFile, string strPassword)
		{
			byte[] arrFile = File.ReadAllBytes(strSourceFile);
			if (arrFile.Length < SALT_SIZE + IV_SIZE + MAC_SIZE)
				throw new CryptographicException("The encrypted file is too short.");

			byte[] arrSalt = new byte[SALT_SIZE];
			Buffer.BlockCopy(arrFile, 0, arrSalt, 0, SALT_SIZE);
			byte[] arrKey, arrMacKey;
			DeriveKeys(strPassword, arrSalt, out arrKey, out arrMacKey);

			using (HMACSHA256 hmac = new HMACSHA256(arrMacKey))
			{
				byte[] arrMac = hmac.ComputeHash(arrFile, 0, arrFile.Length - MAC_SIZE);
				// Every byte is compared, so the time taken does not tell where they differ.
				int iDiff = 0;
				for (int i = 0; i < MAC_SIZE; i++)
					iDiff |= arrMac[i] ^ arrFile[arrFile.Length - MAC_SIZE + i];
				if (iDiff != 0)
					throw new CryptographicException("Wrong password or damaged file.");
			}

			using (Aes aes = Aes.Create())
			{
				byte[] arrIV = new byte[IV_SIZE];
				Buffer.BlockCopy(arrFile, SALT_SIZE, arrIV, 0, IV_SIZE);
				aes.Key = arrKey;
				aes.IV = arrIV;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					byte[] arrPlain = decryptor.TransformFinalBlock(arrFile, SALT_SIZE + IV_SIZE,
						arrFile.Length - SALT_SIZE - IV_SIZE - MAC_SIZE);
					File.WriteAllBytes(strDestinationFile, arrPlain);
				}
			}
		}

		/// <summary>
		/// The AES key and the HMAC key, both drawn from the password and salt.
		/// </summary>
		private static void DeriveKeys(string strPassword, byte[] arrSalt, out byte[] arrKey, out byte[] arrMacKey)
		{
			using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(strPassword, arrSalt, ITERATIONS))
			{
				arrKey = pbkdf2.GetBytes(KEY_SIZE);
				arrMacKey = pbkdf2.GetBytes(KEY_SIZE);
			}
		}
	}
}
