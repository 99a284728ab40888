// Stand-in for the native client of the render/database server: small native value records the
// wrappers read through pointers (2-D point, 3-D point slots), the client library's version and
// its error-message table.
using System;
using System.Collections.Generic;

internal static partial class Module1
{
    // Interval: a 2-D point of two doubles (x at 0, y at 8).
    internal static unsafe a22* a(a22* memory, double x, double y)
    {
        ((double*)memory)[0] = x;
        ((double*)memory)[1] = y;
        return memory;
    }

    internal static unsafe double* c(a22* point) { return (double*)point; }
    internal static unsafe double* b(a22* point) { return (double*)point + 1; }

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
