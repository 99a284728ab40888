/*
 * Wraps a table's data and hands out DbRowReader objects on its rows; disposing the table releases
 * the data through ReleaseNative.
 */
using System;
using System.Collections.Generic;

public partial class DbTable : IDisposable
{
    internal unsafe DbTableHandle* _native;
    protected IList<DbColumn> _columns;
    unsafe sbyte* pBuf;
    private ResponseItem _response;

    public IList<DbColumn> Columns
    {
        get
        {
            return _columns;
        }
    }

    public static unsafe DbTable Empty
    {
        // Builds a new instance on every read, from a null pointer and 0.
        get { return new DbTable(null, 0); }
    }

    public DbRowReader GetRow(int rowIndex)
    {
        return new DbRowReader(this, rowIndex);
    }

    protected virtual void Dispose39(bool disposing)
    {
        this.ReleaseNative();
    }

    public void Dispose()
    {
        this.Dispose39(true);
        GC.SuppressFinalize(this);
    }
}
