/*
 * Builds and stores lookup tables that map input pixel values to output values. BuildLUT fills a
 * working table of doubles with the ramp from the minimum to the maximum pixel value and passes it
 * through each ImageLUTBuilderItem in list order. It rescales the table when its output maximum
 * reaches the destination range, then packs it into an ImageLUTData with 1, 2 or 4 bytes per
 * entry. Both table classes keep their entries in unmanaged memory reached through a Buffer
 * pointer, so they must be disposed. Image_LUT exposes such a table as Image pixel data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Diagnostics;
using System.IO;
using System.Collections;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
	public partial class ImageLUTData : IDisposable
	{
		/// <summary>
		/// Size of one table entry in bytes; Save, ToArray and the Create methods handle 1, 2 or 4.
		/// </summary>
		int elementBytes;

		int numberOfElements;

		/// <summary>
		/// Descriptor of the unmanaged table memory; the descriptor itself comes from AllocHGlobal
		/// in the constructor.
		/// </summary>
		unsafe Buffer* data;

		int _minPixelValue;

		int _maxPixelValue;

		bool _isIdentityLut;

		string _guid;

		/// <summary>
		/// Allocates the table on first use, sized numberOfElements times elementBytes, so both
		/// must be set before the first call; 256 entries of 4 bytes give 1024 bytes. Once Size is
		/// nonzero, later changes to those properties do not resize it.
		/// </summary>
		internal unsafe Buffer* GetData()
		{
			if (this.data->Size == 0)
			{
				this.data->Alloc(this.numberOfElements * this.elementBytes);
			}
			return this.data;
		}

		/// <summary>
		/// Only the Buffer descriptor is allocated here; the table memory waits for the first
		/// GetData call. Each instance gets a fresh Guid string.
		/// </summary>
		public unsafe ImageLUTData()
		{
			this.data = (Buffer*)Marshal.AllocHGlobal(sizeof(Buffer));
			*this.data = new Buffer();
			this.elementBytes = 0;
			this.numberOfElements = 0;
			this._minPixelValue = 0;
			this._maxPixelValue = 0;
			this._isIdentityLut = false;
			this._guid = System.Guid.NewGuid().ToString();
		}

		private void Destroy()
		{
			this.ReleaseUnmanaged();
		}

		public int BytesPerElement
		{
			get
			{
				return this.elementBytes;
			}
			internal set
			{
				this.elementBytes = value;
			}
		}

		public int NumberOfElements
		{
			get
			{
				return this.numberOfElements;
			}
			internal set
			{
				this.numberOfElements = value;
			}
		}

		/// <summary>
		/// Writes two header lines, then one "index -&gt; value" line per entry with the value as
		/// eight hex digits. FileMode.Create overwrites an existing file. With an element size
		/// other than 1, 2 or 4 only the headers are written, and Debug.Assert fires only in debug
		/// builds.
		/// </summary>
		public unsafe void Save(string filename)
		{
			using (FileStream fileStream = new FileStream(filename, FileMode.Create))
			{
				using (TextWriter textWriter = new StreamWriter(fileStream))
				{
					textWriter.WriteLine(string.Format("NumberOfElements: {0}", this.numberOfElements));
					textWriter.WriteLine(string.Format("ElementBytes: {0}", this.elementBytes));
					switch (this.elementBytes)
					{
					case 1:
						this.save((byte*)this.GetData()->Value, this.numberOfElements, textWriter);
						break;
					case 2:
						this.save((ushort*)this.GetData()->Value, this.numberOfElements, textWriter);
						break;
					case 4:
						this.save((uint*)this.GetData()->Value, this.numberOfElements, textWriter);
						break;
					default:
						Debug.Assert(false);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Four-byte entries are read as signed int, so packed values with the top bit set come
		/// back negative: 0xFF808080 becomes -8355712. With zero elements an empty array is
		/// returned without checking the element size.
		/// </summary>
		public unsafe int[] ToArray()
		{
			int count = this.numberOfElements;
			int[] values = new int[count];
			int index = 0;
			if (0 < count)
			{
				do
				{
					switch (this.elementBytes)
					{
					case 1:
						values[index] = (int)((byte*)this.GetData()->Value)[index];
						break;
					case 2:
						values[index] = (int)((ushort*)this.GetData()->Value)[index];
						break;
					case 4:
						values[index] = ((int*)this.GetData()->Value)[index];
						break;
					default:
						throw new InvalidImageFormatException();
					}
					index++;
				}
				while (index < this.numberOfElements);
			}
			return values;
		}

		/// <summary>
		/// The stream reads the table memory in place, so it must not be used after this LUT is
		/// disposed; its length is the buffer Size.
		/// </summary>
		public unsafe Stream ToStream()
		{
			void* value = this.GetData()->Value;
			return new UnmanagedMemoryStream((byte*)value, (long)this.GetData()->Size);
		}

		public int MinPixelValue
		{
			get
			{
				return this._minPixelValue;
			}
			internal set
			{
				this._minPixelValue = value;
			}
		}

		public int MaxPixelValue
		{
			get
			{
				return this._maxPixelValue;
			}
			internal set
			{
				this._maxPixelValue = value;
			}
		}

		public bool IsIdentityLUT
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._isIdentityLut;
			}
		}

		public string Guid
		{
			get
			{
				return this._guid;
			}
		}

		/// <summary>
		/// One column per entry, so a 256-entry table with height 10 becomes a 256 by 10 bitmap.
		/// </summary>
		public Bitmap ToBitmap(int height)
		{
			Size size = new Size(this.numberOfElements, height);
			return this.ToBitmap(size);
		}

		/// <summary>
		/// Both branches reach ReleaseUnmanaged, the disposing one through Destroy.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
			else
			{
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Byte entries are widened for formatting, so entry 5 holding 200 prints as "5 -&gt;
		/// 000000C8".
		/// </summary>
		private unsafe void save(byte* data, int numberOfElements, TextWriter textWriter)
		{
			for (int i = 0; i < numberOfElements; i++)
			{
				textWriter.WriteLine(string.Format("{0} -> {1:X8}", i, data[i]));
			}
		}

		private unsafe void save(ushort* data, int numberOfElements, TextWriter textWriter)
		{
			ushort* ptr = data;
			for (int i = 0; i < numberOfElements; i++)
			{
				textWriter.WriteLine(string.Format("{0} -> {1:X8}", i, *ptr));
				ptr++;
			}
		}

		private unsafe void save(uint* data, int numberOfElements, TextWriter textWriter)
		{
			uint* ptr = data;
			for (int i = 0; i < numberOfElements; i++)
			{
				textWriter.WriteLine(string.Format("{0} -> {1:X8}", i, *ptr));
				ptr++;
			}
		}
	}

	internal partial class ImageLUTBuilderData : IDisposable
	{
		/// <summary>
		/// Working table with 8 bytes per entry, read as double in grayscale mode and as long in
		/// color mode by the Create methods.
		/// </summary>
		unsafe Buffer* _data;

		int _numberOfElements;

		/// <summary>
		/// Selects how the Create methods read the working table; BuildLUT always sets it to true.
		/// </summary>
		bool _grayScale;

		/// <summary>
		/// Lower end of the table's output values, read by BuildLUT to choose the rescaling bounds.
		/// </summary>
		double _outputMinValue;

		double _outputMaxValue;

		internal unsafe Buffer* GetData()
		{
			return this._data;
		}

		public unsafe ImageLUTBuilderData()
		{
			this._data = (Buffer*)Marshal.AllocHGlobal(sizeof(Buffer));
			*this._data = new Buffer();
			this._numberOfElements = 0;
			this._grayScale = true;
			this._outputMinValue = 0.0;
			this._outputMaxValue = 0.0;
		}

		private void Destroy()
		{
			this.ReleaseUnmanaged();
		}

		public unsafe int NumberOfElements
		{
			get
			{
				return this._numberOfElements;
			}
			set
			{
				this._numberOfElements = value;
				// Eight bytes per entry, one double each, so 65536 entries take 524288 bytes.
				// Every set calls Alloc again.
				this._data->Alloc(value << 3);
			}
		}

		public bool GrayScale
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._grayScale;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this._grayScale = value;
			}
		}

		public double OutputMinValue
		{
			get
			{
				return this._outputMinValue;
			}
			set
			{
				this._outputMinValue = value;
			}
		}

		public double OutputMaxValue
		{
			get
			{
				return this._outputMaxValue;
			}
			set
			{
				this._outputMaxValue = value;
			}
		}

		/// <summary>
		/// Both paths reach ReleaseUnmanaged, as in ImageLUTData.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
			else
			{
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// One step of the LUT pipeline. BuildLUT calls Execute once per item, passing the previous
	/// step's result, and then disposes the item.
	/// </summary>
	public abstract class ImageLUTBuilderItem : IDisposable
	{
		private void ReleaseUnmanaged()
		{
		}

		/// <summary>
		/// Receives the working table and the active pixel range and returns the table the next
		/// step should use.
		/// </summary>
		internal abstract ImageLUTBuilderData Execute(ImageLUTBuilderData lutData, int minPixelValue, int maxPixelValue);

		public ImageLUTBuilderItem()
		{
		}

		/// <summary>
		/// Only the non-disposing path calls ReleaseUnmanaged, which does nothing here.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class InvalidImageFormatException : Exception
	{
		public InvalidImageFormatException()
		{
		}
	}

	public class InvalidSourceImageException : Exception
	{
		public InvalidSourceImageException()
		{
		}
	}

	public class InvalidDestinationImageException : Exception
	{
		public InvalidDestinationImageException()
		{
		}
	}

	public class DifferentSourceDestinationSizeException : Exception
	{
		public DifferentSourceDestinationSizeException()
		{
		}
	}

	public class InvalidDestinationSizeExecption : Exception
	{
		public InvalidDestinationSizeExecption()
		{
		}
	}

	/// <summary>
	/// Value range from StartValue to EndValue, both inclusive, that the Create methods overwrite
	/// with one color after mapping.
	/// </summary>
	public class ImageLUTBuilderPixelPadding : IDisposable
	{
		int _valueStart;

		int _valueEnd;

		Color _destColor;

		public ImageLUTBuilderPixelPadding(int valueStart, int valueEnd, Color destColor)
		{
			this._valueStart = valueStart;
			this._valueEnd = valueEnd;
			this._destColor = destColor;
		}

		private void Destroy()
		{
		}

		public int StartValue
		{
			get
			{
				return this._valueStart;
			}
		}

		public int EndValue
		{
			get
			{
				return this._valueEnd;
			}
		}

		public Color Color
		{
			get
			{
				return this._destColor;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class ImageLUTBuilder
	{
		internal ImageLUTBuilder()
		{
		}

		/// <summary>
		/// Only entries minPixelValue through maxPixelValue are written; the rest keep what the new
		/// buffer holds. Values are truncated and only the low byte is kept, so 300.7 becomes 300
		/// and then 44. Padding stores only the green channel, and the identity check runs only
		/// when there is no padding.
		/// </summary>
		internal unsafe static ImageLUTData Create8BitLUT(ImageLUTBuilderData workingLUT, ImageLUTBuilderPixelPadding pixelPadding, int minPixelValue, int maxPixelValue)
		{
			ImageLUTData imageLUTData = new ImageLUTData();
			imageLUTData.NumberOfElements = workingLUT.NumberOfElements;
			imageLUTData.BytesPerElement = 1;
			byte* entries = (byte*)imageLUTData.GetData()->Value;
			if (workingLUT.GrayScale)
			{
				double* grayValues = (double*)workingLUT.GetData()->Value;
				for (int i = minPixelValue; i <= maxPixelValue; i++)
				{
					*(entries + i) = (byte)((uint)grayValues[i] & 255u);
				}
				if (pixelPadding != null)
				{
					byte b = pixelPadding.Color.G;
					for (int j = pixelPadding.StartValue; j <= pixelPadding.EndValue; j++)
					{
						*(entries + j) = b;
					}
				}
				else
				{
					imageLUTData.CheckIfIsIdentityLUT(minPixelValue, maxPixelValue);
				}
			}
			else
			{
				// Color mode keeps the low byte of each 64-bit value.
				long* colorValues = (long*)workingLUT.GetData()->Value;
				for (int k = minPixelValue; k <= maxPixelValue; k++)
				{
					*(entries + k) = (byte)colorValues[k];
				}
				if (pixelPadding != null)
				{
					byte g = pixelPadding.Color.G;
					for (int l = pixelPadding.StartValue; l <= pixelPadding.EndValue; l++)
					{
						*(entries + l) = g;
					}
				}
				else
				{
					imageLUTData.CheckIfIsIdentityLUT(minPixelValue, maxPixelValue);
				}
			}
			return imageLUTData;
		}

		/// <summary>
		/// Each level is capped at 1023 and multiplied by 1049601, which is 1 + 2^10 + 2^20,
		/// copying it into three 10-bit fields. Subtracting 2^30 wraps in unsigned arithmetic and
		/// sets the top two bits, so level 1 gives 0xC0100401. The table is read as doubles
		/// whatever GrayScale says, and no identity check runs.
		/// </summary>
		internal unsafe static ImageLUTData Create10BitLUT(ImageLUTBuilderData workingLUT, ImageLUTBuilderPixelPadding pixelPadding, int minPixelValue, int maxPixelValue)
		{
			ImageLUTData imageLUTData = new ImageLUTData();
			imageLUTData.NumberOfElements = workingLUT.NumberOfElements;
			imageLUTData.BytesPerElement = 4;
			uint* entries = (uint*)imageLUTData.GetData()->Value;
			double* grayValues = (double*)workingLUT.GetData()->Value;
			for (int i = minPixelValue; i <= maxPixelValue; i++)
			{
				int level = (int)grayValues[i];
				if (level > 1023)
				{
					level = 1023;
				}
				*(entries + i) = (uint)level * 1049601u - 1073741824u;
			}
			// Padding puts green in the lowest field with the same top two bits, so green 255
			// gives 0xC00000FF.
			if (pixelPadding != null)
			{
				uint gray = (uint)pixelPadding.Color.G;
				for (int j = pixelPadding.StartValue; j <= pixelPadding.EndValue; j++)
				{
					*(entries + j) = gray - 1073741824u;
				}
			}
			return imageLUTData;
		}

		/// <summary>
		/// Values are truncated and only the low 16 bits are kept, so 70000 becomes 4464. Padding
		/// widens the 8-bit green channel.
		/// </summary>
		internal unsafe static ImageLUTData Create16BitLUT(ImageLUTBuilderData workingLUT, ImageLUTBuilderPixelPadding pixelPadding, int minPixelValue, int maxPixelValue)
		{
			ImageLUTData imageLUTData = new ImageLUTData();
			imageLUTData.NumberOfElements = workingLUT.NumberOfElements;
			imageLUTData.BytesPerElement = 2;
			ushort* entries = (ushort*)imageLUTData.GetData()->Value;
			double* grayValues = (double*)workingLUT.GetData()->Value;
			for (int i = minPixelValue; i <= maxPixelValue; i++)
			{
				*(entries + i) = (ushort)((uint)grayValues[i] & 65535u);
			}
			if (pixelPadding != null)
			{
				ushort g = pixelPadding.Color.G;
				for (int j = pixelPadding.StartValue; j <= pixelPadding.EndValue; j++)
				{
					*(entries + j) = g;
				}
			}
			else
			{
				imageLUTData.CheckIfIsIdentityLUT(minPixelValue, maxPixelValue);
			}
			return imageLUTData;
		}

		/// <summary>
		/// Gray values are rounded half away from zero and only the low byte is kept. Multiplying
		/// by 65793 copies that byte into red, green and blue, and subtracting 2^24 wraps to set
		/// alpha to 0xFF, so 127.5 gives 0xFF808080.
		/// </summary>
		internal unsafe static ImageLUTData Create32BitLUT(ImageLUTBuilderData workingLUT, ImageLUTBuilderPixelPadding pixelPadding, int minPixelValue, int maxPixelValue)
		{
			ImageLUTData imageLUTData = new ImageLUTData();
			imageLUTData.NumberOfElements = workingLUT.NumberOfElements;
			imageLUTData.BytesPerElement = 4;
			uint* entries = (uint*)imageLUTData.GetData()->Value;
			if (workingLUT.GrayScale)
			{
				double* grayValues = (double*)workingLUT.GetData()->Value;
				for (int i = minPixelValue; i <= maxPixelValue; i++)
				{
					*(entries + i) = ((uint)Math.Round(grayValues[i], MidpointRounding.AwayFromZero) & 255u) * 65793u - 16777216u;
				}
			}
			else
			{
				// Color mode keeps the low 32 bits of each entry.
				long* colorValues = (long*)workingLUT.GetData()->Value;
				for (int j = minPixelValue; j <= maxPixelValue; j++)
				{
					*(entries + j) = (uint)colorValues[j];
				}
			}
			if (pixelPadding != null)
			{
				// Padding stores the full ARGB value.
				uint argb = (uint)pixelPadding.Color.ToArgb();
				for (int k = pixelPadding.StartValue; k <= pixelPadding.EndValue; k++)
				{
					*(entries + k) = argb;
				}
			}
			else
			{
				imageLUTData.CheckIfIsIdentityLUT(minPixelValue, maxPixelValue);
			}
			return imageLUTData;
		}

		/// <summary>
		/// Returns the bit length of x: 0 for x up to 0, 1 for 1, 3 for 5, 17 for 65536.
		/// </summary>
		internal static int get_next_power2_bit(int x)
		{
			if (x < 0)
			{
				return 0;
			}
			int result = 0;
			int power = 1;
			if (1 <= x)
			{
				do
				{
					power <<= 1;
					result++;
				}
				while (power <= x);
			}
			return result;
		}

		/// <summary>
		/// For x of 0 or more, the loop finds the smallest power of two above x and doubles it when
		/// its exponent is odd, giving the smallest power of four above x: 5 gives 16, 1000 gives
		/// 1024, 0 gives 1. Negative input is mirrored through prev_power2_even.
		/// </summary>
		internal static int next_power2_even(int x)
		{
			if (x < 0)
			{
				return -prev_power2_even(-x);
			}
			int bits = 0;
			int power = 1;
			if (1 <= x)
			{
				do
				{
					power <<= 1;
					bits++;
				}
				while (power <= x);
			}
			if (bits % 2 != 0)
			{
				power <<= 1;
			}
			return power;
		}

		/// <summary>
		/// For x of 1 or more this gives the largest power of four not above x: 5 gives 4, 1000
		/// gives 256, 1 gives 1. For 0 it gives 0.
		/// </summary>
		internal static int prev_power2_even(int x)
		{
			if (x < 0)
			{
				return -next_power2_even(-x);
			}
			int bits = 0;
			int power = 1;
			if (1 <= x)
			{
				do
				{
					power <<= 1;
					bits++;
				}
				while (power <= x);
			}
			if (bits % 2 == 0)
			{
				power >>= 1;
			}
			return power >> 1;
		}

		/// <summary>
		/// 8-bit and color sources get 256 entries and 10- or 16-bit sources get 65536; any other
		/// source format throws. A maxPixelValue of 0 selects the full table range.
		/// </summary>
		public unsafe static ImageLUTData BuildLUT(IList<ImageLUTBuilderItem> items, ImageFormat sourceFormat, int minPixelValue, int maxPixelValue, ImageFormat destinationFormat, ImageLUTBuilderPixelPadding pixelPadding)
		{
			Module1.initIPP();
			ImageLUTBuilderData workingData;
			ImageLUTBuilderData imageLUTBuilderData = new ImageLUTBuilderData();
			switch (sourceFormat)
			{
			case ImageFormat.GrayscaleUnsigned8Bit:
			case ImageFormat.Color24BitPixelOrder:
			case ImageFormat.Color32BitPixelOrder:
				imageLUTBuilderData.NumberOfElements = 256;
				imageLUTBuilderData.GrayScale = true;
				break;
			case ImageFormat.GrayscaleUnsigned16Bit:
			case ImageFormat.GrayscaleUnsigned10Bit:
				imageLUTBuilderData.NumberOfElements = 65536;
				imageLUTBuilderData.GrayScale = true;
				break;
			default:
				throw new InvalidImageFormatException();
			}
			if (maxPixelValue == 0)
			{
				minPixelValue = 0;
				maxPixelValue = imageLUTBuilderData.NumberOfElements - 1;
			}
			imageLUTBuilderData.OutputMinValue = (double)minPixelValue;
			imageLUTBuilderData.OutputMaxValue = (double)maxPixelValue;
			workingData = imageLUTBuilderData;
			double* value = (double*)imageLUTBuilderData.GetData()->Value;
			double* pDst = value + minPixelValue;
			int len = maxPixelValue - minPixelValue + 1;
			// The ramp writes min, min+1 and so on from index min, so each entry in range starts
			// out mapping to itself; min 10 and max 12 write 10, 11, 12 at indexes 10 to 12.
			Module1.ippsVectorRamp_64f(pDst, len, (float)minPixelValue, 1f);
			for (int i = 0; i < items.Count; i++)
			{
				workingData = items[i].Execute(workingData, minPixelValue, maxPixelValue);
				IDisposable disposable = items[i];
				if (disposable != null)
				{
					disposable.Dispose();
				}
				// The caller's list is left holding nulls, so it cannot be passed in again.
				items[i] = null;
			}
			int outputRange = 256;
			int shift = 8;
			if (destinationFormat == ImageFormat.GrayscaleUnsigned10Bit)
			{
				outputRange = 1024;
				shift = 10;
			}
			else if (destinationFormat == ImageFormat.GrayscaleUnsigned16Bit)
			{
				outputRange = 65536;
				shift = 16;
			}
			// Full 16-bit input bound for 8-bit output gives lower 0 and upper 65536, so the
			// linear step gets 32768 and 65536 with shift 8 and runs over the whole table. Its
			// return value is discarded; the Create methods read workingData.
			if (workingData.OutputMaxValue >= (double)outputRange)
			{
				int lowerBound = prev_power2_even((int)workingData.OutputMinValue);
				int upperBound = next_power2_even((int)workingData.OutputMaxValue);
				if (lowerBound != upperBound)
				{
					ImageLUTBuilderItemVOILUTLinear imageLUTBuilderItemVOILUTLinear = new ImageLUTBuilderItemVOILUTLinear((upperBound + lowerBound) / 2, upperBound - lowerBound, shift);
					imageLUTBuilderItemVOILUTLinear.Execute(workingData, 0, workingData.NumberOfElements - 1);
					if (imageLUTBuilderItemVOILUTLinear != null)
					{
						imageLUTBuilderItemVOILUTLinear.Dispose();
					}
				}
			}
			ImageLUTData result = null;
			switch (destinationFormat)
			{
			case ImageFormat.GrayscaleUnsigned8Bit:
				result = ImageLUTBuilder.Create8BitLUT(workingData, pixelPadding, minPixelValue, maxPixelValue);
				break;
			case ImageFormat.GrayscaleUnsigned16Bit:
				result = ImageLUTBuilder.Create16BitLUT(workingData, pixelPadding, minPixelValue, maxPixelValue);
				break;
			case ImageFormat.Color32BitPixelOrder:
				result = ImageLUTBuilder.Create32BitLUT(workingData, pixelPadding, minPixelValue, maxPixelValue);
				break;
			case ImageFormat.GrayscaleUnsigned10Bit:
				result = ImageLUTBuilder.Create10BitLUT(workingData, pixelPadding, minPixelValue, maxPixelValue);
				break;
			}
			// The working table is disposed here; the result owns separate memory.
			IDisposable workingDisposable = workingData;
			if (workingDisposable != null)
			{
				workingDisposable.Dispose();
			}
			result.MinPixelValue = minPixelValue;
			result.MaxPixelValue = maxPixelValue;
			return result;
		}

		/// <summary>
		/// The RGB value sits in the low 24 bits and each index adds 2^24, so the top byte equals
		/// the index: index 128 with pure red gives 0x80FF0000.
		/// </summary>
		public unsafe static ImageLUTData BuildOverlayLUT(Color color)
		{
			ImageLUTData imageLUTData = new ImageLUTData();
			imageLUTData.NumberOfElements = 256;
			imageLUTData.BytesPerElement = 4;
			uint* entries = (uint*)imageLUTData.GetData()->Value;
			uint entry = (uint)((int)color.R * 256 + (int)color.G) * 256u + (uint)color.B;
			for (int i = 0; i < imageLUTData.NumberOfElements; i++)
			{
				*(entries + i) = entry;
				entry += 16777216u;
			}
			return imageLUTData;
		}
	}

	internal partial class ImageBitmapBuffer : Image
	{
		private unsafe void* _pBits;

		/// <summary>
		/// If Init throws, base.Dispose(true) runs before the exception propagates. An argument
		/// that is not a BitmapBuffer reaches Init as null.
		/// </summary>
		public ImageBitmapBuffer(object bitmapBuffer)
		{
			bool initialized = false;
			try
			{
				this.Init(bitmapBuffer as BitmapBuffer);
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public override unsafe void* PixelData
		{
			get
			{
				return this._pBits;
			}
		}
	}

	/// <summary>
	/// Presents a 4-byte LUT as a 32-bit image whose pixels are the table entries.
	/// </summary>
	internal class Image_LUT : Image
	{
		private ImageLUTData _lut;

		/// <summary>
		/// An argument that is not an ImageLUTData becomes null and makes Init throw
		/// ArgumentException.
		/// </summary>
		public Image_LUT(object argumentLUT)
		{
			this.Init(argumentLUT as ImageLUTData);
		}

		public override unsafe void* PixelData
		{
			get
			{
				// GetData allocates the table if it is still empty.
				return this._lut.GetData()->Value;
			}
		}

		/// <summary>
		/// Image rows are always 256 entries wide: 256 entries form one row and 65536 form 256
		/// rows. Any other count or element size throws, and stride is BytePerPixel times width.
		/// </summary>
		protected void Init(ImageLUTData argumentLUT)
		{
			if (argumentLUT == null)
			{
				throw new ArgumentException("Argument must be a valid ImageLUTData object.");
			}
			this.width = 256;
			switch (argumentLUT.NumberOfElements)
			{
			case 256:
				this.height = 1;
				break;
			case 65536:
				this.height = 256;
				break;
			default:
				throw new InvalidImageFormatException();
			}
			if (argumentLUT.BytesPerElement != 4)
			{
				throw new InvalidImageFormatException();
			}
			this.format = ImageFormat.Color32BitPixelOrder;
			this.stride = this.BytePerPixel * this.width;
			this._lut = argumentLUT;
		}
	}
}
