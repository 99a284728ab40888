using System;
using System.Configuration;
using System.Text;

internal partial class Aes256Cipher
{
    /// <summary>
    /// Key and IV are hex strings (64 and 32 digits for AES-256 with 128-bit blocks). The crypto
    /// context and key handles are freed by CipherBase.FreeHandles.
    /// </summary>
    public override int Initialize(string key, string initVector)
    {
        FreeHandles();
        if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(initVector))
        {
            return (int)AesStringCipher.ResultCode.Error_WrongKey;
        }
        byte[] keyBytes;
        byte[] ivBytes;
        try
        {
            keyBytes = FromHexString(key);
            ivBytes = FromHexString(initVector);
        }
        catch (FormatException)
        {
            return (int)AesStringCipher.ResultCode.Error_WrongKey;
        }
        if (keyBytes.Length * 8 != keyBitLength)
        {
            return (int)AesStringCipher.ResultCode.Error_KeyLength;
        }
        if (!Module1.CryptAcquireContext(out contextHandle))
        {
            return (int)AesStringCipher.ResultCode.Error_CryptAcquireContext;
        }
        if (!Module1.CryptImportKey(contextHandle, keyBytes, out keyHandle))
        {
            return (int)AesStringCipher.ResultCode.Error_CryptImportKey;
        }
        if (ivBytes.Length * 8 != blockBitLength || !Module1.CryptSetKeyParamIv(keyHandle, ivBytes))
        {
            return (int)AesStringCipher.ResultCode.Error_CryptSetKeyParam_Iv;
        }
        return (int)AesStringCipher.ResultCode.OK;
    }

    /// <summary>
    /// UTF-8 text in, uppercase hex of the AES-CBC (PKCS#7) cipher text out.
    /// </summary>
    public override int Encrypt(string input, ref string output)
    {
        byte[] data = Module1.CryptEncrypt(keyHandle, Encoding.UTF8.GetBytes(input ?? string.Empty));
        if (data == null)
        {
            return (int)AesStringCipher.ResultCode.Error_CryptEncrypt;
        }
        output = ToHexString(data);
        return (int)AesStringCipher.ResultCode.OK;
    }

    public override int Decrypt(string input, ref string output)
    {
        byte[] data;
        try
        {
            data = Module1.CryptDecrypt(keyHandle, FromHexString(input ?? string.Empty));
        }
        catch (FormatException)
        {
            data = null;
        }
        if (data == null)
        {
            return (int)AesStringCipher.ResultCode.Error_CryptDecrypt;
        }
        output = Encoding.UTF8.GetString(data);
        return (int)AesStringCipher.ResultCode.OK;
    }
}

public partial class AesStringCipher
{
    /// <summary>
    /// The initialisation vector: not built into this library; the calling program's configuration
    /// gives it (appSettings key "AesStringCipher.IV", hex). Null when not configured.
    /// </summary>
    private static string a()
    {
        return ConfigurationManager.AppSettings["AesStringCipher.IV"];
    }

    /// <summary>
    /// The key: from the calling program's configuration (appSettings key "AesStringCipher.Key",
    /// hex). Null when not configured, which Initialize refuses.
    /// </summary>
    private static string b()
    {
        return ConfigurationManager.AppSettings["AesStringCipher.Key"];
    }
}
