/*
 * Wraps a burner handle: most methods pass an int field, and sometimes an index, to the matching
 * Module1 function and return its int or float unchanged. GetDiscs turns the native disc list into
 * managed DiscInfo objects, BurnOptions carries preset defaults, and ErrorCode lists negative
 * codes from -5000 to -4992. Dispose frees the handle through ReleaseNative.
 */
using System;

public partial class DiscBurner : IDisposable
{
    private unsafe DiscBurnerHandle* handle;

    public unsafe int SetParameter(int field, int value)
    {
        return Module1.BurnerSetParameter(this.handle, field, value);
    }

    public unsafe int SetMode(int field)
    {
        return Module1.BurnerSetMode(this.handle, field);
    }

    public unsafe int GetMode(int field)
    {
        return Module1.BurnerGetMode(this.handle, field);
    }

    public unsafe DiscInfo[] GetDiscs()
    {
        DiscInfoHandle* first = Module1.BurnerGetDiscs(this.handle);
        // A null list, or one whose first record is already empty, gives an empty array, never
        // null.
        if (first != null && !Module1.DiscInfoIsEmpty(first))
        {
            int num;
            DiscInfoHandle* pDiscInfo;
            int num2 = 0;
            DiscInfoHandle* pDiscInfo2 = first;
            // The first pass counts records until the empty terminator; records are 56 bytes
            // apart, so with two discs the terminator sits at byte 112 and num2 ends at 2.
            while (!Module1.DiscInfoIsEmpty(pDiscInfo2))
            {
                num2 = num2 + 1;
                pDiscInfo2 = (DiscInfoHandle*)((byte*)pDiscInfo2 + 56);
            }
            DiscInfo[] discInfoArray = new DiscInfo[num2];
            num = 0;
            pDiscInfo = first;
            // The second pass walks the same records again and turns each into a DiscInfo; the
            // array is sized exactly by the first pass.
            while (!Module1.DiscInfoIsEmpty(pDiscInfo))
            {
                discInfoArray[num] = new DiscInfo(pDiscInfo);
                num = num + 1;
                pDiscInfo = (DiscInfoHandle*)((byte*)pDiscInfo + 56);
            }
            return discInfoArray;
        }
        return new DiscInfo[0];
    }

    public unsafe int GetStatus(int field)
    {
        return Module1.BurnerGetStatus(this.handle, field);
    }

    public unsafe int GetTrackCount(int field)
    {
        return Module1.BurnerGetTrackCount(this.handle, field);
    }

    public unsafe int GetValue(int field, int index)
    {
        return Module1.BurnerGetValue(this.handle, field, index);
    }

    public unsafe float GetSingleValue(int field, int index)
    {
        return Module1.BurnerGetSingleValue(this.handle, field, index);
    }

    public unsafe int GetFlag(int field, int index)
    {
        return Module1.BurnerGetFlag(this.handle, field, index);
    }

    public unsafe int GetDiscCount()
    {
        return Module1.BurnerGetDiscCount(this.handle);
    }

    public unsafe int GetError(int field)
    {
        return Module1.BurnerGetError(this.handle, field);
    }

    public DiscInfo FindDisc(string name)
    {
        return FindDiscByName(name);
    }

    protected virtual void Dispose31(bool disposing)
    {
        ReleaseNative();
    }

    public void Dispose()
    {
        Dispose31(true);
        GC.SuppressFinalize(this);
    }

    public class BurnOptions
    {
        public eSpeed speed;
        public int writeMode;
        public int copies;
        public int verify;
        public int eject;
        public int closeDisc;
        public int simulate;
        public int buffer;
        public int layer;
        public string label;

        /// <summary>
        /// Defaults are high speed, one copy, eject and buffer set to 1, and every other int 0.
        /// </summary>
        public BurnOptions()
        {
            speed = eSpeed.kHigh;
            writeMode = 0;
            copies = 1;
            verify = 0;
            eject = 1;
            closeDisc = 0;
            simulate = 0;
            // The label starts as a one-character string holding a NUL character, not as an empty
            // string.
            label = "\0";
            buffer = 1;
            layer = 0;
        }

        public enum eSpeed
        {
            Low = 0,
            kMedium = 1,
            kHigh = 2,
            kMax = 3,
        }
    }

    public enum ErrorCode
    {
        kWriteFailed = -5000,
        kOutOfSpace = -4999,
        kMediaNotReady = -4998,
        kCantInitialize = -4997,
        kNoSelectedMedia = -4996,
        kReadOnlyMedia = -4995,
        kMediaNameAlreadyExist = -4994,
        kMediaNotLoaded = -4993,
        kNotExportDrive = -4992,
    }
}
