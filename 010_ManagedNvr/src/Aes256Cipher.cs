using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

/// <summary>
/// Sets a 256-bit key and 128-bit block size; its Initialize, Encrypt and Decrypt overrides are in
/// Aes256Cipher.Crypt.cs.
/// </summary>
internal partial class Aes256Cipher : CipherBase
{
	private int keyBitLength;

	private int blockBitLength;

	public Aes256Cipher()
	{
		bool flag = false;
		try
		{
			keyBitLength = 256;
			blockBitLength = 128;
			flag = true;
		}
		finally
		{
			// Releases any handles if a field assignment fails during construction.
			if (!flag)
			{
				base.Dispose46(true);
			}
		}
	}
}
