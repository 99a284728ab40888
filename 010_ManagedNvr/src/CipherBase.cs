/*
 * Base for ciphers that hold two native handles, a context and a key, which FreeHandles releases
 * when the object is disposed. The virtual Initialize, Encrypt and Decrypt return 0 unless a
 * subclass overrides them. The two static helpers convert between byte arrays and hex text.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

internal class CipherBase : IDisposable
{
	protected uint contextHandle;

	protected uint keyHandle;

	public CipherBase()
	{
		contextHandle = 0u;
		keyHandle = 0u;
	}

	private void Destroy()
	{
		FreeHandles();
	}

	public virtual int Initialize(string key, string initVector)
	{
		return 0;
	}

	public virtual int Decrypt(string input, ref string output)
	{
		return 0;
	}

	public virtual int Encrypt(string input, ref string output)
	{
		return 0;
	}

	/// <summary>
	/// Releases the key before the context and zeroes each handle, so a second call or a second
	/// Dispose finds zeros and releases nothing.
	/// </summary>
	protected void FreeHandles()
	{
		uint value;
		uint value2 = keyHandle;
		if (value2 != 0)
		{
			Module1.aan((uint)value2);
			keyHandle = 0u;
		}
		value = contextHandle;
		if (value != 0)
		{
			Module1.a((uint)value, 0u);
			contextHandle = 0u;
		}
	}

	/// <summary>
	/// Writes two uppercase digits per byte with no separator: {0x0A, 0xFF} gives "0AFF", and an
	/// empty array gives an empty string.
	/// </summary>
	protected static string ToHexString(byte[] data)
	{
		int num = 0;
		StringBuilder stringBuilder = new StringBuilder();
		num = 0;
		if (num < data.Length)
		{
			do
			{
				byte b = data[num];
				stringBuilder.Append(b.ToString("X2"));
				num++;
			}
			while (num < data.Length);
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Reads length/2 pairs, so an odd trailing character is dropped: "ABC" yields {0xAB}. A pair
	/// that is not hex makes Convert.ToByte throw.
	/// </summary>
	protected static byte[] FromHexString(string hex)
	{
		int num = 0;
		byte[] array = new byte[hex.Length / 2];
		num = 0;
		if (num < array.Length)
		{
			do
			{
				array[num] = Convert.ToByte(hex.Substring(num << 1, 2), 16);
				num++;
			}
			while (num < array.Length);
		}
		return array;
	}

	protected virtual void Dispose46([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			FreeHandles();
		}
	}

	public void Dispose()
	{
		Dispose46(true);
		GC.SuppressFinalize(this);
	}
}
