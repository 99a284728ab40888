/*
 * Reads typed values from one row of a DbTable by column key: each getter finds the column through
 * the table, then reads the cell and converts its ToString text.
 */
using System;

public class DbRowReader : IDisposable
{
    private DbTable row;
    private int rowIndex;

    internal DbRowReader(DbTable _row, int _rowIndex)
    {
        row = _row;
        rowIndex = _rowIndex;
    }

    public string GetText(string key)
    {
        DbColumn c = row.find(key);

        // An unknown key yields null here, and 0 or 0.0 in the numeric getters, rather than an
        // exception.
        if (c == null)
        {
            return null;
        }

        return c.ReadValue(row, rowIndex).ToString();
    }

    public int GetInt(string key)
    {
        DbColumn c = row.find(key);

        if (c == null)
        {
            return 0;
        }

        // Parsing goes through the cell's text, so non-numeric text throws FormatException.
        return Int32.Parse(c.ReadValue(row, rowIndex).ToString());
    }

    public double GetDouble(string key)
    {
        DbColumn c = row.find(key);

        if (c == null)
        {
            return 0.0;
        }

        return Double.Parse(c.ReadValue(row, rowIndex).ToString());
    }

    protected virtual void Dispose40(bool disposing)
    {
        row = null;
    }

    public void Dispose()
    {
        Dispose40(true);
        GC.SuppressFinalize(this);
    }
}
