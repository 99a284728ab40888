/*
 * Declares plain data holders for the parametric-map context: map settings with dimensions, an
 * index range, a step and nested value ranges, plus a three-float sample point. Every field has a
 * zero, false or null default.
 */
using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///  Partial class ParametricMapPluginContext.
    ///  This part contains all the data structure used by this class.
    /// </summary>    
    public partial class ParametricMapPluginContext : PluginContext
    {
        /////////////////////////

        public class ParametricMapSettings
        {
            public List<float> Values = null;
            public float Threshold = 0;
            public int Width = 0;
            public int Height = 0;
            public int Depth = 0;
            public int SliceCount = 0;
            public int FrameCount = 0;
            public bool IsInverted = false;
            /// <summary>
            /// Range, Window and Values start null, unlike the numeric fields, so they must be
            /// assigned or null-checked before use.
            /// </summary>
            public ParametricMapSettings.ValueRange Range = null;
            public ParametricMapSettings.ValueRange Window = null;
            public bool IsNormalized = false;
            public int StartIndex = 0;
            public int EndIndex = 0;
            public int StepSize = 0;
            public int SampleCount = 0;


            //inner classes for parameters
            public class ValueRange
            {
                public int Minimum = 0;
                public int Maximum = 0;
            }

        }

        public class ParametricSample
        {
            public float X = 0;
            public float Y = 0;
            public float Z = 0;
        }

    }
}
