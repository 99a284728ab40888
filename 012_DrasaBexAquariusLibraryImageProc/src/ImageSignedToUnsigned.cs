/*
 * The static Execute runs a one-shot instance on an image with a given stored bit depth and hands
 * back rescaleOffset, which ImageConverter uses to correct its rescale intercept and pixel range.
 * The two table builders map every bitsAllocated-wide bit pattern to its sign-extended bitsStored
 * value plus 128 or 32768.
 */
using System;
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
	public partial class ImageSignedToUnsigned : IImageOperation
	{
		private Image srcImage;

		private int rescaleOffset;

		private int _bitsStored;

		public Image Source
		{
			get
			{
				return this.srcImage;
			}
			set
			{
				this.srcImage = value;
			}
		}

		public static void Execute(Image source, int bitsStored, out int rescaleOffset)
		{
			ImageSignedToUnsigned operation = new ImageSignedToUnsigned();
			operation.srcImage = source;
			operation._bitsStored = bitsStored;
			operation.Execute();
			rescaleOffset = operation.rescaleOffset;
		}

		public int BitsStored
		{
			get
			{
				return this._bitsStored;
			}
			set
			{
				this._bitsStored = value;
			}
		}

		public int RescaleOffset
		{
			get
			{
				return this.rescaleOffset;
			}
			set
			{
				this.rescaleOffset = value;
			}
		}

		public ImageSignedToUnsigned()
		{
			this.srcImage = null;
			this.rescaleOffset = 0;
			this._bitsStored = 0;
		}

		/// <summary>
		/// Builds a table over every bitsAllocated pattern that sign-extends the bitsStored value
		/// and adds 128.
		/// </summary>
		protected unsafe byte* BuildSignedToUnsignedLut8(int bitsAllocated, int bitsStored)
		{
			uint entryCount = (uint)Math.Pow(2.0, (double)bitsAllocated);
			double storedRange = Math.Pow(2.0, (double)bitsStored);
			uint valueMask = (uint)storedRange - 1u;
			uint signBit = (uint)Math.Pow(2.0, (double)(bitsStored - 1));
			// Sets every bit above the stored bits; bitsStored 12 gives 0xFFFFF000.
			uint signExtension = (uint)(4294967295.0 - (storedRange - 1.0));
			byte* result = (byte*)Module1.AllocateNative(entryCount);
			uint pattern = 0u;
			if (0u < entryCount)
			{
				do
				{
					int value;
					// Bits above bitsStored never matter: the mask drops them, or the extension
					// sets them all.
					if ((pattern & signBit) == 0u)
					{
						value = (int)(pattern & valueMask);
					}
					else
					{
						value = (int)(pattern | signExtension);
					}
					*(sbyte*)(pattern + result) = (sbyte)(value + 128);
					pattern += 1u;
				}
				while (pattern < entryCount);
			}
			return result;
		}

		protected unsafe ushort* BuildSignedToUnsignedLut16(int bitsAllocated, int bitsStored)
		{
			uint entryCount = (uint)Math.Pow(2.0, (double)bitsAllocated);
			double storedRange = Math.Pow(2.0, (double)bitsStored);
			uint valueMask = (uint)storedRange - 1u;
			uint signBit = (uint)Math.Pow(2.0, (double)(bitsStored - 1));
			uint signExtension = (uint)(4294967295.0 - (storedRange - 1.0));
			uint tableBytes;
			// Bytes are twice the entry count, saturating at uint.MaxValue if doubling would
			// overflow.
			if (entryCount <= 2147483647u)
			{
				tableBytes = entryCount << 1;
			}
			else
			{
				tableBytes = uint.MaxValue;
			}
			ushort* result = (ushort*)Module1.AllocateNative(tableBytes);
			uint pattern = 0u;
			if (0u < entryCount)
			{
				do
				{
					int value;
					if ((pattern & signBit) == 0u)
					{
						value = (int)(pattern & valueMask);
					}
					else
					{
						value = (int)(pattern | signExtension);
					}
					*(short*)(result + pattern) = (short)(value + 32768);
					pattern += 1u;
				}
				while (pattern < entryCount);
			}
			return result;
		}
	}
}
