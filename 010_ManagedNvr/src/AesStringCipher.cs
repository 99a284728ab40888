/*
 * Static string encryption and decryption built on Aes256Cipher. Each call creates a fresh cipher,
 * runs Initialize, and goes on to Encrypt or Decrypt only when Initialize returns 1; any other
 * code is returned unchanged and output is left untouched. Results follow ResultCode: 1 means
 * success, and zero or a negative value means failure. The public pair take no key; they get the
 * key and vector from the parameterless calls a() and b(). The private With variants take both
 * from the caller.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

public partial class AesStringCipher
{
	/// <summary>
	/// Initialize, Encrypt and Decrypt return these as plain ints, so callers test for 1, not 0, to
	/// detect success.
	/// </summary>
	public enum ResultCode
	{
		OK = 1,
		Error = 0,
		Error_WrongKey = -1,
		Error_KeyLength = -2,
		Error_KeyBit = -3,
		Error_CryptAcquireContext = -4,
		Error_CryptImportKey = -5,
		Error_CryptSetKeyParam_Padding = -6,
		Error_CryptSetKeyParam_Iv = -7,
		Error_CryptSetKeyParam_Mode = -8,
		Error_CryptEncrypt = -9,
		Error_CryptDecrypt = -10
	}

	private static int DecryptWith(string input, ref string output, string key, string initVector)
	{
		int num;
		CipherBase cipher = new Aes256Cipher();
		num = cipher.Initialize(key, initVector);
		if (num != 1)
		{
			return num;
		}
		return cipher.Decrypt(input, ref output);
	}

	public static int Decrypt(string input, ref string output)
	{
		int num;
		CipherBase cipher;
		string text;
		string text2 = a();
		text = b();
		cipher = new Aes256Cipher();
		num = cipher.Initialize(text, text2);
		int result;
		if (num != 1)
		{
			result = num;
		}
		else
		{
			result = cipher.Decrypt(input, ref output);
		}
		return result;
	}

	private static int EncryptWith(string input, ref string output, string key, string initVector)
	{
		int num;
		CipherBase cipher = new Aes256Cipher();
		num = cipher.Initialize(key, initVector);
		if (num != 1)
		{
			return num;
		}
		return cipher.Encrypt(input, ref output);
	}

	public static int Encrypt(string input, ref string output)
	{
		int num;
		CipherBase cipher;
		string text;
		string text2 = a();
		text = b();
		cipher = new Aes256Cipher();
		num = cipher.Initialize(text, text2);
		int result;
		if (num != 1)
		{
			result = num;
		}
		else
		{
			result = cipher.Encrypt(input, ref output);
		}
		return result;
	}
}
