// Stand-in for the CryptoPlayerPrefs plug-in: PlayerPrefs with keys hashed and values AES-encrypted, both with the salt.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace ZKWCryptoPlayerPrefs
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace ZKWCPP
{
	internal static class NamespacePlaceholder
	{
	}
}

public static class CryptoPlayerPrefs
{
	private const int DefaultSalt = 0;
	private const int IvLength = 16;
	private const int MacLength = 16;

	private static int salt = DefaultSalt;
	private static byte[] aesKey;
	private static byte[] macKey;

	static CryptoPlayerPrefs()
	{
		Host.Resetting += delegate {
			salt = DefaultSalt;
			aesKey = null;
			macKey = null;
		};
	}

	public static void setSalt(int s)
	{
		if (s != salt)
		{
			salt = s;
			aesKey = null;
			macKey = null;
		}
	}

	public static int GetInt(string key)
	{
		return GetInt(key, 0);
	}

	public static int GetInt(string key, int defaultValue)
	{
		string text = GetString(key, null);
		int value;
		if (text != null && int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
		{
			return value;
		}
		return defaultValue;
	}

	public static void SetInt(string key, int value)
	{
		SetString(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public static string GetString(string key)
	{
		return GetString(key, "");
	}

	public static string GetString(string key, string defaultValue)
	{
		string hashedKey = HashKey(key);
		if (!PlayerPrefs.HasKey(hashedKey))
		{
			return defaultValue;
		}
		string value = Decrypt(PlayerPrefs.GetString(hashedKey));
		return value ?? defaultValue;
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(HashKey(key), Encrypt(value ?? ""));
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(HashKey(key));
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}

	private static string HashKey(string key)
	{
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(salt.ToString(System.Globalization.CultureInfo.InvariantCulture) + ":" + key));
		return Convert.ToHexString(hash).ToLowerInvariant();
	}

	private static void DeriveKeys()
	{
		if (aesKey != null)
		{
			return;
		}
		byte[] password = Encoding.UTF8.GetBytes("CryptoPlayerPrefs:" + salt.ToString(System.Globalization.CultureInfo.InvariantCulture));
		byte[] derivationSalt = SHA256.HashData(BitConverter.GetBytes(salt));
		byte[] keys = Rfc2898DeriveBytes.Pbkdf2(password, derivationSalt, 10000, HashAlgorithmName.SHA256, 64);
		aesKey = new byte[32];
		macKey = new byte[32];
		Buffer.BlockCopy(keys, 0, aesKey, 0, 32);
		Buffer.BlockCopy(keys, 32, macKey, 0, 32);
	}

	private static string Encrypt(string value)
	{
		DeriveKeys();
		using (Aes aes = Aes.Create())
		{
			aes.Key = aesKey;
			aes.GenerateIV();
			byte[] iv = aes.IV;
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), iv);
			byte[] data = new byte[IvLength + cipher.Length + MacLength];
			iv.CopyTo(data, 0);
			cipher.CopyTo(data, IvLength);
			HMACSHA256.HashData(macKey, data.AsSpan(0, IvLength + cipher.Length)).AsSpan(0, MacLength).CopyTo(data.AsSpan(IvLength + cipher.Length));
			return Convert.ToBase64String(data);
		}
	}

	private static string Decrypt(string stored)
	{
		DeriveKeys();
		try
		{
			byte[] data = Convert.FromBase64String(stored);
			int signedLength = data.Length - MacLength;
			int cipherLength = signedLength - IvLength;
			if (cipherLength <= 0 || cipherLength % 16 != 0)
			{
				return null;
			}
			byte[] mac = HMACSHA256.HashData(macKey, data.AsSpan(0, signedLength));
			if (!CryptographicOperations.FixedTimeEquals(data.AsSpan(signedLength), mac.AsSpan(0, MacLength)))
			{
				return null;
			}
			using (Aes aes = Aes.Create())
			{
				aes.Key = aesKey;
				return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(IvLength, cipherLength), data.AsSpan(0, IvLength)));
			}
		}
		catch (FormatException)
		{
			return null;
		}
		catch (CryptographicException)
		{
			return null;
		}
	}
}
