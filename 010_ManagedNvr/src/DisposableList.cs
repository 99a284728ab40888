/*
 * Collects ResponseItem objects and disposes them together: Dispose disposes each non-null item in
 * list order, then empties the list, which still accepts later Add calls.
 */
using System;
using System.Collections.Generic;

public class DisposableList : IDisposable
{
    private List<ResponseItem> mItems;

    internal DisposableList()
    {
        mItems = new List<ResponseItem>();
    }

    internal void Add(ResponseItem item)
    {
        mItems.Add(item);
    }

    private void ReleaseAll()
    {
        int cnt = 0;
        // The loop rereads Count on each pass, and this guard skips it for an empty list.
        if (0 < this.mItems.Count)
        {
            do
            {
                IDisposable disposable = this.mItems[cnt];
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                cnt = cnt + 1;
            }
            while (cnt < mItems.Count);
        }
        this.mItems.Clear();
    }

    /// <summary>
    /// Returns the live list, so changes made through it affect what Dispose releases.
    /// </summary>
    public List<ResponseItem> Items
    {
        get
        {
            return this.mItems;
        }
    }

    protected virtual void Dispose37(bool disposing)
    {
        ReleaseAll();
    }

    public void Dispose()
    {
        Dispose37(true);
        GC.SuppressFinalize(this);
    }
}
