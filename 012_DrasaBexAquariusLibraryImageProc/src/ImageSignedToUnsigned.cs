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

		/// <summary>
		/// Shifts signed pixels to unsigned and reports the offset added, so callers can adjust the
		/// rescale values.
		/// </summary>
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
		/// and adds 32768.
		/// </summary>
		protected unsafe byte* BuildSignedToUnsignedLut8(int bitsAllocated, int bitsStored)
		{
			uint num = (uint)Math.Pow(2.0, (double)bitsAllocated);
			double num2 = Math.Pow(2.0, (double)bitsStored);
			uint num3 = (uint)num2 - 1u;
			uint num4 = (uint)Math.Pow(2.0, (double)(bitsStored - 1));
			uint num5 = (uint)(4294967295.0 - (num2 - 1.0));
			byte* result = (byte*)Module1.jl(num);
			uint num6 = 0u;
			if (0u < num)
			{
				do
				{
					int value;
					// If the sign bit of bitsStored is clear, the value is masked to bitsStored
					// bits; otherwise the high bits are set to sign-extend it. With 12 stored
					// bits, 0x800 becomes -2048.
					if ((num6 & num4) == 0u)
					{
						value = (int)(num6 & num3);
					}
					else
					{
						value = (int)(num6 | num5);
					}
					*(sbyte*)(num6 + result) = (sbyte)(value + 32768);
					num6 += 1u;
				}
				while (num6 < num);
			}
			return result;
		}

		protected unsafe ushort* BuildSignedToUnsignedLut16(int bitsAllocated, int bitsStored)
		{
			uint num = (uint)Math.Pow(2.0, (double)bitsAllocated);
			double num2 = Math.Pow(2.0, (double)bitsStored);
			uint num3 = (uint)num2 - 1u;
			uint num4 = (uint)Math.Pow(2.0, (double)(bitsStored - 1));
			uint num5 = (uint)(4294967295.0 - (num2 - 1.0));
			uint num6;
			if (num <= 2147483647u)
			{
				// The table needs two bytes per entry; the size is capped at uint.MaxValue when
				// doubling would overflow.
				num6 = num << 1;
			}
			else
			{
				num6 = 4294967295u;
			}
			ushort* result = (ushort*)Module1.jl(num6);
			uint num7 = 0u;
			if (0u < num)
			{
				do
				{
					int value;
					if ((num7 & num4) == 0u)
					{
						value = (int)(num7 & num3);
					}
					else
					{
						value = (int)(num7 | num5);
					}
					*(short*)(result + num7) = (short)(value + 32768);
					num7 += 1u;
				}
				while (num7 < num);
			}
			return result;
		}
	}
}
