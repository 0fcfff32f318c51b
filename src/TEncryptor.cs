using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Save-file encryption: AES-GCM with a key derived from the key string, as Base64 text of nonce, tag
/// and cipher text. Text not made with the same key fails its tag check and throws.
/// </summary>
public class TEncryptor
{
	protected const int NONCE_SIZE = 12;
	protected const int TAG_SIZE = 16;
	
	public static string encryptAndEncodeToBase64(string data, string key)
	{
		byte[] plain = Encoding.UTF8.GetBytes(data);
		byte[] result = new byte[NONCE_SIZE + TAG_SIZE + plain.Length];
		RandomNumberGenerator.Fill(result.AsSpan(0, NONCE_SIZE));
		using (AesGcm aes = new AesGcm(deriveKey(key), TAG_SIZE))
		{
			aes.Encrypt(result.AsSpan(0, NONCE_SIZE), plain, result.AsSpan(NONCE_SIZE + TAG_SIZE), result.AsSpan(NONCE_SIZE, TAG_SIZE));
		}
		return Convert.ToBase64String(result);
	}
	
	public static string decryptAndDecodeFromBase64(string data, string key)
	{
		byte[] bytes = Convert.FromBase64String(data);
		byte[] plain = new byte[bytes.Length - NONCE_SIZE - TAG_SIZE];
		using (AesGcm aes = new AesGcm(deriveKey(key), TAG_SIZE))
		{
			aes.Decrypt(bytes.AsSpan(0, NONCE_SIZE), bytes.AsSpan(NONCE_SIZE + TAG_SIZE), bytes.AsSpan(NONCE_SIZE, TAG_SIZE), plain);
		}
		return Encoding.UTF8.GetString(plain);
	}
	
	protected static byte[] deriveKey(string key)
	{
		return SHA256.HashData(Encoding.UTF8.GetBytes(key));
	}
}
