using System.Threading;

namespace DrasaBex.Aquarius.ManagedNvr
{
    // The full forms the shorter VLIContext overloads forward to; each hands its arguments to the
    // native client of the server.
    public partial class VLIContext
    {
        /// <summary>
        /// Logs in to the server at inAddress:iPort. Returns null when the login fails;
        /// GetLastError then gives the error code. inUserToken and inSource are handed to the
        /// server with the login (null: none).
        /// </summary>
        public static unsafe VLIContext Create(string inAddress, string inUserName, string inPassword, int iPort, string inGroupID, string inDomain, int type, string inUserToken, string inSource)
        {
            nvli.VLIContext* p = Module1.VLIContextCreate(inAddress, inUserName, inPassword, iPort, inGroupID, inDomain, type, inUserToken, inSource);
            return (p == null) ? null : new VLIContext(p);
        }

        public virtual unsafe StudyRecord GetListOfSeries(string iStudyUID, SeriesRecord iSource, uint iOption)
        {
            StudyRecord result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativePatientStudyList* list = Module1.GetListOfSeries(this.context, iStudyUID, (iSource == null) ? null : iSource.Handle, iOption);
                result = (list == null) ? null : new StudyRecord(list);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe VolumeImage LoadSeries(string iSeriesUID, string iStudyUID, int iGroupID, int iStart, int iEnd, int iStep)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* volume = Module1.LoadSeries(this.context, iSeriesUID, iStudyUID, iGroupID, iStart, iEnd, iStep);
                result = (volume == null) ? null : new VolumeImage(volume);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Takes the image of the last finished Render with id iID (0: the last one). Returns 0, or
        /// a negative error code with oImage null.
        /// </summary>
        public virtual unsafe int Fetch(out Image oImage, int iID)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                NativeImage* image = null;
                result = Module1.Fetch(this.context, &image, iID);
                oImage = (image == null) ? null : new Image(image);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int TransformCMPR2DTo3D(Interval[] ipPt2D, int iNumPts, ref Point3D[] opPt3D)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = 0;
                for (int i = 0; i < iNumPts && result >= 0; i++)
                {
                    Point3D point = new Point3D();
                    result = Module1.TransformCMPR2DTo3D(this.context, ipPt2D[i].Handle, point.Handle);
                    opPt3D[i] = point;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        public virtual unsafe int TransformCMPR3DTo2D(Point3D[] ipPt3D, int iNumPts, ref Interval[] opPt2D)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = 0;
                for (int i = 0; i < iNumPts && result >= 0; i++)
                {
                    Interval point = new Interval();
                    result = Module1.TransformCMPR3DTo2D(this.context, ipPt3D[i].Handle, point.Handle);
                    opPt2D[i] = point;
                }
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Stores a plug-in's data on the server under iName; oRet receives the stored record and
        /// iData is the payload (null: none).
        /// </summary>
        public virtual unsafe int SavePluginData(int iPluginID, string iName, ViewParameters captureInfo, LabelRenderer oRet, byte[] iData)
        {
            int result;
            Monitor.Enter(this.lockObject);
            try
            {
                result = Module1.SavePluginData(this.context, iPluginID, iName, iData, (oRet == null) ? null : oRet.Handle);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }

        /// <summary>
        /// Loads auxiliary data number iLevel of series iPartName in study iStudyUID: iInfo
        /// receives the record (GetAuxCount gives how many the series has) and the result holds
        /// the data's bytes as a one-row 8-bit volume; null when there is none. iFileName names
        /// the aux file to pick instead of iLevel (null: by number).
        /// </summary>
        public virtual unsafe VolumeImage LoadAuxData(VliAuxRecord iInfo, string iStudyUID, string iPartName, int iLevel, string iFileName, SeriesRecord iSource)
        {
            VolumeImage result;
            Monitor.Enter(this.lockObject);
            try
            {
                EntryPointer* volume = Module1.LoadAuxData(this.context, iInfo.nativeHandle, iStudyUID, iPartName, iLevel, iFileName, (iSource == null) ? null : iSource.Handle);
                result = (volume == null) ? null : new VolumeImage(volume);
            }
            finally
            {
                Monitor.Exit(this.lockObject);
            }
            return result;
        }
    }
}
