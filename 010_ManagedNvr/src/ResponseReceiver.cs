/*
 * Wraps each incoming response handle in a ResponseItem, passes it to the notifier's
 * NotifyDeleted, and disposes the wrapper in a finally block even if notification throws.
 */
using System;

internal class ResponseReceiver
{
    private NvrNotifier _notifier;

    public ResponseReceiver(NvrNotifier notifier)
    {
        _notifier = notifier;
    }

    public unsafe void Receive(ResponseHandle* inResponse)
    {
        ResponseItem response = null;
        try
        {
            response = new ResponseItem(inResponse);
            _notifier.NotifyDeleted(response);
        }
        finally
        {
            if (response != null)
                ((IDisposable)response).Dispose();
        }
    }

    internal void Release()
    {
        _notifier.Release();
        _notifier = null;
    }
}
