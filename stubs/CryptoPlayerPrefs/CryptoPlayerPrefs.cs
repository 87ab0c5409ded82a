// Stand-in for the CryptoPlayerPrefs plug-in: PlayerPrefs with keys hashed with the salt and values AES-encrypted with a key derived from it.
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

	private static int salt = DefaultSalt;

	static CryptoPlayerPrefs()
	{
		Host.Resetting += delegate {
			salt = DefaultSalt;
		};
	}

	public static void setSalt(int s)
	{
		salt = s;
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

	private static byte[] Key()
	{
		return SHA256.HashData(Encoding.UTF8.GetBytes("CryptoPlayerPrefs:" + salt.ToString(System.Globalization.CultureInfo.InvariantCulture)));
	}

	private static string Encrypt(string value)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key();
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
			byte[] data = new byte[IvLength + cipher.Length];
			aes.IV.CopyTo(data, 0);
			cipher.CopyTo(data, IvLength);
			return Convert.ToBase64String(data);
		}
	}

	private static string Decrypt(string stored)
	{
		try
		{
			byte[] data = Convert.FromBase64String(stored);
			using (Aes aes = Aes.Create())
			{
				aes.Key = Key();
				return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(IvLength), data.AsSpan(0, IvLength)));
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is CryptographicException)
		{
			return null;
		}
	}
}
