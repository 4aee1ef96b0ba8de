using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES-256 (CBC) for saved values: the key is the SHA-256 of the key string, and a random IV is
/// kept in front of the cipher text, all in Base64. Decrypt throws on anything it cannot decrypt.
/// </summary>
public static class AES
{
    public static string Encrypt(string text, string key)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }
    }

    public static string Decrypt(string text, string key)
    {
        byte[] data = Convert.FromBase64String(text);
        if (data.Length <= 16)
            throw new CryptographicException("No cipher text");
        using (Aes aes = Aes.Create())
        {
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            byte[] plain = aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16));
            return new UTF8Encoding(false, true).GetString(plain);
        }
    }
}
