/*
 * Reads a WM_COPYDATA message in two steps: CopyLParamToCOPYDATASTRUCT copies the struct the
 * message's lParam points to, and GetStringFromCopyData turns that struct's payload into a string,
 * or null when there is none.
 */
using System;
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.ToolKit.IPC
{
    /// <summary>
    ///   Messages between the viewer's processes: the WM_COPYDATA payload (Win32 COPYDATASTRUCT)
    ///   carrying a UTF-16 string.
    /// </summary>
    public static class IPC
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        public static COPYDATASTRUCT CopyLParamToCOPYDATASTRUCT(IntPtr lParam)
        {
            return (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
        }

        public static string GetStringFromCopyData(COPYDATASTRUCT copyData)
        {
            if (copyData.lpData == IntPtr.Zero || copyData.cbData <= 0)
                return null;
            // cbData counts bytes and UTF-16 takes two per character, so a 10-byte payload gives 5
            // characters; any trailing NULs the sender included are then cut.
            return Marshal.PtrToStringUni(copyData.lpData, copyData.cbData / 2).TrimEnd('\0');
        }
    }
}
