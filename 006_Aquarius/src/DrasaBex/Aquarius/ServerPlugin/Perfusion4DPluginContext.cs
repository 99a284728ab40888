/*
 * Drives the 4D perfusion server plugin over a set of volumes. Start dispatches on the requested
 * display row to one of the start routines, and ReadCurve unpacks native float arrays into managed
 * lists.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class Perfusion4DPluginContext : TdaPluginContext
    {
        public Perfusion4DPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
          : base(volumeContextCollection, pluginInfo)
        {
            this.m_clientPluginID = 57;
            this.m_clientPluginMajorVersion = 2;
            this.m_clientPluginMinorVersion = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(TdaDisplayOptions startParams)
        {
            // Row 3 measures curves, rows 4 and 5 share curve computation, row 6 computes maps and
            // row 7 runs registration. Any other row, or a start routine that returns false, makes
            // Start return false; for example, Row 5 with a failing StartCurveComputation returns
            // false.
            switch (startParams.Row)
            {
                case 3:
                    if (!this.StartCurveMeasurement(startParams))
                        return false;
                    break;
                case 4:
                case 5:
                    if (!this.StartCurveComputation(startParams))
                        return false;
                    break;
                case 6:
                    if (!this.StartMapsComputation(startParams))
                        return false;
                    break;
                case 7:
                    if (!this.StartRegistrationRun())
                        return false;
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Appends numofPoints consecutive 4-byte floats to curve without clearing it first. buff
        /// must hold at least 4 * numofPoints bytes, so 3 points read bytes 0 to 11; a zero or
        /// negative count adds nothing.
        /// </summary>
        private unsafe void ReadCurve(sbyte* buff, int numofPoints, List<float> curve)
        {
            if (numofPoints <= 0)
                return;
            int index = numofPoints;
            sbyte* numPtr = buff;
            do
            {
                float num = *(float*)numPtr;
                numPtr += 4;
                curve.Add(num);
                --index;
            }
            while (index > 0);
        }
    }
}
