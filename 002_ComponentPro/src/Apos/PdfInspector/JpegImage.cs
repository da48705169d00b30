/*
 * Holds decoded sample planes, one [row, column] array per component, and flattens them row by row
 * into packed pixel arrays. CopyToInt32Image converts by the colour space the caller passes and
 * produces one RGBA int per pixel. CopyToByteImage goes by the stored colour space, or by the
 * component count when that is Unknown, and writes interleaved bytes.
 */
using System;

namespace Apos.PdfInspector
{
	/// <summary>
	/// Represents a decoded JPEG image.
	/// </summary>
	internal class JpegImage
	{
		private readonly int[][,] components;
		private readonly int width;
		private readonly int height;
		private readonly JpgColorSpace colorSpace;

		/// <summary>
		/// The planes array is kept by reference. Each plane must cover height × width samples, and
		/// there must be as many planes as the chosen conversion reads.
		/// </summary>
		public JpegImage(int width, int height, JpgColorSpace colorSpace, int[][,] components)
		{
			this.width = width;
			this.height = height;
			this.colorSpace = colorSpace;
			this.components = components;
		}

		public int Width { get { return this.width; } }

		public int Height { get { return this.height; } }

		public JpgColorSpace ColorSpace { get { return this.colorSpace; } }

		public int[] CopyToInt32Image(JpgColorSpace colorSpace)
		{
			switch (colorSpace)
			{
				case JpgColorSpace.Gray:
					return CopyToInt32GrayScale();

				case JpgColorSpace.YCbCr:
					return this.CopyToInt32YCbCr();

				case JpgColorSpace.Ycck:
					return CopyToInt32Cmyk();

				default:
					throw new NotSupportedException("Color space is not supported.");
			}
		}

		public byte[] CopyToByteImage()
		{
			switch (this.ColorSpace)
			{
				case JpgColorSpace.BGR:
					return CopyToBgrByteImage();

				case JpgColorSpace.CMYK:
					return CopyToCmykImage();

				case JpgColorSpace.GrayScale:
					return CopyToGrayScaleByteImage();

				case JpgColorSpace.Unknown:
					// With no stated colour space, the component count decides: 1 gives gray, 3
					// gives converted YCbCr bytes and 4 gives CMYK bytes. Any other count, such as
					// 2, throws.
					switch (this.components.Length)
					{
						case 1:
							return CopyToGrayScaleByteImage();

						case 3:
							return CopyToBgrByteImage();

						case 4:
							return this.CopyToCmykImage();

						default:
							throw new NotSupportedException("Color space is not supported.");
					}

				default:
					throw new NotSupportedException("Color space is not supported.");
			}
		}

		private int[] CopyToInt32GrayScale()
		{
			var pixels = new int[this.width * this.height];

			int p = 0;
			for (int yy = 0; yy < this.height; yy++)
			{
				for (int xx = 0; xx < this.width; xx++)
				{
					// The (byte) cast keeps only the low eight bits, so a sample of 260 would
					// become 4 instead of being clamped to 255.
					pixels[p++] = Color.FromGray((byte)components[0][yy, xx]).ToRgba();
				}
			}

			return pixels;
		}

		private int[] CopyToInt32Cmyk()
		{
			var pixels = new int[this.width * this.height];

			int p = 0;
			for (int yy = 0; yy < this.height; yy++)
			{
				for (int xx = 0; xx < this.width; xx++)
				{
					byte c = (byte)components[0][yy, xx];
					byte m = (byte)components[1][yy, xx];
					byte y = (byte)components[2][yy, xx];
					byte k = (byte)components[3][yy, xx];
					CmykConverter.YcckToCmyk(ref c, ref m, ref y, ref k);
					pixels[p++] = Color.FromCmyk(c, m, y, k).ToRgba();
				}
			}

			return pixels;
		}

		private int[] CopyToInt32YCbCr()
		{
			var pixels = new int[this.width * this.height];

			int p = 0;
			for (int yy = 0; yy < this.height; yy++)
			{
				for (int xx = 0; xx < this.width; xx++)
				{
					byte y = (byte)components[0][yy, xx];
					byte cb = (byte)components[1][yy, xx];
					byte cr = (byte)components[2][yy, xx];
					// The converter rewrites y, cb and cr in place, so after the call they hold
					// the colour channels that FromArgb packs with full alpha.
					ColorSpaceConverter.YCbCrToRgb(ref y, ref cb, ref cr);
					pixels[p++] = Color.FromArgb((byte)255, y, cb, cr).ToRgba();
				}
			}

			return pixels;
		}

		private byte[] CopyToBgrByteImage()
		{
			// Three bytes per pixel, row-major. A 4 × 2 image needs 24 bytes, and pixel (x=1, y=1)
			// starts at (1 × 4 + 1) × 3 = 15.
			var bytes = new byte[this.width * this.height * 3];

			int p = 0;
			for (int yy = 0; yy < this.height; yy++)
			{
				for (int xx = 0; xx < this.width; xx++)
				{
					byte y = (byte)components[0][yy, xx];
					byte cb = (byte)components[1][yy, xx];
					byte cr = (byte)components[2][yy, xx];
					ColorSpaceConverter.YCbCrToRgb(ref y, ref cb, ref cr);
					bytes[p++] = y;
					bytes[p++] = cb;
					bytes[p++] = cr;
				}
			}

			return bytes;
		}

		private byte[] CopyToCmykImage()
		{
			var bytes = new byte[this.width * this.height * 4];

			int p = 0;
			for (int yy = 0; yy < this.height; yy++)
			{
				for (int xx = 0; xx < this.width; xx++)
				{
					byte c = (byte)components[0][yy, xx];
					byte m = (byte)components[1][yy, xx];
					byte y = (byte)components[2][yy, xx];
					byte k = (byte)components[3][yy, xx];
					// Each pixel's four values are converted in place and then written as four
					// consecutive bytes.
					CmykConverter.CmykToYcck(ref c, ref m, ref y, ref k);
					bytes[p++] = c;
					bytes[p++] = m;
					bytes[p++] = y;
					bytes[p++] = k;
				}
			}

			return bytes;
		}

		private byte[] CopyToGrayScaleByteImage()
		{
			// All planes are interleaved per pixel. One plane gives width × height bytes, and
			// three planes on a 4 × 2 image give 24 bytes.
			var bytes = new byte[this.width * this.height * this.components.Length];

			int p = 0;
			for (int yy = 0; yy < this.height; yy++)
			{
				for (int xx = 0; xx < this.width; xx++)
				{
					for (int c = 0; c < this.components.Length; c++)
					{
						bytes[p++] = (byte)components[c][yy, xx];
					}
				}
			}

			return bytes;
		}
	}
}
