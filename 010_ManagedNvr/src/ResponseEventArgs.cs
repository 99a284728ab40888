/*
 * Event data holding its own ResponseItem clone: the constructor and Copy each clone, TakeResponse
 * hands the item to the caller, and Dispose disposes whatever item is still held.
 */
using System;

public class ResponseEventArgs : EventArgs, IDisposable
{
    private ResponseItem _response;

    internal ResponseEventArgs(ResponseItem _resp)
    {
        _response = _resp.Clone() as ResponseItem;
    }

    internal ResponseEventArgs Copy()
    {
        return new ResponseEventArgs(_response);
    }

    private void ReleaseResponse()
    {
        ResponseItem _resp = _response;
        if (_resp != null) {
            ((IDisposable)_resp).Dispose();
            _response = null;
        }
    }

    public ResponseItem TakeResponse()
    {
        ResponseItem _resp = _response;
        // Clearing the field transfers ownership, so a later Dispose does not dispose the item the
        // caller now holds.
        _response = null;
        return _resp;
    }

    protected virtual void Dispose42(bool disposing)
    {
        if (disposing)
        {
            ReleaseResponse();
        }
    }

    public void Dispose()
    {
        Dispose42(true);
        GC.SuppressFinalize(this);
    }
}
