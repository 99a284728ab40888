/*
 * Takes ownership of a native program pointer and reads its vertex, fragment, geometry and compute
 * sources, link log and uniform count through native getters. Dispose destroys the program, frees
 * its 332 bytes and clears the pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper for a native program; exposes its sources, link log and uniform count.
/// </summary>
public class ProgramInfo : IDisposable
{
    internal unsafe NativeProgram* Program;
    internal bool OwnsHandle;

    public unsafe ProgramInfo(NativeProgram* program)
    {
        Program = program;
        // Every instance built here owns its program, so disposal destroys it.
        OwnsHandle = true;
    }

    private void DisposedHandling()
    {
        ReleaseNative();
    }

    private unsafe void ReleaseNative()
    {
        NativeProgram* program = Program;
        // Destroy and free are skipped for a null or unowned pointer, but Program is cleared
        // either way, so a second Dispose does nothing.
        if (program != null && OwnsHandle)
        {
            NativeMethods.DestroyProgram(program);
            NativeMethods.Free((void*)program, 332u);
        }
        Program = null;
    }

    public unsafe string GetVertexSource()
    {
        // The getters pass Program without a null check, so after Dispose they hand null to native
        // code.
        return NativeMethods.ToManagedString(NativeMethods.GetProgramVertexSource(Program));
    }

    public unsafe string GetFragmentSource()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetProgramFragmentSource(Program));
    }

    public unsafe string GetGeometrySource()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetProgramGeometrySource(Program));
    }

    public unsafe string GetComputeSource()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetProgramComputeSource(Program));
    }

    public unsafe string GetLinkLog()
    {
        return NativeMethods.ToManagedString(NativeMethods.GetProgramLinkLog(Program));
    }

    public unsafe int GetUniformCount()
    {
        return NativeMethods.GetProgramUniformCount(Program);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DisposedHandling();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        DisposeCore(true);
        GC.SuppressFinalize(this);
    }
}
