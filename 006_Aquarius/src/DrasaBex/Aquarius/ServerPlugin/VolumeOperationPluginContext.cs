/*
 * Hosts the volume-operation server plugin, client plugin ID 68, version 2.0, for one volume or a
 * set of volumes, together with the parameter classes passed to it. Convert copies a managed
 * RescaleContext into a native RescaleParameters block by byte offset. The nested settings classes
 * form a small hierarchy: SlopeInterceptCollections supplies two slope lists, ThresholdSettings
 * adds threshold and rescale fields, and CurveFittingSettings and LabelledSlopeContext extend it.
 * Their constructors leave lists empty rather than null and set indices to -1.
 */
using System.Collections.Generic;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

namespace DrasaBex.Aquarius.ServerPlugin
{
	public class VolumeOperationPluginContext : PluginContext
	{
		public VolumeOperationPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
		  : base(volumeContextCollection, pluginInfo)
		{
			this.m_clientPluginID = 68;
			this.m_clientPluginMajorVersion = 2;
			this.m_clientPluginMinorVersion = 0;
		}

		public VolumeOperationPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
		  : base(volumeContext, pluginInfo)
		{
			this.m_clientPluginID = 68;
			this.m_clientPluginMajorVersion = 2;
			this.m_clientPluginMinorVersion = 0;
		}

		public override void OnTermination()
		{
			this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
			base.OnTermination();
		}

		/// <summary>
		/// Fills the native block by offset: the bool at 0, the algorithm code at 4, sdevFactor at
		/// 8 and histogramRatio at 16, so these offsets must match the RescaleParameters layout.
		/// The algorithm slot is reset to 0 first, so kUnknown or any unlisted value leaves code 0,
		/// while kMinMax, kSDev and kHistogram write 1, 2 and 3. Both doubles are copied whatever
		/// the algorithm is; a default RescaleContext yields true, 0, 0.0, 0.0. Returns the same
		/// pointer it was given.
		/// </summary>
		private unsafe RescaleParameters* Convert(RescaleParameters* rescaleParams, VolumeOperationPluginContext.RescaleContext rescaleParamsClient)
		{
			byte* raw = (byte*)rescaleParams;
			*(int*)(raw + 4) = 0;
			*(double*)(raw + 8) = 0.0;
			*(double*)(raw + 16) = 0.0;
			*(bool*)raw = rescaleParamsClient.useMappingValues;
			switch (rescaleParamsClient.rescaleAlgorithm)
			{
				case VolumeOperationPluginContext.RescaleContext.RescaleAlgorithm.kMinMax:
					*(int*)(raw + 4) = 1;
					break;
				case VolumeOperationPluginContext.RescaleContext.RescaleAlgorithm.kSDev:
					*(int*)(raw + 4) = 2;
					break;
				case VolumeOperationPluginContext.RescaleContext.RescaleAlgorithm.kHistogram:
					*(int*)(raw + 4) = 3;
					break;
			}
			*(double*)(raw + 8) = rescaleParamsClient.sdevFactor;
			*(double*)(raw + 16) = rescaleParamsClient.histogramRatio;
			return rescaleParams;
		}

		public class SlopeAndInterceptContext
		{
			public double slope;
			public double intercept;

			public SlopeAndInterceptContext(double slope, double intercept)
			{
				this.slope = slope;
				this.intercept = intercept;
			}

			/// <summary>
			/// Defaults to slope 1.0 and intercept 0.0 rather than both zero.
			/// </summary>
			public SlopeAndInterceptContext()
			{
				this.slope = 1.0;
				this.intercept = 0.0;
			}
		}

		public class RescaleContext
		{
			public bool useMappingValues;
			public VolumeOperationPluginContext.RescaleContext.RescaleAlgorithm rescaleAlgorithm;
			public double sdevFactor;
			public double histogramRatio;

			/// <summary>
			/// Starts with useMappingValues true and kUnknown, which Convert writes as algorithm
			/// code 0.
			/// </summary>
			public RescaleContext()
			{
				this.useMappingValues = true;
				this.rescaleAlgorithm = VolumeOperationPluginContext.RescaleContext.RescaleAlgorithm.kUnknown;
				this.sdevFactor = 0.0;
				this.histogramRatio = 0.0;
			}

			public enum RescaleAlgorithm
			{
				kUnknown = 0,
				kMinMax = 1,
				kSDev = 2,
				kHistogram = 3,
			}
		}

		public class SlopeInterceptCollections
		{
			public List<VolumeOperationPluginContext.SlopeAndInterceptContext> PrimarySlopes;
			public List<VolumeOperationPluginContext.SlopeAndInterceptContext> SecondarySlopes;

			/// <summary>
			/// Subclasses rely on this running first, so both slope lists exist before their own
			/// constructors set further fields.
			/// </summary>
			public SlopeInterceptCollections()
			{
				this.PrimarySlopes = new List<VolumeOperationPluginContext.SlopeAndInterceptContext>();
				this.SecondarySlopes = new List<VolumeOperationPluginContext.SlopeAndInterceptContext>();
			}
		}

		public class ThresholdSettings : VolumeOperationPluginContext.SlopeInterceptCollections
		{
			public int Index;
			public ushort Flags;
			public VolumeOperationPluginContext.ThresholdSettings.ThresholdMethod Method;
			public int Count;
			public List<double> Values;
			public List<double> Limits;
			public VolumeOperationPluginContext.RescaleContext Rescale;

			/// <summary>
			/// Index starts at -1. Count starts at 0 and is not linked to Values.Count or
			/// Limits.Count here. Each instance gets its own default RescaleContext.
			/// </summary>
			public ThresholdSettings()
			{
				this.Index = -1;
				this.Count = 0;
				this.Flags = 0;
				this.Method = VolumeOperationPluginContext.ThresholdSettings.ThresholdMethod.kClamp;
				this.Values = new List<double>();
				this.Limits = new List<double>();
				this.Rescale = new VolumeOperationPluginContext.RescaleContext();
			}

			public enum ThresholdMethod
			{
				kClamp = 0,
				kInitial = 1,
			}
		}

		public class CurveFittingSettings : VolumeOperationPluginContext.ThresholdSettings
		{
			public VolumeOperationPluginContext.CurveFittingSettings.CurveFittingAlgorithm Algorithm;
			public List<double> Coefficients;

			/// <summary>
			/// Inherits all ThresholdSettings defaults (Index -1, kClamp and empty lists) before
			/// setting kUnknown and an empty coefficient list.
			/// </summary>
			public CurveFittingSettings()
			{
				this.Algorithm = VolumeOperationPluginContext.CurveFittingSettings.CurveFittingAlgorithm.kUnknown;
				this.Coefficients = new List<double>();
			}

			public enum CurveFittingAlgorithm
			{
				kUnknown = 0,
				kLinearRegression = 1,
				kLogLinearRegressionY = 2,
			}
		}

		public class IndexedSlopeContext : VolumeOperationPluginContext.SlopeInterceptCollections
		{
			public int Index;
			public List<int> Indices;

			public IndexedSlopeContext()
			{
				this.Index = -1;
				this.Indices = new List<int>();
			}
		}

		public class LabelledSlopeContext : VolumeOperationPluginContext.ThresholdSettings
		{
			public int Id;
			public string Label;
			public List<int> Codes;

			/// <summary>
			/// Label is left null while Codes starts empty; Id and the inherited Index both start
			/// at -1.
			/// </summary>
			public LabelledSlopeContext()
			{
				this.Id = -1;
				this.Codes = new List<int>();
			}
		}

		public class SlopeSelection : VolumeOperationPluginContext.SlopeInterceptCollections
		{
			public int Index;
			public List<int> Keys;

			public SlopeSelection()
			{
				this.Index = -1;
				this.Keys = new List<int>();
			}
		}

		public class PrimaryIndexContext
		{
			public int Index;

			public PrimaryIndexContext()
			{
				this.Index = -1;
			}
		}

		public class SecondaryIndexContext
		{
			public int Index;

			public SecondaryIndexContext()
			{
				this.Index = -1;
			}
		}

		public class MeasureObjectContext
		{
			public string uid;
			public VolumeOperationPluginContext.MeasureObjectContext.ObjectShape shape;
			public List<Vector3> points;

			/// <summary>
			/// uid is left null; only shape and points get defaults.
			/// </summary>
			public MeasureObjectContext()
			{
				this.shape = VolumeOperationPluginContext.MeasureObjectContext.ObjectShape.kUnknown;
				this.points = new List<Vector3>();
			}

			public enum ObjectShape
			{
				kUnknown = 0,
				kPoint = 1,
			}
		}

		public class MeasureObjectSet
		{
			public int Index;
			public List<int> ObjectIds;
			public List<int> PointIndices;
			public List<VolumeOperationPluginContext.MeasureObjectContext> Objects;

			/// <summary>
			/// ObjectIds, PointIndices and Objects are independent lists, and nothing here keeps
			/// their lengths in step.
			/// </summary>
			public MeasureObjectSet()
			{
				this.Index = -1;
				this.ObjectIds = new List<int>();
				this.PointIndices = new List<int>();
				this.Objects = new List<VolumeOperationPluginContext.MeasureObjectContext>();
			}
		}

		public class MeasuredValueContext
		{
			public string uid;
			public List<float> volumeValues;
			public List<float> imageFileValues;

			/// <summary>
			/// uid stays null; volumeValues and imageFileValues start as separate empty lists.
			/// </summary>
			public MeasuredValueContext()
			{
				this.volumeValues = new List<float>();
				this.imageFileValues = new List<float>();
			}
		}

		public class MeasuredValueSet
		{
			public int Index;
			public List<VolumeOperationPluginContext.MeasuredValueContext> Values;

			public MeasuredValueSet()
			{
				this.Index = -1;
				this.Values = new List<VolumeOperationPluginContext.MeasuredValueContext>();
			}
		}
	}
}
