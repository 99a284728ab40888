/*
 * Abstract receiver for results: a subclass implements Flush, plus ApplyIntPair, ApplyText and
 * ApplyContext, each taking one record object of the matching nested type. The nested record
 * classes are plain field holders with empty constructors. Dispose and the finalizer both reach
 * ReleaseNative for the native object in Handle.
 */
using System;
using System.Runtime.ExceptionServices;

public abstract partial class ResultSinkBase : IDisposable
{
    public class IntPairRecord
    {
        public int X;
        public int Y;
        public IntPairRecord()
        {
        }
    }
    public class TextRecord
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        public string Label;
        public string Caption;
        public TextRecord()
        {
        }
    }
    public class ContextRecord
    {
        public int Index;
        public int Count;
        public int Rank;
        public int Level;
        public long Timestamp;
        public DrasaBex.Aquarius.ManagedNvr.VLIContext Context;
        public ContextRecord()
        {
        }
    }
    internal unsafe NativeNotification* Handle;
    /// <summary>
    /// Each Apply method gets a whole record object rather than separate values, so adding a field
    /// to a record class leaves these signatures unchanged.
    /// </summary>
    public abstract void ApplyIntPair(ResultSinkBase.IntPairRecord record);
    public abstract void ApplyText(ResultSinkBase.TextRecord record);
    public abstract void ApplyContext(ResultSinkBase.ContextRecord record);
    public abstract void Flush();
    ~ResultSinkBase()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
        this.ReleaseNative();
    }
    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            this.DisposeManaged();
        }
        else
        {
            this.ReleaseNative();
        }
    }
    public void Dispose()
    {
        this.DisposeCore(true);
        GC.SuppressFinalize(this);
    }
}
