/*
 * Gives each native wrapper its constructor and ReleaseNative, plus a few data helpers. Most
 * ReleaseNative methods pass the pointer to NativeClient.Release and then null the field, so a
 * second call sees null. Callback objects get their pointer from NativeClient.NewCallback(this)
 * and must hand it back through FreeCallback. Wrappers over borrowed memory only forget the
 * pointer. DbTable reads its column list once at construction, NativeMatrix does row-major 4x4
 * math in place, and CurveSettings writes RGB floats straight into its native block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

// Release methods and constructors of the native wrappers that the recovered files call but do
// not hold. A wrapper frees only what the native client handed it; a borrowed view (an entry in a
// list) is left alone by the client.

public partial class DbTable
{
    /// <summary>
    /// A generic DB-table answer of the server: its columns are read from the native table.
    /// </summary>
    public unsafe DbTable(DbTableHandle* native, int rowCount)
    {
        _native = native;
        _columns = new List<DbColumn>();
        // A null table yields zero columns, and GetValue then returns null for every cell.
        int count = (native == null) ? 0 : Module1.DbTableGetColumnCount(native);
        for (int i = 0; i < count; i++)
        {
            // Index keeps the column's position i, so a column returned by find can be passed
            // straight to GetValue as columnIndex.
            _columns.Add(new DbColumn
            {
                Key = Module1.e(Module1.DbTableGetColumnKey(native, i)),
                Type = (DrasaBex.Aquarius.ManagedNvr.VLIGenericResponseDBTableColumnType)Module1.DbTableGetColumnType(native, i),
                Index = i
            });
        }
    }

    /// <summary>
    /// This is a linear scan that returns the first column whose Key equals key under ordinal ==,
    /// or null if none matches.
    /// </summary>
    public DbColumn find(string key)
    {
        foreach (DbColumn column in _columns)
        {
            if (column.Key == key)
            {
                return column;
            }
        }
        return null;
    }

    public unsafe object GetValue(int rowIndex, int columnIndex)
    {
        return (_native == null) ? null : Module1.e(Module1.DbTableGetValue(_native, rowIndex, columnIndex));
    }

    private unsafe void ReleaseNative()
    {
        NativeClient.Release(_native);
        // Nulling the field after release makes later GetValue calls return null instead of
        // reading the freed table.
        _native = null;
    }
}

public partial class ResponseItem
{
    public unsafe ResponseItem(ResponseHandle* native)
    {
        handle = native;
    }

    public unsafe string GetValue(string key, string defaultValue)
    {
        sbyte* value = (handle == null) ? null : Module1.ResponseGetValue(handle, key);
        // A null handle and a missing key both give defaultValue.
        return (value == null) ? defaultValue : Module1.e(value);
    }

    public int GetValue(string key, int defaultValue)
    {
        int result;
        // The null default means a missing key reaches TryParse as null and fails. For example,
        // "42" gives 42, while "4.2", "" or an absent key give defaultValue.
        return int.TryParse(GetValue(key, (string)null), out result) ? result : defaultValue;
    }

    private unsafe void ReleaseNative()
    {
        // Only the field is cleared; the item is not passed to NativeClient.Release.
        handle = null;
    }
}

public partial class NativeEntryList
{
    public unsafe NativeEntryList(EntryHandle* native)
    {
        handle = native;
    }
}

public partial class StudyRecord
{
    private unsafe void ReleaseNative()
    {
        // Only a record that owns its memory releases it. A borrowed record keeps its Handle
        // untouched.
        if (OwnsMemory)
        {
            NativeClient.Release(Handle);
            Handle = null;
        }
    }
}

public partial class LayerMeasure
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class NativeSettings
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }

    public unsafe void CopyFrom(ref NativeSettings other)
    {
        NativeClient.CopyRecord(other.Handle, Handle);
    }
}

public partial class ExtendedSettings
{
    private void ReleaseNative()
    {
    }
}

public abstract partial class NativeResource
{
    /// <summary>
    /// Creates the native monitor object that calls Process back.
    /// </summary>
    protected unsafe NativeResource()
    {
        // Passing this lets the native monitor object reach this instance for its callbacks.
        Handle = (NativeMonitor*)NativeClient.NewCallback(this);
    }

    private unsafe void ReleaseNative()
    {
        // A pointer from NewCallback goes back through FreeCallback, not Release.
        NativeClient.FreeCallback(Handle);
        Handle = null;
    }
}

public abstract partial class ResultSinkBase
{
    /// <summary>
    /// Creates the native notification sink that calls the Apply methods back.
    /// </summary>
    protected unsafe ResultSinkBase()
    {
        Handle = (NativeNotification*)NativeClient.NewCallback(this);
    }

    private unsafe void ReleaseNative()
    {
        NativeClient.FreeCallback(Handle);
        Handle = null;
    }
}

public partial class VolumeLayerOptions
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class NativeCallbackMonitor
{
    private unsafe void ReleaseNative()
    {
        // The registration is released before the object it belongs to, and both fields are
        // cleared only after both calls.
        NativeClient.Release(Registration);
        NativeClient.Release(Handle);
        Registration = null;
        Handle = null;
    }
}

public abstract partial class NativeExporter
{
    /// <summary>
    /// Creates the native exporter, which hands what it exports to Write and ends with Flush.
    /// </summary>
    protected unsafe NativeExporter()
    {
        handle = (ExporterHandle*)NativeClient.NewCallback(this);
    }

    private unsafe void ReleaseNative()
    {
        NativeClient.FreeCallback(handle);
        handle = null;
    }
}

public partial class NativeImageHandle
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class NativeStream
{
    private unsafe void ReleaseNative()
    {
        // The stream pointer is only forgotten, not released.
        handle = null;
    }
}

public partial class NativeViewer
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class NvrNotifier
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(handle);
        handle = null;
    }
}

public partial class ServerSession
{
    private unsafe void ReleaseNative()
    {
        // The session pointer is only cleared here; nothing is released.
        mNative = null;
    }
}

public partial class ResourceHolder
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(handle);
        handle = null;
    }
}

public partial class ShaderParameters
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class FilmingJob
{
    /// <summary>
    /// Sends the volume to the film printer the server reaches; the job starts in kSending.
    /// </summary>
    public unsafe FilmingJob(DrasaBex.Aquarius.ManagedNvr.VLIContext context, VolumeImage volume)
    {
        // The native context and the volume's handle go to Module1.FilmingSubmit, and its result
        // becomes this job's handle.
        handle = Module1.FilmingSubmit(context.context, volume.handle);
    }

    private unsafe void ReleaseNative()
    {
        NativeClient.Release(handle);
        handle = null;
    }
}

public partial class DiscBurner
{
    /// <summary>
    /// Opens the disc burner the native client reaches (the media device stand-in).
    /// </summary>
    public unsafe DiscBurner()
    {
        handle = Module1.BurnerOpen();
    }

    public DiscInfo FindDiscByName(string name)
    {
        // GetDiscs is called again on every lookup, and the first disc with an equal name wins;
        // the method returns null if none matches.
        foreach (DiscInfo disc in GetDiscs())
        {
            if (disc.name == name)
            {
                return disc;
            }
        }
        return null;
    }

    private unsafe void ReleaseNative()
    {
        NativeClient.Release(handle);
        handle = null;
    }
}

public partial class ContourBuilder
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class ContourTracer
{
    private unsafe void FreeHandle()
    {
        // This works the same way as the other wrappers' ReleaseNative, under a different name.
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class GeometryHandle
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class HistogramHandle
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class MaskEditor
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class ObjectRecordSet
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class StatusProbe
{
    private unsafe void ReleaseNative()
    {
        NativeClient.Release(Handle);
        Handle = null;
    }
}

public partial class CurveSettings
{
    // Colours are three floats (red, green, blue from 0 to 1) at bytes 24, 36, 48, 60, 72 and 84.
    private unsafe void SetColorAt(int offset, ValueType value)
    {
        // Any value that is not a boxed Color, including null, writes black (0, 0, 0).
        Color color = (value is Color) ? (Color)value : Color.Black;
        // offset counts bytes from the start of the block; each slot is three 4-byte floats, which
        // is why the slots lie 12 bytes apart.
        float* rgb = (float*)((byte*)handle + offset);
        // For example, R=255, G=128, B=0 becomes 1.0, about 0.502 and 0.0.
        rgb[0] = color.R / 255f;
        rgb[1] = color.G / 255f;
        rgb[2] = color.B / 255f;
    }

    public void SetStartColor(ValueType value) { SetColorAt(24, value); }
    public void SetEndColor(ValueType value) { SetColorAt(36, value); }
    public void SetColorA(ValueType value) { SetColorAt(48, value); }
    public void SetColorB(ValueType value) { SetColorAt(60, value); }
    public void SetColorC(ValueType value) { SetColorAt(72, value); }
    public void SetColorD(ValueType value) { SetColorAt(84, value); }
}

public partial class Volume
{
    public unsafe int ApplyMask(int x, int y, int z, DrasaBex.Aquarius.ManagedNvr.VLIMaskOperation operation, string name)
    {
        // The enum goes through as its int value, and the native result is returned unchanged.
        return Module1.Volume_ApplyMask(handle, x, y, z, (int)operation, name);
    }

    public unsafe int GetSliceCount()
    {
        return Module1.Volume_GetSliceCount(handle);
    }
}

public partial class VolumeImage
{
    /// <summary>
    /// The image at the volume's current slice position (index selects the component).
    /// </summary>
    public virtual unsafe int GetPosition(out Image image, int index)
    {
        NativeImage* native = Module1.VolumeImage_GetSliceImage(handle, index);
        image = (native == null) ? null : new Image(native);
        // A null native image gives a null out parameter and NativeClient.Unimplemented; otherwise
        // the method returns 0.
        return (native == null) ? NativeClient.Unimplemented : 0;
    }

    /// <summary>
    /// The volume's voxel-to-patient transform as a new matrix.
    /// </summary>
    public virtual unsafe NativeMatrix GetBaseTransform()
    {
        NativeMatrix matrix = new NativeMatrix();
        // The native call fills the new matrix's block; the caller gets the matrix.
        Module1.VolumeImage_GetTransform(handle, matrix.Handle);
        return matrix;
    }

    public virtual unsafe int ProcessSlices(Slice[] slices, int index)
    {
        // Only the array's length is passed, never its contents, and a null array counts as 0.
        return Module1.VolumeImage_ProcessSlices(handle, (slices == null) ? 0 : slices.Length, index);
    }
}

public partial class NativeMatrix
{
    public static NativeMatrix CreateTranslation(double x, double y, double z)
    {
        NativeMatrix matrix = new NativeMatrix();
        // The translation sits in the last column (doubles 3, 7 and 11), so CreateTranslation(2,
        // 3, 4).GetElement(0, 3) is 2.
        matrix.SetElements(1.0, 0.0, 0.0, x, 0.0, 1.0, 0.0, y, 0.0, 0.0, 1.0, z, 0.0, 0.0, 0.0, 1.0);
        return matrix;
    }

    /// <summary>Row-major: element (row, column) is double 4 * row + column of the block.</summary>
    public unsafe double GetElement(int row, int column)
    {
        // row and column must be 0 to 3; the index is not checked.
        return ((double*)Handle)[row * 4 + column];
    }

    /// <summary>This = this * other.</summary>
    public unsafe void PostMultiply(NativeMatrix other)
    {
        double* a = (double*)Handle;
        double* b = (double*)other.Handle;
        // Sums go to a separate buffer because writing into a during the loop would corrupt later
        // sums when other is this same matrix.
        double[] result = new double[16];
        for (int r = 0; r < 4; r++)
        {
            for (int c = 0; c < 4; c++)
            {
                double sum = 0.0;
                for (int k = 0; k < 4; k++)
                {
                    // This is row r of this times column c of other. For example, translation (1,
                    // 0, 0) post-multiplied by translation (0, 2, 0) gives translation (1, 2, 0).
                    sum += a[r * 4 + k] * b[k * 4 + c];
                }
                result[r * 4 + c] = sum;
            }
        }
        for (int i = 0; i < 16; i++)
        {
            a[i] = result[i];
        }
    }
}

public partial class VliAuxRecord
{
    /// <summary>Sets the record's name (its title); 0 on success.</summary>
    private unsafe int WriteName(string name)
    {
        if (nativeHandle == null)
        {
            // A missing native record returns -11 without writing anything.
            return -11;
        }
        // The name is stored under the key "GetTitle".
        NativeRecords.Fill(nativeHandle, new Dictionary<string, string> { { "GetTitle", name } });
        return 0;
    }
}

public partial class ValueAdjuster
{
    /// <summary>
    /// Creates the native light record that AddLight sends and GetLight fills.
    /// </summary>
    public unsafe ValueAdjuster()
    {
        // The block returned by Module1.aao is released through NativeClient.Release in
        // ReleaseNative.
        nativeHandle = (ValueAdjusterHandle*)Module1.aao(16U);
    }

    private unsafe void ReleaseNative()
    {
        NativeClient.Release(nativeHandle);
        nativeHandle = null;
    }
}
