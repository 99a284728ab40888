/*
 * Wraps a filming job handle: state, progress and cancel calls go straight to Module1, and
 * GetJobRecord wraps the job's record in a RecordItem. Dispose frees the handle through
 * ReleaseNative.
 */
using System;

public partial class FilmingJob : IDisposable
{
    internal unsafe FilmingHandle* handle;

    public unsafe RecordItem GetJobRecord()
    {
        RecordItemHandle* record = Module1.FilmingGetJobRecord(this.handle);
        if (record == null)
        {
            return null;
        }
        // The record is wrapped through the pointer constructor, which leaves owned false, so
        // disposing the RecordItem does not free it.
        return new RecordItem(record);
    }

    public unsafe int GetState(int index)
    {
        return Module1.FilmingGetState(this.handle, index);
    }

    public unsafe int SetState(int state)
    {
        return Module1.FilmingSetState(this.handle, state);
    }

    public unsafe int GetProgress()
    {
        return Module1.FilmingGetProgress(this.handle);
    }

    public unsafe void Cancel()
    {
        Module1.FilmingCancel(this.handle);
    }

    protected virtual void Dispose35(bool disposing)
    {
        this.ReleaseNative();
    }

    public void Dispose()
    {
        this.Dispose35(true);
        GC.SuppressFinalize(this);
    }

    public enum _filmingStatus
    {
        kSending = 1,
        kQueued = 2,
        kPrinting = 3,
        kDone = 4,
        kCancelled = 5,
        kError = -33,
    }
}
