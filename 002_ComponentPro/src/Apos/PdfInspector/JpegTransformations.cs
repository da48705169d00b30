using System;

namespace Apos.PdfInspector
{
	/// <summary>
	/// Contains transformations.
	/// </summary>
	internal static class JpegTransformations
	{
		// Inverse Discrete Cosinus Transform actually used in JPEG image.
		private static readonly float[,] a;
		/// <summary>
		/// b is the transpose of a, used for the column pass.
		/// </summary>
		private static readonly float[,] b;

		static JpegTransformations()
		{
			a = InitA();
			b = Transpose(a);
		}

		/// <summary>
		/// Performs simplified inverse discrete cosinus transform actually used in JPEG algorithm.
		/// </summary>
		/// <param name="data">8x8 block of inputs.</param>
		/// <returns>8x8 block of sample values clamped to the byte range.</returns>
		public static Block8x8 IDCT(Block8x8 data)
		{
			// Separable 2-D inverse transform: rows are multiplied by a, then columns by b, and
			// 128 is added back as the level shift.
			Block8x8 outData = new Block8x8();
			float[] temp = new float[64];

			int i, j;
			float sum;

			int temp_ptr = 0;

			for (i = 0; i < 8; i++)
			{
				for (j = 0; j < 8; j++)
				{
					sum = 0.0f;
					for (int k = 0; k < 8; k++)
					{
						sum += data[i * 8 + k] * a[k, j];
					}
					temp[temp_ptr++] = sum;
				}
			}

			var inputData = temp;

			const float c = 128.0f;

			for (i = 0; i < 8; i++)
			{
				for (j = 0; j < 8; j++)
				{
					sum = c;
					for (int k = 0; k < 8; k++)
					{
						sum += b[i, k] * inputData[k * 8 + j];
					}
					outData[i, j] = ClampToByte(sum);
				}
			}
			return outData;
		}

		private static byte ClampToByte(float x)
		{
			if (x < 0f)
			{
				return 0;
			}

			if (x > 255f)
			{
				return 255;
			}

			// Rounds half up, so 127.5 becomes 128.
			return (byte)(x + 0.5);
		}

		private static float[,] InitA()
		{
			const double c = Math.PI / 16.0;
			var a = new float[8, 8];
			for (int k = 0; k < 8; k++)
			{
				for (int n = 0; n < 8; n++)
				{
					if (k == 0)
					{
						// 0.35355338 is 0.5 * sqrt(1/2), the scale for k = 0.
						a[k, n] = 0.35355338f;
					}
					else
					{
						a[k, n] = (float)(0.5 * Math.Cos((2.0 * (double)n + 1.0) * (double)k * c));
					}
				}
			}

			return a;
		}

		private static float[,] Transpose(float[,] a)
		{
			var b = new float[8, 8];
			for (int i = 0; i < 8; i++)
			{
				for (int j = 0; j < 8; j++)
				{
					b[j, i] = a[i, j];
				}
			}
			return b;
		}
	}
}
