/*
 * An opaque 8-byte native layout with no managed fields. CopyFrom and Release take raw pointers
 * and forward them to native routines, target before source for the copy.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeRecord8
{
	[SpecialName]
	public unsafe static void CopyFrom(NativeRecord8* target, NativeRecord8* source)
	{
		Module1.a(target, source);
	}

	[SpecialName]
	public unsafe static void Release(NativeRecord8* record)
	{
		Module1.b(record);
	}
}
