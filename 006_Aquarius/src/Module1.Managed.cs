using System.Runtime.InteropServices;
using System.Text;

// The members of the native module that the plug-in contexts call, while the module files are out
// of the build (issue 14). Same bodies as Module1.7.cs and Module1.10.cs; leave this file out when
// those come in.
internal partial class Module1
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNumericValue(NativeHandle* value)
    {
        int tag = *(int*)value;
        int result;
        if (tag != 2 && tag != 3 && tag != 4)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }

    internal static unsafe long ToLongValue(NativeHandle* value)
    {
        long result;
        switch (*(int*)value)
        {
            case 2:
                result = (long)(*(double*)((nint)value + 8));
                break;
            case 3:
                result = *(int*)((nint)value + 8);
                break;
            case 4:
                result = *(long*)((nint)value + 8);
                break;
            default:
                result = 0L;
                break;
        }
        return result;
    }

    internal static unsafe string Utf8ToString(sbyte* text)
    {
        if (text == null)
        {
            return "";
        }
        sbyte* end = text;
        if (*text != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        byte[] bytes = new byte[(int)(end - text)];
        System.IntPtr source = new System.IntPtr(text);
        Marshal.Copy(source, bytes, 0, (int)(end - text));
        return Encoding.UTF8.GetString(bytes);
    }
}
