// Stand-in for the native client of the render/database server: small native value records the
// wrappers read through pointers (2-D point, 3-D point slots), the client library's version and
// its error-message table, the fields of study and series records and the aux-data record.
using System;
using System.Collections.Generic;
using System.Globalization;

internal static partial class Module1
{
    // Interval: a 2-D point of two doubles (x at 0, y at 8).
    internal static unsafe NativePoint2D* a(NativePoint2D* memory, double x, double y)
    {
        ((double*)memory)[0] = x;
        ((double*)memory)[1] = y;
        return memory;
    }

    internal static unsafe double* c(NativePoint2D* point) { return (double*)point; }
    internal static unsafe double* b(NativePoint2D* point) { return (double*)point + 1; }

    // BoundsBuffer: a 3-D point of three doubles.
    internal static unsafe void BoundsBuffer_Init(BoundsBuffer* point)
    {
        double* p = (double*)point;
        p[0] = p[1] = p[2] = 0.0;
    }

    internal static unsafe double* BoundsBuffer_First(BoundsBuffer* point) { return (double*)point; }
    internal static unsafe double* BoundsBuffer_Second(BoundsBuffer* point) { return (double*)point + 1; }
    internal static unsafe double* BoundsBuffer_Third(BoundsBuffer* point) { return (double*)point + 2; }

    /// <summary>Copies a 3-D point into a 24-byte slot.</summary>
    internal static unsafe void a(BoundsBuffer* target, BoundsBuffer* source)
    {
        for (int i = 0; i < 3; i++)
        {
            ((double*)target)[i] = ((double*)source)[i];
        }
    }

    /// <summary>
    /// Geometry index query: the record's index into index; false, index untouched, when the record
    /// has none.
    /// </summary>
    internal static unsafe bool a(a6b* geometry, int* index)
    {
        if (NativeRecords.Get(geometry, "TryGetIndex") == null)
        {
            return false;
        }
        *index = NativeRecords.Value<int>(geometry, "TryGetIndex");
        return true;
    }

    private static readonly IntPtr version = ClientVersion();

    private static unsafe IntPtr ClientVersion()
    {
        int* v = (int*)System.Runtime.InteropServices.Marshal.AllocHGlobal(16);
        v[0] = 1;
        v[1] = 0;
        v[2] = 0;
        v[3] = 0;
        return (IntPtr)v;
    }

    /// <summary>The version of this client library (1.0.0.0), as four ints.</summary>
    internal static unsafe NativeVersion* g()
    {
        return (NativeVersion*)version;
    }

    /// <summary>
    /// The error text of a code in a language (0 English, 1 French, 2 German, 3 Japanese). The
    /// table holds the English texts (the error codes' descriptions); other languages fall back to
    /// them. Null for a code the table does not know.
    /// </summary>
    internal static unsafe sbyte* a(int code, int language)
    {
        string text;
        return NativeMessageTable.English.TryGetValue(code, out text) ? NativeClient.CString(text) : null;
    }
}

internal static partial class Module1
{
    /// <summary>
    /// GetServerStatus: ints open sessions, loaded volumes, patients and studies at 0, 4, 8 and 12,
    /// short series count at 16, the server's name at 44 and its data folder's name at 88 (44-byte
    /// texts). The record stays with the login.
    /// </summary>
    internal static unsafe NativeServerStatus* k(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return null;
        }
        string[] answer = link.Call("SERVERSTATUS");
        if (Code(answer) < 0)
        {
            return null;
        }
        byte* status = (byte*)aao(132);
        for (int i = 0; i < 4; i++)
        {
            *(int*)(status + 4 * i) = int.Parse(answer[1 + i], System.Globalization.CultureInfo.InvariantCulture);
        }
        *(short*)(status + 16) = short.Parse(answer[5], System.Globalization.CultureInfo.InvariantCulture);
        NativeClient.WriteText(status, 44, 44, answer[6]);
        NativeClient.WriteText(status, 88, 44, answer[7]);
        return (NativeServerStatus*)status;
    }
}

internal static partial class Module1
{
    // ---- study records: a field selector is one bit; its bit number indexes the record field ----
    private static readonly string[] studyFields =
    {
        null, "GetPatientsName", "GetPatientId", "GetPatientsBirthDate", "GetPatientsSex", "GetStudyRelatedCount", "GetStudyNumber",
        null, null, "GetStudyTime", "GetAccessionNumber", "GetReferringPhysicianName", "GetRadiologistName", null, "GetModalities",
        "GetImagesInStudy", "GetStudyDescription", "GetSeriesNumberText", "GetSeriesUidText", "GetModalities", "GetSeriesInstanceCount",
        "GetSeriesDescriptionText", "GetBodyPart", "GetDataSourceName", "GetLockDays", "GetSeriesDate", "GetSeriesTime", null,
        "GetInstitutionName", "GetOtherPatientId", "GetKeyword"
    };

    /// <summary>GetFieldIndex: the bit number of a one-bit field selector (-1 for any other value).</summary>
    internal static unsafe int b(NativePatientStudyList* record, NativePatientStudyList.Field field)
    {
        for (int i = 0; i < 32; i++)
        {
            if ((uint)field == 1u << i)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>The text of a field of the record (null when it has none).</summary>
    internal static unsafe sbyte* aey(NativePatientStudyList* record, NativePatientStudyList.Field field)
    {
        int index = b(record, field);
        return (index < 0 || index >= studyFields.Length || studyFields[index] == null) ? null : NativeRecords.Text(record, studyFields[index]);
    }

    /// <summary>GetFieldAt: a field of the record as a number (0 when it is none).</summary>
    internal static unsafe int a(NativePatientStudyList* record, NativePatientStudyList.Field field)
    {
        int value;
        return int.TryParse(e(aey(record, field)), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    /// <summary>GetFieldValue: the field of entry index of the list as a number.</summary>
    internal static unsafe int a(NativePatientStudyList* record, NativePatientStudyList.Field field, int index)
    {
        return a((NativePatientStudyList*)((byte*)record + 8 * index), field);
    }

    /// <summary>GetRawValue: GetFieldValue with the field selector as a plain number.</summary>
    internal static unsafe int a(NativePatientStudyList* record, uint field, uint index)
    {
        return a(record, (NativePatientStudyList.Field)field, (int)index);
    }

    /// <summary>Reset: the record's fields are cleared; it is empty.</summary>
    internal static unsafe void b(NativePatientStudyList* record)
    {
        NativeRecords.Forget(record);
        NativeRecords.Set(record, "IsEmpty", 1);
    }

    /// <summary>
    /// GetSeries: the record's series entry, a 320-byte SeriesRecord made once from the record's
    /// "Series." fields (null when it has none).
    /// </summary>
    internal static unsafe NativeDicomServer* q(NativePatientStudyList* record)
    {
        void* entry = NativeClient.SlotPointer(NativeRecords.Value<int>(record, "SeriesEntry"));
        Dictionary<string, string> fields = new Dictionary<string, string>();
        foreach (KeyValuePair<string, string> field in Wire.ParseRecord(NativeRecords.Dump(record)))
        {
            if (field.Key.StartsWith("Series.", StringComparison.Ordinal))
            {
                fields[field.Key.Substring(7)] = field.Value;
            }
        }
        if (entry == null && fields.Count != 0)
        {
            entry = aao(320);
            NativeRecords.Fill(entry, fields);
            NativeRecords.Set(record, "SeriesEntry", NativeClient.Slot(entry));
        }
        return (NativeDicomServer*)entry;
    }

    /// <summary>SeriesRecord.Reset: the entry's fields are cleared.</summary>
    internal static unsafe void afe(NativeDicomServer* series)
    {
        NativeRecords.Forget(series);
    }

    // ---- the aux-data record (440 bytes; the note's slot at 28) ----
    /// <summary>SetAuxStatus: kept for UpdateAuxDataStatus to send.</summary>
    internal static unsafe int d(VliContextHandle* info, int status)
    {
        NativeRecords.Set(info, "SetAuxStatus", status);
        return 0;
    }

    /// <summary>CopyTo: the source record's bytes and fields onto the target.</summary>
    internal static unsafe void a(VliContextHandle* target, VliContextHandle* source)
    {
        Buffer.MemoryCopy(source, target, 440, 440);
        NativeRecords.Forget(target);
        NativeRecords.Copy(source, target);
    }

    /// <summary>
    /// SendImage: the record keeps the image (rows of width pixels of bytesPerPixel bytes, R, G, B
    /// first; grey for one or two bytes) as its RGB24 image in place of the one it had.
    /// </summary>
    internal static unsafe void a(VliContextHandle* info, int width, int height, int bytesPerPixel, sbyte* pixels)
    {
        byte[] rgb = new byte[width * height * 3];
        for (int i = 0; i < rgb.Length; i++)
        {
            byte* pixel = (byte*)pixels + (i / 3) * bytesPerPixel;
            rgb[i] = (bytesPerPixel >= 3) ? pixel[i % 3] : pixel[bytesPerPixel - 1];
        }
        NativeRecords.Set(info, "Image", NativeClient.Slot(NewNativeImage(width, height, rgb)));
    }

    /// <summary>The record's image (null when none was sent).</summary>
    internal static unsafe NativeImage* r(VliContextHandle* info)
    {
        return (NativeImage*)NativeClient.SlotPointer(NativeRecords.Value<int>(info, "Image"));
    }
}
