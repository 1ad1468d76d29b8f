using UnityEngine;
using System.Text;
using System.Security.Cryptography;


/// <summary>
/// AES cryption.
/// </summary>
public class AESCryption
{
	/// <summary>
	/// A 256-bit block means the IV below must also be 32 bytes.
	/// </summary>
	private const int BLOCK_SIZE = 256;
	private const int KEY_SIZE = 256;

	/// <summary>
	/// Encryption the specified data.
	/// </summary>
	/// <param name="data">Data.</param>
	public static byte[] Encryption(byte[] data)
	{
		var config = Resources.Load<AESConfig>("AESConfig");

		// Rijndael Cryption
		var rijndael = new RijndaelManaged();
		rijndael.KeySize = KEY_SIZE;
		rijndael.BlockSize = BLOCK_SIZE;
		// Encryption and Decryption must use the same salt, password and iteration count, or
		// decryption fails or returns different bytes.
		var keyData = Encoding.UTF8.GetBytes(config.Salt);

		// Key 32 bytes	= 256 bits
		// IV 32 bytes	= 256 bits
		var deriveBytes = new Rfc2898DeriveBytes(config.Password, keyData);
		deriveBytes.IterationCount = 1000;	// 反復回数指定

		// Key is taken first and IV second from the same stream: 256/8 = 32 bytes each. Decryption
		// must read them in the same order.
		rijndael.Key = deriveBytes.GetBytes(rijndael.KeySize / 8);
		// The IV comes from the password too, so the same data always encrypts to the same bytes.
		rijndael.IV = deriveBytes.GetBytes(rijndael.BlockSize / 8);

		// crypto
		ICryptoTransform encryptor = rijndael.CreateEncryptor();
		byte[] encrypted = encryptor.TransformFinalBlock(data, 0, data.Length);
		encryptor.Dispose();

		return encrypted;
	}
	/// <summary>
	/// Decryption the specified data.
	/// </summary>
	/// <param name="data">Data.</param>
	public static byte[] Decryption(byte[] data)
	{
		var config = Resources.Load<AESConfig>("AESConfig");

		// Rijndael Cryption
		var rijndael = new RijndaelManaged();
		rijndael.KeySize = KEY_SIZE;
		rijndael.BlockSize = BLOCK_SIZE;
		var keyData = Encoding.UTF8.GetBytes(config.Salt);

		// Key 32 bytes	= 256 bits
		// IV 32 bytes	= 256 bits
		var deriveBytes = new Rfc2898DeriveBytes(config.Password, keyData);
		deriveBytes.IterationCount = 1000;	// 反復回数指定

		rijndael.Key = deriveBytes.GetBytes(rijndael.KeySize / 8);
		rijndael.IV = deriveBytes.GetBytes(rijndael.BlockSize / 8);

		// crypto
		ICryptoTransform encryptor = rijndael.CreateDecryptor();
		// Data that was not made by Encryption with the same config throws a
		// CryptographicException on the padding.
		byte[] decrypted = encryptor.TransformFinalBlock(data, 0, data.Length);
		encryptor.Dispose();

		return decrypted;
    }
}
