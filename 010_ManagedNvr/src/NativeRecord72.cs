/*
 * A 72-byte sequential layout mirroring a native class, with no managed fields. CopyFrom passes
 * the target, then the source, to Module1.b.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass, UnsafeValueType]
internal struct NativeRecord72
{
	[SpecialName]
	public unsafe static void CopyFrom(NativeRecord72* target, NativeRecord72* source)
	{
		Module1.b(target, source);
	}
}
