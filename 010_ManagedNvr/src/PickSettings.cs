/*
 * Holds picking parameters as public fields with constructor defaults: MaxRadius 0.2, Falloff 0.4,
 * SeedIndex -1 and zero elsewhere. It owns no native memory, so DisposeCore, DisposeManaged and
 * ReleaseNative are empty and Dispose only suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

public class PickSettings : IDisposable
{
    /// <summary>
    /// Each member is a different power of two, so options can be combined as bit flags.
    /// </summary>
    public enum PickOptions
    {
        kAuto = 1,
        kSurfacePoint = 32,
        kGetLoadedMaskObjectID  = 64,
        kPolyps = 8,
        kCoronary = 16
    }
    public short Mode;
    public float Bias;
    public float MinRadius;
    public float MaxRadius;
    public float Falloff;
    public int MaxCount;
    public int SeedIndex;
    public int Stride;
    public float OffsetX;
    public float OffsetY;
    public float OffsetZ;
    public PickSettings()
    {
        Bias = 0f;
        MinRadius = 0f;
        MaxRadius = 0.2f;
        Falloff = 0.4f;
        MaxCount = 0;
        SeedIndex = -1;
        Mode = 0;
        Stride = 0;
        OffsetZ = 0f;
        OffsetY = 0f;
        OffsetX = 0f;
    }
    ~PickSettings()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
    }
    private void ReleaseNative()
    {
    }
    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore(bool disposing)
    {
    }
    public void Dispose()
    {
        this.DisposeCore(true);
        GC.SuppressFinalize(this);
    }
}
