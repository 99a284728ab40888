/*
 * Describes one DbTable column by key, type and position; the setters are internal, so only code
 * in this assembly fills them.
 */
using System;

public class DbColumn
{
    private string _key;
    private DrasaBex.Aquarius.ManagedNvr.VLIGenericResponseDBTableColumnType _type;
    private int _index;

    public string Key
    {
        get
        {
            return _key;
        }
        internal set
        {
            _key = value;
        }
    }

    public DrasaBex.Aquarius.ManagedNvr.VLIGenericResponseDBTableColumnType Type
    {
        get
        {
            return _type;
        }
        internal set
        {
            _type = value;
        }
    }

    /// <summary>
    /// Pairs the caller's row index with the stored Index: rowIndex 2 on a column at Index 5 reads
    /// row.GetValue(2, 5).
    /// </summary>
    public object ReadValue(DbTable row, int rowIndex)
    {
        return row.GetValue(rowIndex, _index);
    }

    public int Index
    {
        get
        {
            return _index;
        }
        internal set
        {
            _index = value;
        }
    }

    public DbColumn() { }
}
