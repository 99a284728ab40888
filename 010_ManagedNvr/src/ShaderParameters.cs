/*
 * Wraps a native parameter block through Handle, with setters and getters for index, flags, mode,
 * layer, channel, several float values, a 16-bit word and a packed value. Each call reads Handle
 * once into a local, tests it for null, and then calls the native function. Integer setters narrow
 * their argument to ushort or byte before the call. When Handle is null, the getters return a
 * fallback: -1 for the integer getters, and 0 for the float getters and GetPacked.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed accessors for a native parameter block; every call is ignored while no block is attached.
/// </summary>
public partial class ShaderParameters : IDisposable
{
    /// <summary>
    /// Null means no block is attached, and every accessor checks it before use.
    /// </summary>
    internal unsafe NativeParameters* Handle;

    private void DisposedHandling()
    {
        ReleaseNative();
    }

    /// <summary>
    /// Returns 0 when the value was passed on and -1 when no block is attached. The cast to ushort
    /// keeps only the low 16 bits, so 70000 is stored as 4464.
    /// </summary>
    public unsafe int SetIndex(int value)
    {
        int result = -1;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterIndex(parameters, (ushort)value);
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// In the default unchecked context, the cast to byte keeps the low 8 bits: SetFlags(300)
    /// passes 44 and SetFlags(-1) passes 255. SetMode, SetLayer and SetChannel narrow the same way.
    /// </summary>
    public unsafe void SetFlags(int value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterFlags(parameters, (byte)value);
        }
    }

    public unsafe void SetMode(int value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterMode(parameters, (byte)value);
        }
    }

    public unsafe void SetLayer(int value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterLayer(parameters, (byte)value);
        }
    }

    public unsafe void SetChannel(int value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterChannel(parameters, (byte)value);
        }
    }

    /// <summary>
    /// Float setters pass the value unchanged and report nothing back. With no block attached the
    /// value is simply dropped.
    /// </summary>
    public unsafe void SetScale(float value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterScale(parameters, value);
        }
    }

    public unsafe void SetOffset(float value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterOffset(parameters, value);
        }
    }

    public unsafe void SetAlpha(float value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterAlpha(parameters, value);
        }
    }

    public unsafe void SetGamma(float value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterGamma(parameters, value);
        }
    }

    public unsafe void SetBias(float value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterBias(parameters, value);
        }
    }

    public unsafe void SetThreshold(float value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterThreshold(parameters, value);
        }
    }

    public unsafe void SetOpacity(float value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterOpacity(parameters, value);
        }
    }

    /// <summary>
    /// The ushort is widened to uint for the native call, so the value passed always lies between 0
    /// and 65535.
    /// </summary>
    public unsafe void SetWordValue(ushort value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterWordValue(parameters, (uint)value);
        }
    }

    public unsafe void SetSoftness(float value)
    {
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            NativeMethods.SetParameterSoftness(parameters, value);
        }
    }

    public unsafe int GetIndex()
    {
        int result = -1;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterIndex(parameters);
        }
        return result;
    }

    /// <summary>
    /// Like GetIndex, the getters GetFlags, GetMode, GetLayer and GetChannel return -1 without
    /// calling native code when no block is attached.
    /// </summary>
    public unsafe int GetFlags()
    {
        int result = -1;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterFlags(parameters);
        }
        return result;
    }

    public unsafe int GetMode()
    {
        int result = -1;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterMode(parameters);
        }
        return result;
    }

    public unsafe int GetLayer()
    {
        int result = -1;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterLayer(parameters);
        }
        return result;
    }

    public unsafe int GetChannel()
    {
        int result = -1;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterChannel(parameters);
        }
        return result;
    }

    public unsafe float GetScale()
    {
        // 0f is both the detached result and a possible real value, so callers cannot tell the two
        // apart from the return value alone.
        float result = 0f;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterScale(parameters);
        }
        return result;
    }

    public unsafe float GetOffset()
    {
        float result = 0f;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterOffset(parameters);
        }
        return result;
    }

    public unsafe float GetAlpha()
    {
        float result = 0f;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterAlpha(parameters);
        }
        return result;
    }

    public unsafe float GetGamma()
    {
        float result = 0f;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterGamma(parameters);
        }
        return result;
    }

    public unsafe float GetBias()
    {
        float result = 0f;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterBias(parameters);
        }
        return result;
    }

    public unsafe float GetThreshold()
    {
        float result = 0f;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterThreshold(parameters);
        }
        return result;
    }

    public unsafe float GetOpacity()
    {
        float result = 0f;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterOpacity(parameters);
        }
        return result;
    }

    public unsafe float GetSoftness()
    {
        float result = 0f;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = NativeMethods.GetParameterSoftness(parameters);
        }
        return result;
    }

    /// <summary>
    /// The native uint goes through int and back to uint. Both casts keep the bit pattern, so
    /// 0xFFFFFFFF comes back unchanged. A detached wrapper returns 0.
    /// </summary>
    public unsafe uint GetPacked()
    {
        int result = 0;
        NativeParameters* parameters = Handle;
        if (parameters != null)
        {
            result = (int)NativeMethods.GetParameterPacked(parameters);
        }
        return (uint)result;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches reach ReleaseNative, either directly or through DisposedHandling.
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
        // Tells the runtime not to run a finalizer for this object, since ReleaseNative has
        // already been called.
        GC.SuppressFinalize(this);
    }
}
