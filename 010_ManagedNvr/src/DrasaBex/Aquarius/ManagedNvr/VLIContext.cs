/*
 * Wraps a native context pointer in a managed class. Most instance methods take lockObject, pass
 * this.context and the unwrapped handles of their arguments to Module1 entry points, and turn any
 * returned native pointer into a managed wrapper or null. Arrays cross into native code by being
 * copied into buffers from Module1.aam, passed to the native call and then handed to Module1.c;
 * whenever a count would overflow, the byte size saturates to uint.MaxValue. Contexts come from
 * the static Create overloads, Clone or CloneFromVolumeOwner. Volumes, geometries and images made
 * through a context go back into its Render, mask, statistics and release calls. The nested enums
 * name the integer codes those calls pass and return, and StringTable fills six static strings
 * once on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

namespace DrasaBex.Aquarius.ManagedNvr
{
    public partial class VLIContext
    {
        /// <summary>
        /// Holds six strings that are computed once. The static constructor runs before the first
        /// access to any member, so each field is assigned before any code can read it.
        /// </summary>
        public class StringTable
        {
            public static string LookupString0;

            public static string LookupString1;

            public static string LookupString2;

            public static string LookupString3;

            public static string LookupString4;

            public static string LookupString5;

            /// <summary>
            /// Each field gets Module1.e applied to the value behind one Module1 pointer, pairing
            /// LookupString0 with i6 down to LookupString5 with i1. If any call throws, the type
            /// becomes unusable and every later access throws TypeInitializationException.
            /// </summary>
            static unsafe StringTable()
            {
                VLIContext.StringTable.LookupString0 = Module1.e(*Module1.i6);
                VLIContext.StringTable.LookupString1 = Module1.e(*Module1.i5);
                VLIContext.StringTable.LookupString2 = Module1.e(*Module1.i4);
                VLIContext.StringTable.LookupString3 = Module1.e(*Module1.i3);
                VLIContext.StringTable.LookupString4 = Module1.e(*Module1.i2);
                VLIContext.StringTable.LookupString5 = Module1.e(*Module1.i1);
            }
        }

        /// <summary>
        /// This enum has no [Flags] attribute, so each value is a single code. Several names share
        /// a value: kVLIBlendMIP and kVLIBlendMaxAlpha are both 15, kVLIBlendMINIP and
        /// kVLIBlendMinAlpha are both 11, and three names are 6. ToString on a shared value returns
        /// only one of its names.
        /// </summary>
        public enum VLIBlendMode : int
        {
            kVLIBlendNone = 0,
            kVLIBlendReplace = 1,
            kVLIBlendFTB = 4,
            kVLIBlendFTBPreWeighted = 5,
            kVLIBlendSumAndCount = 6,
            kVLIBlendMINIP = 11,
            kVLIBlendMIP = 15,
            kVLIBlendMinRed = 8,
            kVLIBlendMinGreen = 9,
            kVLIBlendMinBlue = 10,
            kVLIBlendMaxRed = 12,
            kVLIBlendMaxGreen = 13,
            kVLIBlendMaxBlue = 14,
            kVLIBlendMaxAlpha = 15,
            kVLIBlendMinAlpha = 11,
            kVLIBlendWeightedSum = 6,
            kVLIBlendRaySum = 6,
            kVLIBlendGLOW = 16,
        }

        /// <summary>
        /// Each member is one distinct bit, from 64 (bit 6) up to 8192 (bit 13), so operations can
        /// be combined with |. For example, kVLIMaskCopy | kVLIMaskXOR is 256 + 512 = 768.
        /// </summary>
        [Flags]
        public enum VLIExcludedMaskOperation:int
        {
            kVLIMaskClear = 64,
            kVLIMaskReverse = 128,
            kVLIMaskCopy = 256,
            kVLIMaskXOR = 512,
            kVLIMaskAND = 1024,
            kVLIMaskOR = 2048,
            kVLIMaskMinus = 4096,
            kVLIMaskNAND = 8192
        }

        /// <summary>
        /// kVLILuminanceImage, kVLIRGBImage, kVLIRGBAImage and kVLILuminanceAlphaImage repeat the
        /// values 1, 3, 4 and 5 of kVLIMONOCHROME2, kVLIRGB, kVLIRGBA and kVLILuminanceAlpha.
        /// SetImageType passes only the integer, so both names in a pair send the same code.
        /// </summary>
        public enum VLIImageType : int
        {
            kVLIUnknownImage = -1,
            kVLIMONOCHROME1 = 0,
            kVLIMONOCHROME2 = 1,
            kVLIPALETTE_COLOR = 2,
            kVLIRGB = 3,
            kVLIRGBA = 4,
            kVLILuminanceAlpha = 5,
            kVLIYBR_FULL = 6,
            kVLIYBR_FULL_422 = 7,
            kVLILuminanceImage = 1,
            kVLIRGBImage = 3,
            kVLIRGBAImage = 4,
            kVLILuminanceAlphaImage = 5
        }

        /// <summary>
        /// The members after the explicit -1 count up from it, so kVLINearestNeighbor is 0 and
        /// kVLITrilinear is 1.
        /// </summary>
        public enum VLIInterpolationMode:int
        {
            kVLIUnknownInterpolationMode = -1,
            kVLINearestNeighbor,
            kVLITrilinear
        }

        /// <summary>
        /// kVLIKeep, kVLICut and kVLIRestore take 0, 1 and 2 implicitly, and kVLIROIMax is set to
        /// 2, the same value as kVLIRestore. ApplyROI casts this enum straight to the native enum,
        /// so only the integer crosses.
        /// </summary>
        public enum VLIROIOperation:int
        {
            kVLIKeep,
            kVLICut,
            kVLIRestore,
            kVLIROIMax = 2
        }

        /// <summary>
        /// The four operations take 0 to 3 in declaration order, and kVLIThresholdMax is 3, the
        /// same value as kVLIWithout. ApplyThresholdFromVoxelData casts the value straight to the
        /// native enum.
        /// </summary>
        public enum VLIThresholdOperation:int
        {
            kVLIGreaterThan,
            kVLILessThan,
            kVLIWithin,
            kVLIWithout,
            kVLIThresholdMax = 3
        }

        /// <summary>
        /// kVLIGroup follows kVLIPrivate and so gets 2. That makes every member a distinct power of
        /// two from 1 to 32, although the enum has no [Flags] attribute.
        /// </summary>
        public enum _AccessAuthority:int
        {
            kVLIPrivate = 1,
            kVLIGroup,
            kVLIPublic = 4,
            kVLIHelp = 8,
            kVLISystem = 16,
            kVLIDICOMSeriesUID = 32
        }

        /// <summary>
        /// The three options are the separate bits 2, 4 and 16, so any subset can be combined with
        /// | without overlap.
        /// </summary>
        public enum _DownloadOption:int
        {
            kDownloadDCMDIR = 2,
            kDownloadHeaderOnly = 4,
            kShortFolderpath = 16
        }

        /// <summary>
        /// After kVLINone, kVLIJPEGLossy, kVLIJPEG2000 and kVLIInternalLossless take 1, 2 and 3
        /// implicitly, and kVLIJPEGBaseline reuses 1. IsLossyCompressed treats 1, 2 and 51 as
        /// lossy; these are kVLIJPEGLossy or kVLIJPEGBaseline, kVLIJPEG2000 and kVLIUnknownLossy.
        /// </summary>
        public enum _compression:int
        {
            kVLINone = 0,
            kVLIJPEGLossy,
            kVLIJPEG2000,
            kVLIInternalLossless,
            kVLIJPEGBaseline = 1,
            kVLIJPEG2000Lossless = 5,
            kVLIJPEGLossless = 6,
            kVLIRLE1 = 23,
            kVLIUnknownLossless = 50,
            kVLIUnknownLossy = 51
        }

        /// <summary>
        /// Each member is a distinct single bit, from 1 up to 16384, so several can be combined
        /// with | into one int without overlap.
        /// </summary>
        public enum _connectionTypes : int
        {
            kNormal = 1,
            kHost = 2,
            kListener = 4,
            kTransfer = 16,
            kSecure = 4096,
            kAddID = 8192,
            kData = 16384,
            kZIP = 1024
        }

        /// <summary>
        /// kVLIAllServers is 7, the sum of the three bits 1, 2 and 4 listed before it. The two
        /// later members, 256 and 512, are not part of that sum. GetListOfDICOMServers passes any
        /// of these as a plain int.
        /// </summary>
        public enum _dicomServerType:int
        {
            kVLIQRSource = 1,
            kVLIStoreTarget = 2,
            kVLIGlobalServer = 4,
            kVLIAllServers = 7,
            kVLILocalDICOMServer = 256,
            kVLIEurakaAIServer  = 512
        }

        /// <summary>
        /// The members are numbered 0 through 6 in declaration order. SetImageFilter sends the
        /// integer value together with a separate strength.
        /// </summary>
        public enum _filterType:int
        {
            kVLIFilterNone,
            kVLIFilterMedian,
            kVLIFilterGaussian,
            kVLIFilterBlur,
            kVLIFilterSharpen,
            kVLIFilteriGentle,
            kVLIFilterUnknown
        }

        /// <summary>
        /// The values are not in declaration order. kVLIEllipse is 0, kVLIRectangle 1, kVLIPolygon
        /// 2 and kVLILine 3, followed by kVLISSphere 7, kVLIGSphere 8 and kVLICube 9.
        /// </summary>
        public enum _measurementShape:int
        {
            kVLILine = 3,
            kVLIRectangle = 1,
            kVLIEllipse = 0,
            kVLIPolygon = 2,
            kVLIGSphere = 8,
            kVLISSphere = 7,
            kVLICube = 9
        }

        /// <summary>
        /// kVLITriggerMultiphaseMR and kVLITriggerPhaseSort take 2 and 3 after the explicit 1.
        /// </summary>
        public enum _peWorkflow:int
        {
            kVLITriggerStitch = 1,
            kVLITriggerMultiphaseMR,
            kVLITriggerPhaseSort
        }

        /// <summary>
        /// The fusion overload of Render masks this value with 15 and shifts it left by 4. The four
        /// codes therefore become render modes 0, 16, 32 and 48.
        /// </summary>
        public enum _renderFusionSettings : int
        {
            kVLIFusionNon = 0,
            kVLIFusionFirst = 1,
            kVLIFusionNext = 2,
            kVLIFusionFinal = 3
        }

        /// <summary>
        /// kVLIQualityDraft is an alias of kVLIQualityDraft1, both 2. SetRenderQuality passes the
        /// integer, so the two names behave the same.
        /// </summary>
        public enum _renderQualitySettings : int
        {
            kVLIQualityDefault = 0,
            kVLIQualityAuto = 1,
            kVLIQualityDraft1 = 2,
            kVLIQualityDraft2 = 3,
            kVLIQualityFine = 4,
            kVLIQualityDraft = 2
        }

        /// <summary>
        /// Uses the same numbers as VLIExcludedMaskOperation, with kInverse and kReverse both 128,
        /// but this enum has no [Flags] attribute.
        /// </summary>
        public enum _segmentType:int
        {
            kClear = 64,
            kInverse = 128,
            kReverse = 128,
            kCopy = 256,
            kXOR = 512,
            kOR = 2048,
            kAND = 1024,
            kNAND = 8192,
            kMinus = 4096
        }

        /// <summary>
        /// The values from 1 to 16384 are single bits. kVLISetReadStatusBits and
        /// kVLIClearReadStatusBits are 32768 plus 1 and 32768 plus 2, so each sets bit 15 along
        /// with one low bit.
        /// </summary>
        public enum _seriesOperation:int
        {
            kVLINoOperand = 0,
            kVLIDeleteSeries = 1,
            kVLIDeleteSeriesAccess = 2,
            kVLIMarkSeries = 4,
            kVLIUnmarkSeries = 8,
            kVLIImportSeries = 16,
            kVLIDownloadSeries = 32,
            kVLIPushSeries = 64,
            kVLIRetrieveSeries = 128,
            kVLIPublishSeries = 256,
            kVLIUnpublishSeries = 512,
            kVLIMergeSeries = 1024,
            kVLISplitSeries = 2048,
            kVLIMergeNoDuplicates = 8192,
            kVLIMergeAndInterpolate = 16384,
            kVLITriggerPEJobs = 8192,
            kVLISetReadStatusBits = 32769,
            kVLIClearReadStatusBits = 32770
        }

        /// <summary>
        /// kVLIRetrieveOperandMax is 32768 (bit 15), higher than every other member, which are 0,
        /// single low bits or bits 8 to 10.
        /// </summary>
        public enum _seriesOperationOperand:int
        {
            kVLIRetrieveOperandNormal = 0,
            kVLIRetrieveOperandSynchMode = 1,
            kVLIRetrieveOperandDelayed = 2,
            kVLIRetrieveOperandUpdateDemographics = 256,
            kVLIRetrieveOperandUpdateMerge = 512,
            kVLIRetrieveOperandUpdateSplit = 1024,
            kVLIRetrieveOperandMax = 32768
        }

        /// <summary>
        /// kVLISortImagePosition and kVLISortImageNumber take 1 and 2 implicitly. kVLISortTime,
        /// kVLISortPerfusion and kVLISortTime4D all share 32.
        /// </summary>
        public enum _sortMethod:int
        {
            kVLISortNone = 0,
            kVLISortImagePosition,
            kVLISortImageNumber,
            kVLISort2D = 4,
            kVLISortTime = 32,
            kVLISortPerfusion = 32,
            kVLISortPhase = 64,
            kVLISortPreview = 128,
            kVLISortTime4D = 32
        }

        /// <summary>
        /// The values 1, 2 and 4096 are separate bits. Subtract passes the option as one int, so
        /// they can be combined with |; for example, ScaleAndOffset | Clamp is 3.
        /// </summary>
        public enum _subtractionOption : int
        {
            ScaleAndOffset = 1,
            Clamp = 2,
            SaveAsDICOM = 4096
        }

        /// <summary>
        /// The native context that every wrapper method passes as its first argument. GetID derives
        /// its result from this pointer's address. ReleaseVolume compares it with the context
        /// pointer that Module1.a gives for a volume handle.
        /// </summary>
        internal unsafe nvli.VLIContext* context;

        /// <summary>
        /// Serializes calls on one instance. Most methods wrap their native call in
        /// Monitor.Enter/Exit on this object inside try/finally, so the lock is released even if
        /// the call throws. Monitor is re-entrant, so the fusion Render overload and the
        /// TransformCMPR wrappers can call other locking methods while they hold it.
        /// </summary>
        internal object lockObject;

        /// <summary>
        /// Leaves context and lockObject at their default value of null. Monitor.Enter throws
        /// ArgumentNullException for a null object, so the locking methods fail on an instance made
        /// here until its fields are assigned.
        /// </summary>
        public VLIContext()
        {
            return;
        }


        /// <summary>
        /// Every other instance is built through this constructor, so each wrapped pointer gets its
        /// own new lock object. A clone therefore never shares a lock with its source, even when
        /// both wrap the same native pointer.
        /// </summary>
        protected unsafe VLIContext(nvli.VLIContext* p)
        {
            this.context = p;
            this.lockObject = new Object();
        }

        /// <summary>
        /// These overloads fill in defaults and forward to the full Create overload with the same
        /// arguments, using port 1200 unless a port is given and connection type 5121 unless a
        /// type is given.
        /// </summary>
        public static VLIContext Create(string inAddress, string inUserName, string inPassword, int iPort, string inGroupID, string inDomain, int type)
        {
            return VLIContext.Create(inAddress, inUserName, inPassword, iPort, inGroupID, inDomain, type, null, null);
        }

        public static VLIContext Create(string inAddress, string inUserName, string inPassword, int iPort, string inGroupID, string inDomain)
        {
            return VLIContext.Create(inAddress, inUserName, inPassword, iPort, inGroupID, inDomain, 5121, null, null);
        }

        public static VLIContext Create(string inAddress, string inUserName, string inPassword, int iPort, string inGroupID)
        {
            return VLIContext.Create(inAddress, inUserName, inPassword, iPort, inGroupID, null, 5121, null, null);
        }

        public static VLIContext Create(string inAddress, string inUserName, string inPassword, int iPort)
        {
            return VLIContext.Create(inAddress, inUserName, inPassword, iPort, null, null, 5121, null, null);
        }

        public static VLIContext Create(string inAddress, string inUserName, string inPassword)
        {
            return VLIContext.Create(inAddress, inUserName, inPassword, 1200, null, null, 5121, null, null);
        }

        public static VLIContext Create(string inAddress, string inUserName)
        {
            return VLIContext.Create(inAddress, inUserName, null, 1200, null, null, 5121, null, null);
        }

        public static VLIContext Create(string inAddress)
        {
            return VLIContext.Create(inAddress, null, null, 1200, null, null, 5121, null, null);
        }

        /// <summary>
        /// Passes string.Empty as the address, not null, into the one-argument overload, which then
        /// fills in the same defaults as the others.
        /// </summary>
        public static VLIContext Create()
        {
            return Create(string.Empty);
        }

        /// <summary>
        /// Wraps an existing native context pointer as it is, with no null check, and gives it a
        /// new lock.
        /// </summary>
        internal unsafe static VLIContext Create(nvli.VLIContext* p)
        {
            return new VLIContext(p);
        }

        /// <summary>
        /// This method and EnableLoadBalance are static. They pass the int flag straight to Module1
        /// without using any instance or lock, so they can be called before any context exists.
        /// </summary>
        public static void EnableMutliNode(int iYesNo)
        {
            Module1.a(iYesNo);
        }

        public static void EnableLoadBalance(int iYesNo)
        {
            Module1.b(iYesNo);
        }

        /// <summary>
        /// The string is built from the native result by Module1.e while the lock is still held.
        /// GetGroupname and GetDomain follow the same pattern with different entry points.
        /// </summary>
        public unsafe string GetUsername()
        {
            string username;

            Monitor.Enter(this.lockObject);
            try
            {
                username = Module1.e(Module1.aeo(this.context));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return username;
        }

        /// <summary>
        /// Module1.i is called with the current pointer and 0. A null result gives null instead of
        /// a wrapper; a non-null one gets its own VLIContext and a lock that is independent of this
        /// instance.
        /// </summary>
        public unsafe VLIContext Clone()
        {
            VLIContext clone;
            Monitor.Enter(this.lockObject);
            try
            {
                nvli.VLIContext* cpp = Module1.i(this.context, 0);
                clone = ((cpp != null) ? (new VLIContext(cpp)) : null);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return clone;
        }

        /// <summary>
        /// Static and lock-free. The volume's handle is turned into a context pointer by Module1.a,
        /// which is then passed to Module1.i with 0, as Clone does. No lock of any existing wrapper
        /// is held during either call.
        /// </summary>
        public unsafe static VLIContext CloneFromVolumeOwner(VolumeImage iVolume)
        {
            nvli.VLIContext* cpp = Module1.i(Module1.a(iVolume.handle), 0);
            VLIContext result;
            if (cpp == null)
            {
                result = null;
            }
            else
            {
                result = new VLIContext(cpp);
            }
            return result;
        }

        /// <summary>
        /// this.context is not cleared after the call, so later calls such as Reconnect still pass
        /// the same pointer.
        /// </summary>
        public unsafe void Disconnect()
        {
            Monitor.Enter(this.lockObject);
            try
            {
                Module1.d(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
        }

        /// <summary>
        /// Reuses the pointer that Disconnect left in place and returns the native int unchanged.
        /// </summary>
        public unsafe int Reconnect()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.e(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Returns the native status code. this.context is not cleared, so the wrapper still holds
        /// and passes the same pointer after this call.
        /// </summary>
        public unsafe int Release()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.f(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Returns the native result as an int rather than a bool. IsLoadBalanced below follows the
        /// same shape with a different entry point.
        /// </summary>
        public unsafe int IsConnected()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.adz(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe int IsLoadBalanced()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.ady(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The native bool is marshalled as a one-byte value (U1), not the four-byte Win32 BOOL
        /// that is the default for bool returns. IsSocketZipOn uses the same attribute.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSocketSSLOn()
        {
            Monitor.Enter(this.lockObject);
            bool result;
            try
            {
                result = Module1.g(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSocketZipOn()
        {
            Monitor.Enter(this.lockObject);
            bool result;
            try
            {
                result = Module1.h(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Forwards the fixed arguments 1 and 0 after the context and returns the native code
        /// unchanged.
        /// </summary>
        public unsafe int Ping()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.d(this.context, 1, 0);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Returns the native value as a plain int, not cast to _connectionTypes.
        /// </summary>
        public unsafe int GetConnectionType()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.aev(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Reads a native record by byte offset. Level is the int at 0, Flags is the int at 4
        /// reinterpreted as uint, and Size is the int at 8. Title, Author and Notes come from
        /// character data starting at offsets 12, 44 and 76, each passed through Module1.e. A null
        /// native pointer gives null.
        /// </summary>
        public unsafe MetadataRecord GetConnectionInfo()
        {
            MetadataRecord result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeConnectionInfo* pv = Module1.aep(this.context);
                result = ((pv == null) ? null : new MetadataRecord
                {
                    Author = Module1.e((sbyte*)((byte*)pv + 44)),
                    Flags = (uint)(*(int*)((byte*)pv + 4)),
                    Size = *(int*)((byte*)pv + 8),
                    Notes = Module1.e((sbyte*)((byte*)pv + 76)),
                    Level = *(int*)pv,
                    Title = Module1.e((sbyte*)((byte*)pv + 12))
                });
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Static and lock-free. The four consecutive ints at offsets 0, 4, 8 and 12 of the
        /// returned block become First, Second, Third and Fourth.
        /// </summary>
        public unsafe static KeyTuple GetVersion()
        {
            NativeVersion* ptr = Module1.g();
            return new KeyTuple
            {
                First = *(int*)ptr,
                Second = *(int*)((byte*)ptr + 4),
                Third = *(int*)((byte*)ptr + 8),
                Fourth = *(int*)((byte*)ptr + 12)
            };
        }

        /// <summary>
        /// Takes no lock. The ID is the native pointer's address cast through long to int, so two
        /// wrappers around the same pointer report the same ID.
        /// </summary>
        public unsafe int GetID()
        {
            return (int)((long)((void*)this.context));
        }

        /// <summary>
        /// Virtual, so a subclass can supply the group name without a native call. The base version
        /// converts the native result while holding the lock.
        /// </summary>
        public virtual unsafe string GetGroupname()
        {
            string groupname;
            Monitor.Enter(this.lockObject);
            try
            {
                groupname = Module1.e(Module1.adx(this.context));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return groupname;
        }

        public virtual unsafe string GetDomain()
        {
            string domain;
            Monitor.Enter(this.lockObject);
            try
            {
                domain = Module1.e(Module1.adw(this.context));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return domain;
        }

        /// <summary>
        /// Passes the geometry's native handle and returns the 64-bit result unchanged.
        /// </summary>
        public unsafe ulong GetVLIGeometryBufferID(VolumeRenderer iGeometry)
        {
            ulong result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, iGeometry.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Static and lock-free. It returns Module1.h() directly; no context is passed, so the
        /// result is not tied to any one instance.
        /// </summary>
        public static int GetLastError()
        {
            return Module1.h();
        }

        public virtual unsafe int GetDaysToExpire()
        {
            int daysToExpire;
            Monitor.Enter(this.lockObject);
            try
            {
                daysToExpire = Module1.j(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return daysToExpire;
        }

        public virtual unsafe int GetStatus()
        {
            int status;
            Monitor.Enter(this.lockObject);
            try
            {
                status = Module1.adm(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return status;
        }

        /// <summary>
        /// A null native status pointer gives null. Otherwise ImageHeaderInfo is built from the
        /// pointer inside the lock. GetServerStatusEx follows the same pattern with ObjectEntry.
        /// </summary>
        public unsafe ImageHeaderInfo GetServerStatus()
        {
            ImageHeaderInfo result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeServerStatus* ptr = Module1.k(this.context);
                if (ptr != null)
                {
                    result = new ImageHeaderInfo(ptr);
                }
                else
                {
                    result = null;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe ObjectEntry GetServerStatusEx()
        {
            ObjectEntry result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeServerStatusEx* ptr = Module1.l(this.context);
                if (ptr != null)
                {
                    result = new ObjectEntry(ptr);
                }
                else
                {
                    result = null;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// A new ScanInfoReader is created first and its handle passed in. It is returned only when
        /// the native call reports 0; otherwise it is discarded and null is returned.
        /// </summary>
        public unsafe ScanInfoReader GetServerConfiguration()
        {
            ScanInfoReader result;
            Monitor.Enter(this.lockObject);
            try
            {
                ScanInfoReader configuration = new ScanInfoReader();
                result = ((Module1.a(this.context, configuration.Handle) == 0) ? configuration : null);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe int DumpCoreTrace()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.m(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Module1.aao is given 324, and its result goes to Module1.f only when it is non-null. If
        /// Module1.f throws, the block is passed to Module1.a with the same 324 and the exception
        /// is rethrown. The result is wrapped in VolumeInfo only when the following native call
        /// returns 0; otherwise the method returns null.
        /// </summary>
        public unsafe VolumeInfo GetVLIUniqueDeviceIdentifier()
        {
            VolumeInfo result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeDeviceId* ptr = (NativeDeviceId*)((void*)Module1.aao(324u));
                NativeDeviceId* deviceId;
                try
                {
                    deviceId = (ptr != null) ? Module1.f(ptr) : null;
                }
                catch
                {
                    Module1.a((void*)ptr, 324u);
                    throw;
                }
                result = ((Module1.a(this.context, deviceId) == 0) ? new VolumeInfo(deviceId) : null);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Passes the monitor's handle together with iWhat. UnsetMonitor and Cancel take an iWhat
        /// code but no monitor, each through its own entry point.
        /// </summary>
        public virtual unsafe int SetMonitor(NativeResource iMonitor, int iWhat)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iMonitor.Handle, iWhat);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int UnsetMonitor(int iWhat)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.j(this.context, iWhat);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int Cancel(int iWhat)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.k(this.context, iWhat);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Registers by passing iNotify.Handle. UnsetServerNotificationCallback takes the same kind
        /// of argument through Module1.b.
        /// </summary>
        public virtual unsafe int SetServerNotificationCallback(ResultSinkBase iNotify)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iNotify.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int UnsetServerNotificationCallback(ResultSinkBase iNotify)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, iNotify.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The overload with a task ID calls Module1.adn. The parameterless one calls Module1.a
        /// with only the context. Both turn a null native pointer into null.
        /// </summary>
        public virtual unsafe ObjectRecordSet GetAsyncTaskStatus(int iTaskID)
        {
            ObjectRecordSet result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeAsyncTaskStatus* ptr = Module1.adn(this.context, iTaskID);
                result = ((ptr == null) ? null : new ObjectRecordSet(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe ObjectRecordSet GetAsyncTaskStatus()
        {
            ObjectRecordSet result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeAsyncTaskStatus* ptr = Module1.a(this.context);
                result = ((ptr == null) ? null : new ObjectRecordSet(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The task status enum is cast to uint, so its raw numeric value crosses unchanged.
        /// </summary>
        public virtual unsafe int HideAsyncTaskStatus(VLITaskStatus iWhat)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, (uint)iWhat);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Takes nothing from the caller and forwards three fixed zeros after the context.
        /// </summary>
        public virtual unsafe int SetListOfDICOMServers()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, 0, 0, 0);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The server type is passed as an int, so a combined value such as kVLIAllServers (7)
        /// crosses as one code. A null native pointer gives null.
        /// </summary>
        public virtual unsafe SeriesRecord GetListOfDICOMServers(VLIContext._dicomServerType iType)
        {
            SeriesRecord result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeDicomServer* ptr = Module1.a(this.context, (int)iType, (void*)null);
                result = ((ptr == null) ? null : new SeriesRecord(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Wraps the native pointer in a new StudyRecord while the lock is held. The parameterless
        /// overload below supplies the time constraint.
        /// </summary>
        public virtual unsafe StudyRecord GetListOfPatients(int iTimeConstraint)
        {
            StudyRecord result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = new StudyRecord(Module1.b(this.context, iTimeConstraint));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Forwards the fixed time constraint 839.
        /// </summary>
        public virtual StudyRecord GetListOfPatients()
        {
            return this.GetListOfPatients(839);
        }

        /// <summary>
        /// The constraints travel as iConstraints.Handle, and a null native result gives null.
        /// </summary>
        public virtual unsafe StudyRecord GetListOfPatientsAndStudies(StudyRecord iConstraints)
        {
            StudyRecord result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativePatientStudyList* ptr = Module1.a(this.context, iConstraints.Handle);
                result = ((ptr == null) ? null : new StudyRecord(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe StudyRecord GetListOfSeries(StudyRecord iConstraints)
        {
            StudyRecord result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = new StudyRecord(Module1.b(this.context, iConstraints.Handle));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Fills in 847u as the third argument of the three-argument overload. The one-string
        /// overload below also passes a null source.
        /// </summary>
        public virtual StudyRecord GetListOfSeries(string iStudyUID, SeriesRecord iSource)
        {
            return this.GetListOfSeries(iStudyUID, iSource, 847u);
        }

        public virtual StudyRecord GetListOfSeries(string iStudyUID)
        {
            return this.GetListOfSeries(iStudyUID, null);
        }

        public virtual VolumeImage LoadSeries(string iSeriesUID, string iStudyUID, int iGroupID, int iStart, int iEnd)
        {
            return this.LoadSeries(iSeriesUID, iStudyUID, iGroupID, iStart, iEnd, 1);
        }

        public virtual VolumeImage LoadSeries(string iSeriesUID, string iStudyUID, int iGroupID, int iStart)
        {
            return this.LoadSeries(iSeriesUID, iStudyUID, iGroupID, iStart, 0);
        }

        public virtual VolumeImage LoadSeries(string iSeriesUID, string iStudyUID, int iGroupID)
        {
            return this.LoadSeries(iSeriesUID, iStudyUID, iGroupID, 0);
        }

        /// <summary>
        /// Chains through the overloads above, so a call with two strings ends up as
        /// LoadSeries(series, study, 0, 0, 0, 1).
        /// </summary>
        public virtual VolumeImage LoadSeries(string iSeriesUID, string iStudyUID)
        {
            return this.LoadSeries(iSeriesUID, iStudyUID, 0);
        }

        /// <summary>
        /// Returns null without any native call when the reference volume has no handle. Otherwise
        /// it passes a null voxel pointer, as the byte[] overload does when inVoxels is null.
        /// </summary>
        public virtual unsafe VolumeImage CreateVolume(VolumeImage iRefVolume)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* pjb = iRefVolume.handle;
                if (pjb == null)
                {
                    result = null;
                }
                else
                {
                    EntryPointer* ptr = Module1.a(this.context, pjb, (sbyte*)null);
                    result = ((ptr == null) ? null : new VolumeImage(ptr));
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Like the one-argument overload, but the voxels are copied byte for byte into a buffer
        /// from Module1.aam that is exactly the array's length. For example, 4096 bytes of voxels
        /// need a 4096-byte buffer.
        /// </summary>
        public virtual unsafe VolumeImage CreateVolume(VolumeImage iRefVolume, byte[] inVoxels)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                if (iRefVolume.handle == null)
                {
                    result = null;
                }
                else
                {
                    int n = 0;
                    sbyte* ptr = null;
                    if (inVoxels != null)
                    {
                        n = inVoxels.Length;
                        sbyte* ptr2 = (sbyte*)((void*)Module1.aam((uint)n));
                        ptr = ptr2;
                        IntPtr dest = new IntPtr((void*)ptr2);
                        Marshal.Copy(inVoxels, 0, dest, n);
                    }
                    EntryPointer* ptr3 = Module1.a(this.context, iRefVolume.handle, ptr);
                    // The copy is handed to Module1.c once the native call has returned. The n > 0
                    // condition keeps the null pointer used for a null inVoxels from being passed
                    // on.
                    if (n > 0)
                    {
                        Module1.c((void*)ptr);
                        ptr = null;
                    }
                    result = ((ptr3 == null) ? null : new VolumeImage(ptr3));
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Each field descriptor becomes a 12-byte native entry of three ints: Offset at 0, Length
        /// at 4 and Format at 8. For example, two descriptors take 24 bytes.
        /// </summary>
        public virtual unsafe VolumeImage CreateVolume(int inVoxelSize, int iSizeX, int iSizeY, int iSizeZ, FieldDescriptor[] fieldDescriptors, int iCreateOption)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                uint num = (uint)fieldDescriptors.Length;
                uint cb;
                // 357913941 is uint.MaxValue / 12 rounded down, the largest count whose 12-byte
                // entries still fit in a uint. Above it, the size saturates to uint.MaxValue
                // instead of wrapping round to a small number.
                if (num <= 357913941u)
                {
                    cb = num * 12u;
                }
                else
                {
                    cb = 4294967295u;
                }
                NativeFieldDescriptor* ptr = (NativeFieldDescriptor*)((void*)Module1.aam(cb));
                try
                {
                    if (ptr != null)
                    {
                        byte* cursor = (byte*)ptr;
                        // Each 12-byte slot is passed to Module1.a before the managed values are
                        // written into it. If that throws, the block goes to Module1.b with its
                        // size and the exception propagates.
                        for (uint n = 0; n < num; n++)
                        {
                            Module1.a((NativeFieldDescriptor*)cursor);
                            cursor += 12;
                        }
                    }
                }
                catch
                {
                    Module1.b((void*)ptr, cb);
                    throw;
                }
                // Offset, Length and Format are then written over each slot in array order, with
                // the Format enum stored as its int value.
                for (int i = 0; i < fieldDescriptors.Length; i++)
                {
                    byte* entry = (byte*)ptr + i * 12;
                    *(int*)entry = fieldDescriptors[i].Offset;
                    *(int*)(entry + 4) = fieldDescriptors[i].Length;
                    *(int*)(entry + 8) = (int)fieldDescriptors[i].Format;
                }
                // The descriptor count is passed next to the block, with 0 in the slot before
                // iCreateOption. The block goes to Module1.c before the result is wrapped.
                EntryPointer* ptr6 = Module1.a(this.context, inVoxelSize, iSizeX, iSizeY, iSizeZ, fieldDescriptors.Length, ptr, 0, iCreateOption);
                Module1.c((void*)ptr);
                result = ((ptr6 == null) ? null : new VolumeImage(ptr6));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe VolumeImage GetCurrentVolume()
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* ptr = Module1.b(this.context);
                result = ((ptr == null) ? null : new VolumeImage(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// A null volume passes a null handle. ForceReleaseVolume passes the same null for each
        /// context it handles.
        /// </summary>
        public virtual unsafe void SetCurrentVolume(VolumeImage iVolume)
        {
            Monitor.Enter(this.lockObject);
            try
            {
                if (iVolume == null)
                {
                    Module1.adu(this.context, null);
                }
                else
                {
                    Module1.adu(this.context, iVolume.handle);
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
        }

        /// <summary>
        /// Holds the owner context's lock while the two-argument overload takes this context's
        /// lock, so the owner's lock is acquired first. When both are the same object, Monitor
        /// re-entry makes the second acquisition succeed at once.
        /// </summary>
        public virtual VolumeImage DupVolume(VLIContext iOwnerContextOfVolume, VolumeImage iVolume, int iAutoReleaseOldVolume)
        {
            Monitor.Enter(iOwnerContextOfVolume.lockObject);
            VolumeImage result;
            try
            {
                result = this.DupVolume(iVolume, iAutoReleaseOldVolume);
            }
            finally
            {
                Monitor.Exit(iOwnerContextOfVolume.lockObject);
            }
            return result;
        }

        /// <summary>
        /// iAutoReleaseOldVolume goes to the native call unchanged; the one-argument DupVolume
        /// passes 1. The copy's spacing and transform are then taken from iVolume.
        /// </summary>
        public virtual unsafe VolumeImage DupVolume(VolumeImage iVolume, int iAutoReleaseOldVolume)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* ptr = Module1.adv(this.context, iVolume.handle, iAutoReleaseOldVolume);
                if (ptr == null)
                {
                    result = null;
                }
                else
                {
                    VolumeImage volume = new VolumeImage(ptr);
                    float num;
                    float num2;
                    float num3;
                    // Spacing is copied when any of the three values is non-negative. For example,
                    // (-1, -1, 0.5) still copies all three through GetSpacingX, GetSpacingY and
                    // GetSpacingZ, while (-1, -1, -1) copies none.
                    iVolume.GetSpacing(out num3, out num2, out num);
                    if (num3 >= 0f || num2 >= 0f || num >= 0f)
                    {
                        volume.SetSpacing(iVolume.GetSpacingX(), iVolume.GetSpacingY(), iVolume.GetSpacingZ());
                    }
                    // The transform is copied only when GetTransform returns a non-null matrix.
                    NativeMatrix transform = iVolume.GetTransform();
                    if (transform != null)
                    {
                        volume.SetTransform(transform);
                    }
                    result = volume;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }


        public virtual VolumeImage DupVolume(VolumeImage iVolume)
        {
            return this.DupVolume(iVolume, 1);
        }

        /// <summary>
        /// The settings object's handle is cast to NativeRibCage* for the native call. The
        /// two-argument overload passes iID -1.
        /// </summary>
        public virtual unsafe int Render(VolumeImage iVolume, ExtendedSettings iRibCagePlanar, int iID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeRibCage* ptr = (NativeRibCage*)((void*)iRibCagePlanar.Handle);
                result = Module1.a(this.context, iVolume.handle, ptr, iID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual int Render(VolumeImage iVolume, ExtendedSettings iRibCagePlanar)
        {
            return this.Render(iVolume, iRibCagePlanar, -1);
        }

        /// <summary>
        /// Passes iMAR.Handle with the ID. The shorter overload uses iID -1, as the LayerMeasure
        /// overloads do.
        /// </summary>
        public virtual unsafe int Render(VolumeImage iVolume, NativeSettings iMAR, int iID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iMAR.Handle, iID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }


        public virtual int Render(VolumeImage iVolume, NativeSettings iMAR)
        {
            return this.Render(iVolume, iMAR, -1);
        }

        public virtual unsafe int Render(VolumeImage iVolume, LayerMeasure iCMPR, int iID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iCMPR.Handle, iID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual int Render(VolumeImage iVolume, LayerMeasure iCMPR)
        {
            return this.Render(iVolume, iCMPR, -1);
        }

        /// <summary>
        /// Both the slicer handle and iMaskOverlay go to the native call. There is no shorter
        /// overload for this form.
        /// </summary>
        public virtual unsafe int Render(VolumeImage iVolume, VolumeLayer iSlicer, int iID, int iMaskOverlay)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iSlicer.Handle, iID, iMaskOverlay);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Both DepthTexture arguments contribute their DepthTarget, followed by two zeros.
        /// </summary>
        public virtual unsafe int Render(VolumeImage iVolume, int iID, DepthTexture iFrame, DepthTexture iDepth)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iID, iFrame.DepthTarget, iDepth.DepthTarget, 0, 0);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Zeros fill the two slots that the DepthTexture overload uses for its targets, followed
        /// by iMode and the range handle.
        /// </summary>
        public virtual unsafe int Render(VolumeImage iVolume, int iID, int iMode, RenderTarget2 iImageRange)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iID, 0, 0, iMode, iImageRange.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Same as the overload above with iMode 0.
        /// </summary>
        public virtual unsafe int Render(VolumeImage iVolume, int iID, RenderTarget2 iImageRange)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iID, 0, 0, 0, iImageRange.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Passes 0 where the RenderTarget2 overloads pass a range handle.
        /// </summary>
        public virtual unsafe int Render(VolumeImage iVolume, int iID, int iMode)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iID, 0, 0, iMode, 0);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The fusion value keeps its low four bits, which move up to bits 4 to 7. For example,
        /// kVLIFusionFinal (3) becomes mode 48 and kVLIFusionNext (2) becomes 32. The inner Render
        /// re-enters lockObject, which Monitor allows.
        /// </summary>
        public virtual int Render(VolumeImage iVolume, int iID, VLIContext._renderFusionSettings fusion)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                int iMode = ((int)(fusion & (VLIContext._renderFusionSettings)15)) << 4;
                result = this.Render(iVolume, iID, iMode);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The literal 0 binds to the int iMode overload rather than the enum overload, because int
        /// to int is an identity conversion and so ranks higher.
        /// </summary>
        public virtual int Render(VolumeImage iVolume, int iID)
        {
            return this.Render(iVolume, iID, 0);
        }

        /// <summary>
        /// Chains to iID -1 and then to mode 0, so the native call gets the volume, -1, 0, 0, 0 and
        /// 0.
        /// </summary>
        public virtual int Render(VolumeImage iVolume)
        {
            return this.Render(iVolume, -1);
        }

        /// <summary>
        /// Passes 0 as the extra argument of the two-argument Fetch overload.
        /// </summary>
        public virtual int Fetch(out Image oImage)
        {
            return this.Fetch(out oImage, 0);
        }

        public virtual unsafe int ReleaseImage(Image iImage)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                // The Image's mm pointer is cleared before the native call. The managed Image
                // gives up the pointer whatever code comes back, and a second ReleaseImage on it
                // passes null.
                NativeImage* iImage2 = iImage.mm;
                iImage.mm = null;
                result = Module1.a(this.context, iImage2);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Abort and IsRenderDone take an ID of the same type that the Render overloads accept; the
        /// shorter Render overloads fill that ID with -1.
        /// </summary>
        public virtual unsafe int Abort(int iID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.c(this.context, iID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int IsRenderDone(int iID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.d(this.context, iID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Forwards window and level followed by a fixed third value of 4.
        /// </summary>
        public virtual unsafe int SetWindowLevel(int iW, int iL)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iW, iL, 4);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Width and height pass through unchanged, with no managed check for zero or negative
        /// sizes.
        /// </summary>
        public virtual unsafe int SetImageSize(int iWidth, int iHeight)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iWidth, iHeight);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetCrop(CropFilter iCrop)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iCrop.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The managed enum is cast directly to the native enum, so only the integer value crosses.
        /// Names that share a value, such as kVLIBlendMIP and kVLIBlendMaxAlpha, send the same
        /// code.
        /// </summary>
        public virtual unsafe int SetBlendMode(VLIContext.VLIBlendMode iMode)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, (nvli.VLIBlendMode)iMode);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The native integer is cast back to VLIBlendMode. A value of 6 compares equal to
        /// kVLIBlendSumAndCount, kVLIBlendWeightedSum and kVLIBlendRaySum alike, so a switch on the
        /// result can tell them apart only by number.
        /// </summary>
        public virtual unsafe VLIContext.VLIBlendMode GetBlendMode()
        {
            VLIContext.VLIBlendMode result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = (VLIContext.VLIBlendMode)Module1.ael(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetPrecision(int iBitsPerPixel)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.e(this.context, iBitsPerPixel);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int GetPrecision()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.aek(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The quality enum crosses as its int value, so kVLIQualityDraft and kVLIQualityDraft1
        /// both send 2.
        /// </summary>
        public virtual unsafe int SetRenderQuality(VLIContext._renderQualitySettings iQuality)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.f(this.context, (int)iQuality);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetRenderOriginalOrientation(int iYesNo)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.g(this.context, iYesNo);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int GetRenderOriginalOrientation()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.aej(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The filter enum crosses as an int together with the strength. GetImageFilter returns a
        /// plain int, not a _filterType.
        /// </summary>
        public unsafe int SetImageFilter(VLIContext._filterType iFilter, int iStrength)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, (int)iFilter, iStrength);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe int GetImageFilter()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.aei(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Cut planes cross by nativeHandle. Add, remove and update use three different Module1
        /// entries with the same argument shape.
        /// </summary>
        public virtual unsafe int AddCutPlane(CurveModel iCutplane)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iCutplane.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int RemoveCutPlane(CurveModel iCutplane)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, iCutplane.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int UpdateCutPlane(CurveModel iCutplane)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.c(this.context, iCutplane.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The new CurveModel is stored in oCutPlane before the native call, so the caller gets an
        /// object even when the call returns an error code.
        /// </summary>
        public virtual unsafe int GetCutPlane(int iID, ref CurveModel oCutPlane)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                CurveModel cutPlane = new CurveModel();
                oCutPlane = cutPlane;
                result = Module1.a(this.context, iID, cutPlane.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int GetCutPlaneCount()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.aeh(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The input checks work like this for 12 vertex floats: 12 % 3 == 0 gives 4 vertices, so
        /// inColors needs 4 entries (12 == 4 × 3) and inNormals needs 12 floats, and inTriangles
        /// needs a multiple of 3, such as 6 for 2 triangles. Any mismatch returns null before any
        /// buffer is requested.
        /// </summary>
        public virtual unsafe VolumeRenderer CreateGeometry(NativeMatrix iMatrix, float[] inVertices, int[] inColors, float[] inNormals, int[] inTriangles)
        {
            VolumeRenderer result;
            Monitor.Enter(this.lockObject);
            try
            {
                int num = inVertices.Length;
                int num2 = inColors.Length;
                int num3 = inNormals.Length;
                int num4 = inTriangles.Length;
                int num5 = num / 3;
                if (num - num5 * 3 == 0 && num == num2 * 3)
                {
                    int num6 = num4 / 3;
                    if (num4 - num6 * 3 == 0 && num == num3)
                    {
                        long num8;
                        // 1073741823 is uint.MaxValue / 4 rounded down, the largest count whose
                        // 4-byte elements fit in a uint. Larger counts set the size to -1, which
                        // becomes uint.MaxValue when cast.
                        if ((uint)num <= 1073741823u)
                        {
                            num8 = (long)((ulong)((ulong)num << 2));
                        }
                        else
                        {
                            num8 = -1L;
                        }
                        ulong num7 = (ulong)num8;
                        float* ptr = (float*)((void*)Module1.aam((uint)num7));
                        // The buffers are requested and filled one at a time. If a later one comes
                        // back null, each buffer already filled is handed to Module1.c before null
                        // is returned.
                        if (ptr != null)
                        {
                            IntPtr destination = new IntPtr((void*)ptr);
                            Marshal.Copy(inVertices, 0, destination, num);
                            long num9;
                            if ((uint)num2 <= 1073741823u)
                            {
                                num9 = (long)((ulong)((ulong)num2 << 2));
                            }
                            else
                            {
                                num9 = -1L;
                            }
                            ulong num10 = (ulong)num9;
                            int* ptr2 = (int*)((void*)Module1.aam((uint)num10));
                            if (ptr2 != null)
                            {
                                IntPtr destination2 = new IntPtr((void*)ptr2);
                                Marshal.Copy(inColors, 0, destination2, num2);
                                if ((uint)num3 <= 1073741823u)
                                {
                                    num8 = (long)((ulong)((ulong)num3 << 2));
                                }
                                else
                                {
                                    num8 = -1L;
                                }
                                num7 = (ulong)num8;
                                float* ptr4 = (float*)((void*)Module1.aam((uint)num7));
                                if (ptr4 != null)
                                {
                                    IntPtr destination3 = new IntPtr((void*)ptr4);
                                    Marshal.Copy(inNormals, 0, destination3, num3);
                                    long num11;
                                    if ((uint)num4 <= 1073741823u)
                                    {
                                        num11 = (long)((ulong)((ulong)num4 << 2));
                                    }
                                    else
                                    {
                                        num11 = -1L;
                                    }
                                    ulong num12 = (ulong)num11;
                                    uint* ptr6 = (uint*)((void*)Module1.aam((uint)num12));
                                    if (ptr6 != null)
                                    {
                                        IntPtr destination4 = new IntPtr((void*)ptr6);
                                        Marshal.Copy(inTriangles, 0, destination4, num4);
                                        // The counts passed are vertices (num / 3) and triangles
                                        // (num4 / 3), not array lengths. All four buffers go to
                                        // Module1.c right after the call.
                                        NativeGeometry* ptr11 = Module1.a(this.context, iMatrix.Handle, (uint)num5, (NativeColorData*)((void*)ptr), (uint*)((void*)ptr2), (NativeColorData*)((void*)ptr4), (uint)num6, (NativeNormalData*)((void*)ptr6));
                                        Module1.c((void*)ptr);
                                        Module1.c((void*)ptr2);
                                        Module1.c((void*)ptr4);
                                        Module1.c((void*)ptr6);
                                        result = new VolumeRenderer(ptr11);
                                        return result;
                                    }
                                    Module1.c((void*)ptr);
                                    Module1.c((void*)ptr2);
                                    Module1.c((void*)ptr4);
                                    result = null;
                                    return result;
                                }
                                Module1.c((void*)ptr);
                                Module1.c((void*)ptr2);
                                result = null;
                                return result;
                            }
                            Module1.c((void*)ptr);
                            result = null;
                            return result;
                        }
                        else
                        {
                            result = null;
                        }
                        return result;
                    }
                }
                result = null;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Passes the handle of a geometry made by CreateGeometry. The managed VolumeRenderer
        /// object is left as it is.
        /// </summary>
        public virtual unsafe int ReleaseGeometry(VolumeRenderer iGeometry)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iGeometry.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Builds a native array with one handle per geometry, in array order, and passes it with
        /// the count. It returns -1 if Module1.aam yields null; otherwise it returns the native
        /// result after the array goes to Module1.c.
        /// </summary>
        public virtual unsafe int LoadGeometries(VolumeRenderer[] geometries)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                int num = geometries.Length;
                long num2;
                if ((uint)num <= 1073741823u)
                {
                    num2 = (long)((ulong)((ulong)num << 2));
                }
                else
                {
                    num2 = -1L;
                }
                ulong num3 = (ulong)num2;
                NativeGeometry** ptr = (NativeGeometry**)((void*)Module1.aam((uint)num3));
                if (ptr != null)
                {
                    for (int i = 0; i < geometries.Length; i++)
                    {
                        ptr[i] = geometries[i].Handle;
                    }
                    int result2 = Module1.a(this.context, ptr, num);
                    Module1.c((void*)ptr);
                    result = result2;
                }
                else
                {
                    result = -1;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Mirrors LoadGeometries and differs only in using the Module1.b entry point.
        /// </summary>
        public virtual unsafe int UnloadGeometries(VolumeRenderer[] geometries)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                int num = geometries.Length;
                long num2;
                if ((uint)num <= 1073741823u)
                {
                    num2 = (long)((ulong)((ulong)num << 2));
                }
                else
                {
                    num2 = -1L;
                }
                ulong num3 = (ulong)num2;
                NativeGeometry** ptr = (NativeGeometry**)((void*)Module1.aam((uint)num3));
                if (ptr != null)
                {
                    for (int i = 0; i < geometries.Length; i++)
                    {
                        ptr[i] = geometries[i].Handle;
                    }
                    int result2 = Module1.b(this.context, ptr, num);
                    Module1.c((void*)ptr);
                    result = result2;
                }
                else
                {
                    result = -1;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The image type crosses as an int, so aliases such as kVLIRGBImage and kVLIRGB both send
        /// 3.
        /// </summary>
        public virtual unsafe int SetImageType(VLIContext.VLIImageType iType)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.h(this.context, (int)iType);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// A static check with no native call. The values 1, 2 and 51 count as lossy; every other
        /// value, including 0 and 50, returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsLossyCompressed(int iMethod)
        {
            bool result;
            if (iMethod != 1 && iMethod != 2 && iMethod != 51)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        public virtual unsafe int SetCompression(int iMethod, int iQuality)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.c(this.context, iMethod, iQuality);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Lookup tables cross by nativeHandle. SetMaskLookupTable takes the same kind of handle
        /// through Module1.b.
        /// </summary>
        public virtual unsafe int SetLookupTable(FeatureTable iLUT)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iLUT.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int LoadDefaultLookupTable()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.c(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The color components go through as doubles, followed by a fixed fourth value of 1.0.
        /// </summary>
        public virtual unsafe int SetBackgroundColor(double iR, double iG, double iB)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iR, iG, iB, 1.0);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetTransparency(float iTransparency)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iTransparency);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Passes the option's handle through Module1.aen. GetImageOption fills a new RenderOptions
        /// through a different entry point.
        /// </summary>
        public virtual unsafe int SetImageOption(RenderOptions iOption)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.aen(this.context, iOption.handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The new RenderOptions is stored in oOption before the native call, so oOption is
        /// replaced even when the call fails.
        /// </summary>
        public virtual unsafe int GetImageOption(ref RenderOptions oOption)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                RenderOptions option = new RenderOptions();
                oOption = option;
                result = Module1.a(this.context, option.handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetMaskLookupTable(FeatureTable iLut)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, iLut.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Takes a segment index and the template's handle. No range check is made on the index.
        /// </summary>
        public virtual unsafe int SetSegmentLookupTable(int iSegmentIndex, RenderContext iTemplate)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iSegmentIndex, iTemplate.handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int AddLight(ValueAdjuster iLight)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iLight.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Same shape as GetCutPlane: oLight is replaced by a new ValueAdjuster before the native
        /// call receives its handle.
        /// </summary>
        public virtual unsafe int GetLight(int iID, ref ValueAdjuster oLight)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                ValueAdjuster light = new ValueAdjuster();
                oLight = light;
                result = Module1.a(this.context, iID, light.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int GetLightCount()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.aeb(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// After the native call, exactly iNumberOfIDsToGet ints are copied back into oIDs,
        /// whatever the call returns. oIDs must hold at least that many elements, or an
        /// IndexOutOfRangeException is thrown while the lock is held.
        /// </summary>
        public virtual unsafe int GetLightID(int[] oIDs, int iNumberOfIDsToGet)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                long num;
                if ((uint)iNumberOfIDsToGet <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNumberOfIDsToGet << 2));
                }
                else
                {
                    num = -1L;
                }
                ulong num2 = (ulong)num;
                int* ptr = (int*)((void*)Module1.aam((uint)num2));
                int result2 = Module1.a(this.context, ptr, iNumberOfIDsToGet);
                // The copy loop runs over the requested count, not over oIDs.Length. With 5
                // requested, indices 0 to 4 are written and the 20-byte buffer then goes to
                // Module1.c.
                for (int i = 0; i < iNumberOfIDsToGet; i++)
                {
                    oIDs[i] = ptr[i];
                }
                Module1.c((void*)ptr);
                result = result2;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int RemoveLight(ValueAdjuster iLight)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, iLight.nativeHandle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The four floats are widened to double for the native call, with no range checks.
        /// </summary>
        public virtual unsafe int SetReflectionProperties(float iDiffuse, float iSpecular, float iEmissive, float iShininess)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, (double)iDiffuse, (double)iSpecular, (double)iEmissive, (double)iShininess);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetViewMatrix(NativeMatrix iView)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.aea(this.context, iView.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The doubles are narrowed to float. Values beyond float range become infinity, and
        /// precision is lost after about seven significant digits.
        /// </summary>
        public virtual unsafe int SetZoom(double iZoomX, double iZoomY)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, (float)iZoomX, (float)iZoomY);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Uniform zoom: the same narrowed value is passed for both axes.
        /// </summary>
        public virtual unsafe int SetZoom(double iZoom)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, (float)iZoom, (float)iZoom);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The pan offsets pass through as floats, unchanged.
        /// </summary>
        public virtual unsafe int SetPan(float iPx, float iPy)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, iPx, iPy);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetProjectionMatrix(NativeMatrix iMatrix)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, iMatrix.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Takes no arguments beyond the context.
        /// </summary>
        public virtual unsafe int SetOrtho()
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.i(this.context);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The existing Point3D's handle is passed, and the ref variable itself is never
        /// reassigned. The second Pick overload does the same without the slicer handle.
        /// </summary>
        public virtual unsafe int Pick(VolumeImage iVolume, VolumeLayer iSlicer, Interval iLocation, ref Point3D iOutputInVoxelSpace, float iAlphaTermination)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iSlicer.Handle, iLocation.Handle, iOutputInVoxelSpace.Handle, iAlphaTermination);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int Pick(VolumeImage iVolume, Interval iLocation, ref Point3D iOutputInVoxelSpace, float iAlphaTermination)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iLocation.Handle, iOutputInVoxelSpace.Handle, iAlphaTermination);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Wraps the single point in one-element arrays for the array overload. opPt3D is replaced
        /// only when the result is &gt;= 0; on a negative code it keeps whatever the caller passed
        /// in.
        /// </summary>
        public virtual int TransformCMPR2DTo3D(Interval ipPt2D, ref Point3D opPt3D)
        {
            Monitor.Enter(this.lockObject);
            int result;
            try
            {
                Interval[] ipPt2D2 = new Interval[]
                {
                    ipPt2D
                };
                Point3D[] array = new Point3D[1];
                int num = this.TransformCMPR2DTo3D(ipPt2D2, 1, ref array);
                if (num >= 0)
                {
                    opPt3D = array[0];
                }
                result = num;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }


        /// <summary>
        /// Mirror of TransformCMPR2DTo3D: opPt2D is replaced only when the array overload returns
        /// &gt;= 0.
        /// </summary>
        public virtual int TransformCMPR3DTo2D(Point3D ipPt3D, ref Interval opPt2D)
        {
            Monitor.Enter(this.lockObject);
            int result;
            try
            {
                Point3D[] ipPt3D2 = new Point3D[]
                {
                    ipPt3D
                };
                Interval[] array = new Interval[1];
                int num = this.TransformCMPR3DTo2D(ipPt3D2, 1, ref array);
                if (num >= 0)
                {
                    opPt2D = array[0];
                }
                result = num;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The output lists are given by handle, and the ref parameters are never reassigned.
        /// Callers must therefore pass existing objects, because reading .Handle on null throws
        /// NullReferenceException.
        /// </summary>
        public virtual unsafe int GetStenosisInfo(VolumeImage iVolume, ContourBuilder iCtrPtList, ref HistogramHandle oContourList)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iCtrPtList.Handle, oContourList.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int GetStenosisInfo(VolumeImage iVolume, MaskEditor iCtrTree, ref StatusProbe oMultiContourList)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iCtrTree.Handle, oMultiContourList.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// A native result of -1 becomes -999 and leaves ioCenterPoint untouched. Any other value
        /// is stored through SetMode, and the method returns 0.
        /// </summary>
        public unsafe int GetRawValueOnSpot(VolumeImage iVolume, ContourTracer ioCenterPoint)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                int num = Module1.a(this.context, iVolume.handle, ioCenterPoint.Handle);
                if (num != -1)
                {
                    ioCenterPoint.SetMode(num);
                    result = 0;
                }
                else
                {
                    result = -999;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Loads one object with the fixed trailing arguments -1 and 1, the same pair that
        /// LoadMaskObjects passes.
        /// </summary>
        public virtual unsafe int LoadMaskObject(VolumeImage iVolume, int iObjectID, int iMaskNumber)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iObjectID, iMaskNumber, -1, 1);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int DeleteMaskObject(VolumeImage iVolume, int iMaskID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.adt(this.context, iVolume.handle, iMaskID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// iNumIDs controls both copies, so each input array must have at least iNumIDs elements.
        /// For example, 3 IDs copy indices 0 to 2 of both arrays into two 12-byte buffers. Both
        /// buffers go to Module1.c after the native call.
        /// </summary>
        public virtual unsafe int LoadMaskObjects(VolumeImage iVolume, int[] iMaskObjectIDs, int[] iMaskNumbers, int iNumIDs)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                long num;
                if ((uint)iNumIDs <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNumIDs << 2));
                }
                else
                {
                    num = -1L;
                }
                ulong num2 = (ulong)num;
                int* ptr = (int*)((void*)Module1.aam((uint)num2));
                if ((uint)iNumIDs <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNumIDs << 2));
                }
                else
                {
                    num = -1L;
                }
                num2 = (ulong)num;
                int* ptr3 = (int*)((void*)Module1.aam((uint)num2));
                for (int i = 0; i < iNumIDs; i++)
                {
                    ptr[i] = iMaskObjectIDs[i];
                    ptr3[i] = iMaskNumbers[i];
                }
                int num3 = Module1.a(this.context, iVolume.handle, ptr, ptr3, iNumIDs, -1, 1);
                Module1.c((void*)ptr);
                Module1.c((void*)ptr3);
                result = num3;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Identical to LoadMaskObjects except that the native entry point is Module1.b.
        /// </summary>
        public virtual unsafe int LoadMaskObjectsAppending(VolumeImage iVolume, int[] iMaskObjectIDs, int[] iMaskNumbers, int iNumIDs)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                long num;
                if ((uint)iNumIDs <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNumIDs << 2));
                }
                else
                {
                    num = -1L;
                }
                ulong num2 = (ulong)num;
                int* ptr = (int*)((void*)Module1.aam((uint)num2));
                if ((uint)iNumIDs <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNumIDs << 2));
                }
                else
                {
                    num = -1L;
                }
                num2 = (ulong)num;
                int* ptr3 = (int*)((void*)Module1.aam((uint)num2));
                for (int i = 0; i < iNumIDs; i++)
                {
                    ptr[i] = iMaskObjectIDs[i];
                    ptr3[i] = iMaskNumbers[i];
                }
                int num3 = Module1.b(this.context, iVolume.handle, ptr, ptr3, iNumIDs, -1, 1);
                Module1.c((void*)ptr);
                Module1.c((void*)ptr3);
                result = num3;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The result is the native int, not a bool.
        /// </summary>
        public virtual unsafe int IsMaskObjectLoaded(VolumeImage iVolume, int iObjectID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.c(this.context, iVolume.handle, iObjectID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The bool is marshalled as one byte. The three-argument overload sends false.
        /// </summary>
        public virtual unsafe int ClearMaskObject(VolumeImage iVolume, int iObjectID, int iBackupObject, [MarshalAs(UnmanagedType.U1)] bool bReverse)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iObjectID, iBackupObject, bReverse);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int ClearMaskObject(VolumeImage iVolume, int iObjectID, int iBackupObject)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iObjectID, iBackupObject, false);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int ReverseMaskObject(VolumeImage iVolume, int iObjectID, int iBackupObject)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iObjectID, iBackupObject);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// iWhat crosses as a plain int. The five-argument overload sends false for both bools.
        /// </summary>
        public virtual unsafe int MaskObjectOperation(VolumeImage iVolume, int iWhat, int iSrcObject, int iDestObject, int iBackupObject, [MarshalAs(UnmanagedType.U1)] bool bReverseDest, [MarshalAs(UnmanagedType.U1)] bool bNewUUIDForCopy)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iWhat, iSrcObject, iDestObject, iBackupObject, bReverseDest, bNewUUIDForCopy);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int MaskObjectOperation(VolumeImage iVolume, int iWhat, int iSrcObject, int iDestObject, int iBackupObject)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iWhat, iSrcObject, iDestObject, iBackupObject, false, false);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The offset vector's handle goes after iBackupObject in the native argument list, and the
        /// last native argument is fixed at false. The overload without bReverse also sends false
        /// there.
        /// </summary>
        public virtual unsafe int CopyMaskObject(VolumeImage iVolume1, int iVolume1ObjectID, VolumeImage iVolume2, int iVolume2ObjectID, Point3D iVector3D, int iBackupObject, [MarshalAs(UnmanagedType.U1)] bool bReverse)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume1.handle, iVolume1ObjectID, iVolume2.handle, iVolume2ObjectID, iBackupObject, iVector3D.Handle, bReverse, false);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int CopyMaskObject(VolumeImage iVolume1, int iVolume1ObjectID, VolumeImage iVolume2, int iVolume2ObjectID, Point3D iVector3D, int iBackupObject)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume1.handle, iVolume1ObjectID, iVolume2.handle, iVolume2ObjectID, iBackupObject, iVector3D.Handle, false, false);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The native result is converted with Module1.e before the lock is released.
        /// </summary>
        public virtual unsafe string GetMaskObjectUUID(VolumeImage iVolume, int iObjectID)
        {
            string result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.e(Module1.b(this.context, iVolume.handle, iObjectID));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe float GetMaskVolume(VolumeImage iVolume, int iObjectID)
        {
            float result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iObjectID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe float GetMaskArea(VolumeImage iVolume, VolumeLayer iSlicer, int iObjectID)
        {
            float result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iSlicer.Handle, iObjectID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Copies the first iNum IDs into a native int buffer and passes it with iNum and the flag.
        /// iObjectID must hold at least iNum elements.
        /// </summary>
        public virtual unsafe int SetMaskFlagNonClearable(VolumeImage iVolume, int[] iObjectID, int iNum, [MarshalAs(UnmanagedType.U1)] bool flag)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                long num;
                if ((uint)iNum <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNum << 2));
                }
                else
                {
                    num = -1L;
                }
                ulong num2 = (ulong)num;
                int* ptr = (int*)((void*)Module1.aam((uint)num2));
                for (int i = 0; i < iNum; i++)
                {
                    ptr[i] = iObjectID[i];
                }
                result = Module1.a(this.context, iVolume.handle, ptr, iNum, flag);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Same copy as SetMaskFlagNonClearable, but through the Module1.b entry point.
        /// </summary>
        public virtual unsafe int SetMaskFlagNonReversable(VolumeImage iVolume, int[] iObjectID, int iNum, [MarshalAs(UnmanagedType.U1)] bool flag)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                long num;
                if ((uint)iNum <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNum << 2));
                }
                else
                {
                    num = -1L;
                }
                ulong num2 = (ulong)num;
                int* ptr = (int*)((void*)Module1.aam((uint)num2));
                for (int i = 0; i < iNum; i++)
                {
                    ptr[i] = iObjectID[i];
                }
                result = Module1.b(this.context, iVolume.handle, ptr, iNum, flag);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Same ID copy, with a ushort flag set in place of a bool. UnSetMaskFlags differs only in
        /// its entry point.
        /// </summary>
        public virtual unsafe int SetMaskFlags(VolumeImage iVolume, int[] iObjectID, int iNum, ushort iOptionFlags)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                long num;
                if ((uint)iNum <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNum << 2));
                }
                else
                {
                    num = -1L;
                }
                ulong num2 = (ulong)num;
                int* ptr = (int*)((void*)Module1.aam((uint)num2));
                for (int i = 0; i < iNum; i++)
                {
                    ptr[i] = iObjectID[i];
                }
                result = Module1.a(this.context, iVolume.handle, ptr, iNum, iOptionFlags);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int UnSetMaskFlags(VolumeImage iVolume, int[] iObjectID, int iNum, ushort iOptionFlags)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                long num;
                if ((uint)iNum <= 1073741823u)
                {
                    num = (long)((ulong)((ulong)iNum << 2));
                }
                else
                {
                    num = -1L;
                }
                ulong num2 = (ulong)num;
                int* ptr = (int*)((void*)Module1.aam((uint)num2));
                for (int i = 0; i < iNum; i++)
                {
                    ptr[i] = iObjectID[i];
                }
                result = Module1.b(this.context, iVolume.handle, ptr, iNum, iOptionFlags);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Acts on the whole volume: only its handle is passed, with no object IDs.
        /// </summary>
        public virtual unsafe int ClearAllMaskFlags(VolumeImage iVolume)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetClassifierOperation(VLIBlendOperation operation)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, operation.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int SetClassifierInterpolationMode(int iField, int iMode)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.e(this.context, iField, iMode);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The ROI operation enum is cast to the native enum, so only its integer value crosses;
        /// kVLIROIMax and kVLIRestore both send 2.
        /// </summary>
        public virtual unsafe int ApplyROI(VolumeImage iVolume, VolumeLayerOptions iROI, int iMaskObjectID, VLIContext.VLIROIOperation iOperationType, int iBackupObject)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iROI.Handle, iMaskObjectID, (nvli.VLIContext.VLIROIOperation)iOperationType, iBackupObject);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The threshold enum is cast to the native enum in the same way. bNeedClear is an int, not
        /// a bool, and every other argument passes through unchanged.
        /// </summary>
        public virtual unsafe int ApplyThresholdFromVoxelData(VolumeImage iVolume, int iObjectID, VLIContext.VLIThresholdOperation iOperation, int iThreshold1, int iThreshold2, int iZMin, int iZMax, int inZStep, int bNeedClear, int iBackupObject)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, iObjectID, (nvli.VLIContext.VLIThresholdOperation)iOperation, iThreshold1, iThreshold2, iZMin, iZMax, inZStep, bNeedClear, iBackupObject);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The two SegmentVolume forms reach different Module1 entry points. Both turn a null
        /// native result into null.
        /// </summary>
        public virtual unsafe VolumeImage SegmentVolume(VolumeImage iVolume, int iOption, int iMarkInside)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* ptr = Module1.b(this.context, iVolume.handle, iOption, iMarkInside);
                result = ((ptr == null) ? null : new VolumeImage(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe VolumeImage SegmentVolume(VolumeImage iVolume, VolumeLayerOptions iROI, int iSegNum, int iMarkInside)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* ptr = Module1.a(this.context, iVolume.handle, iROI.Handle, iSegNum, iMarkInside);
                result = ((ptr == null) ? null : new VolumeImage(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Dilate and Erode have the same shape and differ only in entry point. Both turn a null
        /// native result into null.
        /// </summary>
        public unsafe VolumeImage Dilate(VolumeImage iVolume, double iRadius, int iSegNum)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* ptr = Module1.a(this.context, iVolume.handle, iRadius, iSegNum);
                result = ((ptr == null) ? null : new VolumeImage(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe VolumeImage Erode(VolumeImage iVolume, double iRadius, int iSegNum)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* ptr = Module1.b(this.context, iVolume.handle, iRadius, iSegNum);
                result = ((ptr == null) ? null : new VolumeImage(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Each line becomes a 72-byte native entry made of three 24-byte parts, filled from First,
        /// Second and Third at offsets 0, 24 and 48. For example, 2 lines need 144 bytes.
        /// </summary>
        public unsafe VolumeImage Disjoin(VolumeImage iVolume, VertexTriple[] iLines, int iNumLines, Point3D iSeedLocation, int iMaskObjectID)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                uint num = (uint)iNumLines;
                uint cb;
                // 59652323 is uint.MaxValue / 72 rounded down. Larger counts saturate the size to
                // uint.MaxValue.
                if (num <= 59652323u)
                {
                    cb = (uint)iNumLines * 72u;
                }
                else
                {
                    cb = 4294967295u;
                }
                NativeLineEntry* ptr = (NativeLineEntry*)((void*)Module1.aam(cb));
                try
                {
                    if (ptr != null)
                    {
                        byte* cursor = (byte*)ptr;
                        // Each 72-byte slot goes to Module1.a before it is filled. If that throws,
                        // the block is handed to Module1.b with its size and the exception
                        // propagates.
                        for (uint n = 0; n < num; n++)
                        {
                            Module1.a((NativeLineEntry*)cursor);
                            cursor += 72;
                        }
                    }
                }
                catch
                {
                    Module1.b((void*)ptr, cb);
                    throw;
                }
                // iNumLines, not iLines.Length, sets the loop, so iLines must have at least that
                // many elements.
                for (int i = 0; i < iNumLines; i++)
                {
                    byte* line = (byte*)ptr + i * 72;
                    Module1.a((BoundsBuffer*)line, iLines[i].First.Handle);
                    Module1.a((BoundsBuffer*)(line + 24), iLines[i].Second.Handle);
                    Module1.a((BoundsBuffer*)(line + 48), iLines[i].Third.Handle);
                }
                // The block goes to Module1.c right after the native call, before the result is
                // wrapped.
                EntryPointer* ptr6 = Module1.a(this.context, iVolume.handle, ptr, iNumLines, iSeedLocation.Handle, iMaskObjectID);
                Module1.c((void*)ptr);
                result = ((ptr6 == null) ? null : new VolumeImage(ptr6));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Each Interval becomes a pair of floats (Minimum, Maximum), which is 8 bytes per point;
        /// for example, 4 points need 32 bytes.
        /// </summary>
        public virtual unsafe BoundingBox GetVoxelStat(VolumeImage iVol, VolumeLayer iSlicer, Interval[] iP, int iSlicesAbove, int iSlicesBelow, int iShape)
        {
            BoundingBox result;
            Monitor.Enter(this.lockObject);
            try
            {
                uint num = (uint)iP.Length;
                uint cb;
                // 536870911 is uint.MaxValue / 8 rounded down. Larger counts saturate the size to
                // uint.MaxValue.
                if (num <= 536870911u)
                {
                    cb = num << 3;
                }
                else
                {
                    cb = 4294967295u;
                }
                NativeFloatPair* ptr = (NativeFloatPair*)((void*)Module1.aam(cb));
                try
                {
                    if (ptr != null)
                    {
                        // Every pair is set to zero first and then overwritten by the loop below.
                        float* cursor = (float*)ptr;
                        for (uint n = 0; n < num; n++)
                        {
                            cursor[0] = 0f;
                            cursor[1] = 0f;
                            cursor += 2;
                        }
                    }
                }
                catch
                {
                    Module1.b((void*)ptr, cb);
                    throw;
                }
                float* points = (float*)ptr;
                for (int i = 0; i < iP.Length; i++)
                {
                    points[i * 2] = (float)iP[i].Minimum();
                    points[i * 2 + 1] = (float)iP[i].Maximum();
                }
                // The point buffer goes to Module1.c right after the call. The native statistics
                // block is only read.
                NativeVoxelStatistics* ptr5 = Module1.a(this.context, iVol.handle, iSlicer.Handle, ptr, iP.Length, iSlicesAbove, iSlicesBelow, iShape);
                Module1.c((void*)ptr);
                if (ptr5 == null)
                {
                    result = null;
                }
                else
                {
                    // Statistics layout: MinX and MinY are read as ints at 0 and 4; MinZ, MaxX,
                    // MaxY and MaxZ as floats at 8, 12, 16 and 20; PointCount as an int at 40; and
                    // Values as three floats at 44, 48 and 52.
                    byte* stats = (byte*)ptr5;
                    BoundingBox stat = new BoundingBox();
                    stat.MinY = *(int*)(stats + 4);
                    stat.MinX = *(int*)stats;
                    stat.MaxX = *(float*)(stats + 12);
                    stat.MinZ = *(float*)(stats + 8);
                    stat.MaxZ = *(float*)(stats + 20);
                    stat.MaxY = *(float*)(stats + 16);
                    stat.PointCount = *(int*)(stats + 40);
                    stat.Values = new float[3];
                    for (int j = 0; j < stat.Values.Length; j++)
                    {
                        stat.Values[j] = *(float*)(stats + 44 + j * 4);
                    }
                    result = stat;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }


        /// <summary>
        /// Returns 0 without any native call when iNumROI is not positive or when any of the first
        /// iNumROI ROIs has no intervals. A result of 0 alone therefore does not show that
        /// oOutStats was written.
        /// </summary>
        public virtual unsafe int GetVoxelStat(VolumeImage iVol, VolumeLayer iSlice, IntervalSet[] iROIs, int iNumROI, BoundingBox[] oOutStats)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                if (iNumROI > 0)
                {
                    int i;
                    for (i = 0; i < iNumROI; i++)
                    {
                        // This check runs over every ROI before any buffer is requested, so an
                        // empty ROI leaves nothing to hand back.
                        if (iROIs[i].Intervals.Length <= 0)
                        {
                            result = 0;
                            return result;
                        }
                    }
                    // Each ROI gets a 12-byte entry: its point buffer at offset 0, its interval
                    // count at 4 and roi.Count at 8. 357913941 is uint.MaxValue / 12 rounded down.
                    uint num2 = (uint)iNumROI;
                    uint cb;
                    if (num2 <= 357913941u)
                    {
                        cb = (uint)iNumROI * 12u;
                    }
                    else
                    {
                        cb = 4294967295u;
                    }
                    NativeRoiEntry* ptr = (NativeRoiEntry*)((void*)Module1.aam(cb));
                    try
                    {
                        if (ptr != null)
                        {
                            byte* cursor = (byte*)ptr;
                            for (uint n = 0; n < num2; n++)
                            {
                                *(int*)cursor = 0;
                                *(int*)(cursor + 4) = 0;
                                cursor += 12;
                            }
                        }
                    }
                    catch
                    {
                        Module1.b((void*)ptr, cb);
                        throw;
                    }
                    for (i = 0; i < iNumROI; i++)
                    {
                        IntervalSet roi = iROIs[i];
                        int pointCount = roi.Intervals.Length;
                        uint num3 = (uint)pointCount;
                        uint cb2;
                        if (num3 <= 536870911u)
                        {
                            cb2 = num3 << 3;
                        }
                        else
                        {
                            cb2 = 4294967295u;
                        }
                        // Each ROI's points get their own buffer of 8-byte float pairs, filled
                        // with (Minimum, Maximum) as in the single-ROI overloads.
                        NativeFloatPair* ptr5 = (NativeFloatPair*)((void*)Module1.aam(cb2));
                        try
                        {
                            if (ptr5 != null)
                            {
                                float* cursor = (float*)ptr5;
                                for (uint n = 0; n < num3; n++)
                                {
                                    cursor[0] = 0f;
                                    cursor[1] = 0f;
                                    cursor += 2;
                                }
                            }
                        }
                        catch
                        {
                            Module1.b((void*)ptr5, cb2);
                            throw;
                        }
                        byte* entry = (byte*)ptr + i * 12;
                        *(void**)entry = (void*)ptr5;
                        *(int*)(entry + 4) = roi.Intervals.Length;
                        *(int*)(entry + 8) = roi.Count;
                        float* points = (float*)ptr5;
                        for (int j = 0; j < pointCount; j++)
                        {
                            points[j * 2] = (float)roi.Intervals[j].Minimum();
                            points[j * 2 + 1] = (float)roi.Intervals[j].Maximum();
                        }
                    }
                    NativeVoxelStatistics* ptr9 = null;
                    // ptr9 starts as null and is filled through its address by the native call.
                    // The 0 passed before it is fixed.
                    int num = Module1.a(this.context, iVol.handle, iSlice.Handle, ptr, iNumROI, 0, &ptr9);
                    // Every per-ROI point buffer goes to Module1.c and its slot is cleared before
                    // the entry block itself is passed on. This happens whether or not the call
                    // succeeded.
                    for (i = 0; i < iNumROI; i++)
                    {
                        byte* entry = (byte*)ptr + i * 12;
                        Module1.c(*(void**)entry);
                        *(void**)entry = null;
                        *(int*)(entry + 4) = 0;
                    }
                    Module1.c((void*)ptr);
                    // A nonzero native code is returned as it is, and oOutStats is left unchanged.
                    if (num != 0)
                    {
                        result = num;
                        return result;
                    }
                    byte* stats = (byte*)ptr9;
                    // Results are read with a 60-byte stride, one record per ROI, at the same
                    // offsets as the single-ROI overloads but without PointCount and Values.
                    // oOutStats must hold at least iNumROI slots.
                    for (i = 0; i < iNumROI; i++)
                    {
                        BoundingBox stat = new BoundingBox();
                        stat.MinY = *(int*)(stats + 4);
                        stat.MinX = *(int*)stats;
                        stat.MaxX = *(float*)(stats + 12);
                        stat.MinZ = *(float*)(stats + 8);
                        stat.MaxZ = *(float*)(stats + 20);
                        stat.MaxY = *(float*)(stats + 16);
                        oOutStats[i] = stat;
                        stats += 60;
                    }
                    result = num;
                }
                else
                {
                    result = 0;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Same steps as the six-argument GetVoxelStat, without the slice counts above and below.
        /// </summary>
        public virtual unsafe BoundingBox GetVoxelStat(VolumeImage iVol, VolumeLayer iSlice, Interval[] iPoints, int iShape)
        {
            BoundingBox result;
            Monitor.Enter(this.lockObject);
            try
            {
                uint num = (uint)iPoints.Length;
                uint cb;
                if (num <= 536870911u)
                {
                    cb = num << 3;
                }
                else
                {
                    cb = 4294967295u;
                }
                NativeFloatPair* ptr = (NativeFloatPair*)((void*)Module1.aam(cb));
                try
                {
                    if (ptr != null)
                    {
                        float* cursor = (float*)ptr;
                        for (uint n = 0; n < num; n++)
                        {
                            cursor[0] = 0f;
                            cursor[1] = 0f;
                            cursor += 2;
                        }
                    }
                }
                catch
                {
                    Module1.b((void*)ptr, cb);
                    throw;
                }
                float* points = (float*)ptr;
                for (int i = 0; i < iPoints.Length; i++)
                {
                    points[i * 2] = (float)iPoints[i].Minimum();
                    points[i * 2 + 1] = (float)iPoints[i].Maximum();
                }
                NativeVoxelStatistics* ptr5 = Module1.a(this.context, iVol.handle, iSlice.Handle, ptr, iPoints.Length, iShape);
                Module1.c((void*)ptr);
                if (ptr5 == null)
                {
                    result = null;
                }
                else
                {
                    byte* stats = (byte*)ptr5;
                    BoundingBox stat = new BoundingBox();
                    stat.MinY = *(int*)(stats + 4);
                    stat.MinX = *(int*)stats;
                    stat.MaxX = *(float*)(stats + 12);
                    stat.MinZ = *(float*)(stats + 8);
                    stat.MaxZ = *(float*)(stats + 20);
                    stat.MaxY = *(float*)(stats + 16);
                    stat.PointCount = *(int*)(stats + 40);
                    stat.Values = new float[3];
                    for (int j = 0; j < stat.Values.Length; j++)
                    {
                        stat.Values[j] = *(float*)(stats + 44 + j * 4);
                    }
                    result = stat;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Creates a new LabelRenderer for the result and passes null as the last argument, so
        /// callers who do not need the output still give the five-argument overload an object.
        /// </summary>
        public virtual int SavePluginData(int iPluginID, string iName, ViewParameters captureInfo)
        {
            LabelRenderer label = new LabelRenderer();
            return SavePluginData(iPluginID, iName, captureInfo, label, null);
        }

        public virtual int SavePluginData(int iPluginID, string iName, ViewParameters captureInfo, LabelRenderer oRet)
        {
            return SavePluginData(iPluginID, iName, captureInfo, oRet, null);
        }

        public virtual unsafe int GetVoxelValue(VolumeImage iVol, VolumeLayer iSlice, int x, int y)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.b(this.context, iVol.handle, iSlice.Handle, x, y);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Builds the same (Minimum, Maximum) float pairs as GetVoxelStat, with the same size
        /// guard.
        /// </summary>
        public virtual unsafe float GetAngle(VolumeImage iVol, VolumeLayer iSlice, Interval[] iPoints)
        {
            float result;
            Monitor.Enter(this.lockObject);
            try
            {
                uint num = (uint)iPoints.Length;
                uint cb;
                if (num <= 536870911u)
                {
                    cb = num << 3;
                }
                else
                {
                    cb = 4294967295u;
                }
                NativeFloatPair* ptr = (NativeFloatPair*)((void*)Module1.aam(cb));
                try
                {
                    if (ptr != null)
                    {
                        float* cursor = (float*)ptr;
                        for (uint n = 0; n < num; n++)
                        {
                            cursor[0] = 0f;
                            cursor[1] = 0f;
                            cursor += 2;
                        }
                    }
                }
                catch
                {
                    Module1.b((void*)ptr, cb);
                    throw;
                }
                float* points = (float*)ptr;
                for (int i = 0; i < iPoints.Length; i++)
                {
                    points[i * 2] = (float)iPoints[i].Minimum();
                    points[i * 2 + 1] = (float)iPoints[i].Maximum();
                }
                // The native call receives only the pair buffer, with no count argument, and the
                // buffer goes to Module1.c before the angle is returned.
                float num5 = Module1.a(this.context, iVol.handle, iSlice.Handle, ptr);
                Module1.c((void*)ptr);
                result = num5;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The four-argument form passes level 0, and this form passes null as the argument before
        /// iSource.
        /// </summary>
        public virtual VolumeImage LoadAuxData(VliAuxRecord iInfo, string iStudyUID, string iPartName, int iLevel, SeriesRecord iSource)
        {
            return LoadAuxData(iInfo, iStudyUID, iPartName, iLevel, null, iSource);
        }

        public virtual VolumeImage LoadAuxData(VliAuxRecord iInfo, string iStudyUID, string iPartName, SeriesRecord iSource)
        {
            return LoadAuxData(iInfo, iStudyUID, iPartName, 0, iSource);
        }

        /// <summary>
        /// Passes the record's nativeHandle with a fixed 0.
        /// </summary>
        public unsafe int UpdateAuxDataStatus(VliAuxRecord iInfo)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iInfo.nativeHandle, 0);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The type filter passes through unchanged, and a null native result gives null.
        /// </summary>
        public virtual unsafe NativeEntryList GetListOfPlugIns(int iTypeFilter)
        {
            NativeEntryList result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryHandle* ptr = Module1.l(this.context, iTypeFilter);
                result = ((ptr == null) ? null : new NativeEntryList(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Returns a native copy of the pixels, or null for a null bitmap; in that case
        /// bytesPerPixel is not touched. Bytes per pixel are 3 for 24bpp RGB, 4 for 32bpp RGB or
        /// ARGB, 2 for 16bpp grayscale and 1 for 8bpp indexed. Any other format throws
        /// NotSupportedException before the bitmap is locked.
        /// </summary>
        public static unsafe byte* ConvertBitmapToSendToServer(Bitmap bitmap, ref int bytesPerPixel)
        {
            byte* ptr = null;
            if (bitmap != null)
            {
                if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                {
                    bytesPerPixel = 3;
                }
                else if (bitmap.PixelFormat == PixelFormat.Format32bppRgb || bitmap.PixelFormat == PixelFormat.Format32bppArgb)
                {
                    bytesPerPixel = 4;
                }
                else
                {
                    if (bitmap.PixelFormat != PixelFormat.Format16bppGrayScale)
                    {
                        if (bitmap.PixelFormat != PixelFormat.Format8bppIndexed)
                        {
                            throw new NotSupportedException();
                        }
                        bytesPerPixel = 1;
                    }
                    else
                    {
                        bytesPerPixel = 2;
                    }
                }
                // The whole bitmap is locked read-only in its own pixel format, so Scan0 points at
                // rows laid out with the bitmap's stride.
                Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, bitmap.PixelFormat);
                IntPtr scan = bitmapData.Scan0;
                void* pointer = scan.ToPointer();

                // The destination holds width × height × bytesPerPixel bytes with no row padding.
                // For example, 640 × 480 at 3 bytes is 921600 bytes; BitmapConverter.a then writes
                // into it from Scan0.
                ptr = (byte*)((void*)Module1.aam((uint)(bitmap.Width * bitmap.Height * bytesPerPixel)));
                BitmapConverter.a((byte*)pointer, ptr, bitmap.Width, bitmap.Height, bytesPerPixel);
                // 24bpp data goes through ReverseRgb24Rows and 32bpp ARGB through SwapRgbNoStride.
                // Each writes into a second buffer of the same size, which replaces the first once
                // the first has gone to Module1.c. 32bpp RGB, 16bpp and 8bpp data skip this step.
                if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                {
                    byte* ptr4 = (byte*)((void*)Module1.aam((uint)(bitmap.Width * bitmap.Height * bytesPerPixel)));
                    BitmapConverter.ReverseRgb24Rows(ptr, ptr4, bitmap.Width, bitmap.Height);
                    if (ptr != null)
                    {
                        Module1.c((void*)ptr);
                    }
                    ptr = ptr4;
                }
                else if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
                {
                    byte* ptr4 = (byte*)((void*)Module1.aam((uint)(bitmap.Width * bitmap.Height * bytesPerPixel)));
                    BitmapConverter.SwapRgbNoStride(ptr, ptr4, bitmap.Width, bitmap.Height);
                    if (ptr != null)
                    {
                        Module1.c((void*)ptr);
                    }
                    ptr = ptr4;
                }
                // The bits are unlocked only after the last read of Scan0 above.
                bitmap.UnlockBits(bitmapData);
            }
            return ptr;
        }

        /// <summary>
        /// Accepts only 24bpp RGB (3 bytes per pixel) and 16bpp grayscale (2 bytes per pixel).
        /// Other formats throw NotSupportedException, and a null bitmap returns null.
        /// </summary>
        public static unsafe byte[] RemovePaddingAndGetPixelData(Bitmap bitmap)
        {
            byte[] result = null;
            if (bitmap != null)
            {
                int num;
                if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                {
                    num = 3;
                }
                else
                {
                    if (bitmap.PixelFormat != PixelFormat.Format16bppGrayScale)
                    {
                        throw new NotSupportedException();
                    }
                    num = 2;
                }
                Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, bitmap.PixelFormat);
                IntPtr scan = bitmapData.Scan0;
                byte* ptr = (byte*)((void*)Module1.aam((uint)(bitmap.Width * bitmap.Height * num)));
                BitmapConverter.a((byte*)scan.ToPointer(), ptr, bitmap.Width, bitmap.Height, num);
                // 24bpp data goes through ReverseRgb24Rows into a second buffer, as in
                // ConvertBitmapToSendToServer.
                if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                {
                    byte* ptr4 = (byte*)((void*)Module1.aam((uint)(bitmap.Width * bitmap.Height * num)));
                    BitmapConverter.ReverseRgb24Rows(ptr, ptr4, bitmap.Width, bitmap.Height);
                    if (ptr != null)
                    {
                        Module1.c((void*)ptr);
                    }
                    ptr = ptr4;
                }
                bitmap.UnlockBits(bitmapData);
                // The managed result has width × height × bytesPerPixel bytes; for example, 100 ×
                // 50 at 2 bytes is 10000. The native buffer goes to Module1.c after the copy.
                int num2 = bitmap.Width * bitmap.Height * num;
                result = new byte[num2];
                IntPtr source = new IntPtr((void*)ptr);
                Marshal.Copy(source, result, 0, num2);
                Module1.c((void*)ptr);
            }
            return result;
        }

        /// <summary>
        /// The subtraction option crosses as its int value, followed by two fixed 1s. A null native
        /// result gives null.
        /// </summary>
        public virtual unsafe VolumeImage Subtract(VolumeImage volumeSrc, VolumeLayer slicerSrc, VolumeImage volumeDst, VolumeLayer slicerDst, VLIContext._subtractionOption option)
        {
            VolumeImage resultCallback;

            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* ptr = Module1.a(this.context, volumeSrc.handle, slicerSrc.Handle, volumeDst.handle, slicerDst.Handle, (int)option, 1, 1);
                resultCallback = ((ptr == null) ? null : new VolumeImage(ptr));

            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return resultCallback;
        }

        /// <summary>
        /// Returns -507 without releasing anything when the context Module1.a gives for the volume
        /// handle is not this context, so a volume has to be released through that context.
        /// ForceReleaseVolume skips this check.
        /// </summary>
        public virtual unsafe int ReleaseVolume(VolumeImage iVolume)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                if (this.context != Module1.a(iVolume.handle))
                {
                    result = -507;
                }
                else
                {
                    result = Module1.b(iVolume.handle);
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// When this context is not the volume's, its current volume is cleared the way
        /// SetCurrentVolume(null) would clear it. Each non-null context in contextList is cleared
        /// the same way, without taking that context's lock. The volume handle then goes to the
        /// same release call that ReleaseVolume uses.
        /// </summary>
        public virtual unsafe int ForceReleaseVolume(VolumeImage iVolume, List<VLIContext> contextList)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                nvli.VLIContext* ptr = this.context;
                if (ptr != Module1.a(iVolume.handle))
                {
                    Module1.adu(ptr, null);
                }
                if (contextList != null && contextList.Count != 0)
                {
                    int count = contextList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (contextList[i] != null)
                        {
                            Module1.adu(contextList[i].context, null);
                        }
                    }
                }
                result = Module1.b(iVolume.handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Unlike most methods here, this one takes no lock. The three handles pass straight to the
        /// native call, and oRet is not reassigned.
        /// </summary>
        public unsafe int SaveVolume(VolumeImage iVolume, ColorMap iVolumeInfo, ref CameraSettings oRet)
        {
            return Module1.a(this.context, iVolume.handle, iVolumeInfo.handle, oRet.handle);
        }

        /// <summary>
        /// A null source passes a null pointer. The server handle is cast to the user source
        /// pointer type that the native call takes.
        /// </summary>
        public unsafe string GetUserToken(SeriesRecord iSource)
        {
            string result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeDicomServer* ptr = null;
                if (iSource != null)
                {
                    ptr = iSource.Handle;
                }
                result = Module1.e(Module1.a(this.context, (NativeUserSource*)((void*)ptr)));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe string GetUserAccessToken()
        {
            string result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.e(Module1.o(this.context));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe FrameBuffer GetListOfHL7Nodes()
        {
            FrameBuffer result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeHl7NodeList* ptr = Module1.n(this.context);
                result = ((ptr == null) ? null : new FrameBuffer(ptr));
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe int EndWorkflowTracking(int iWorkFlowID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iWorkFlowID);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// The contour list and spacing cross by handle, and iMeasureType passes as a plain int.
        /// The float result is returned unchanged.
        /// </summary>
        public unsafe float GetContourVolume(VolumeImage iVol, HistogramHandle iContours, Point3D iSpacing, int iMeasureType)
        {
            float result;
            Monitor.Enter(this.lockObject);
            try
            {
                float num = Module1.a(this.context, iVol.handle, iContours.Handle, iSpacing.Handle, iMeasureType);
                result = num;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public unsafe int SetGlobalIlluminationParams(VolumeImage iVolume, ShaderParameters grParams)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.a(this.context, iVolume.handle, grParams.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public int GetGlobalIlluminationParams(ref ShaderParameters oGParams)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = 0;
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }
    }
}
