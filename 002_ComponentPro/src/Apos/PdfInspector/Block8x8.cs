using System.Linq;

namespace Apos.PdfInspector
{
	/// <summary>
	/// Holds one 8x8 block of 64 ints in row-major order.
	/// </summary>
	internal class Block8x8
	{
		private readonly int[] data;

		public Block8x8()
		{
			data = new int[64];
		}

		/// <summary>
		/// Cells are copied with the first index outermost, so an 8x8 input lands where the [k, i]
		/// indexer expects it. The input must hold at most 64 cells.
		/// </summary>
		public Block8x8(byte[,] data)
		{
			this.data = new int[64];
			int w = data.GetLength(0);
			int h = data.GetLength(1);
			int n = 0;
			for (int i = 0; i < w; i++)
			{
				for (int j = 0; j < h; j++)
				{
					this.data[n++] = data[i, j];
				}
			}
		}

		public int this[int index]
		{
			get { return this.data[index]; }
			set { this.data[index] = value; }
		}

		public int this[int k, int i]
		{
			get { return data[ToRowMajorIndex(k, i)]; }
			set { data[ToRowMajorIndex(k, i)] = value; }
		}

		/// <summary>
		/// Row-major position, for example (2, 3) maps to 2 * 8 + 3 = 19.
		/// </summary>
		private static int ToRowMajorIndex(int k, int i)
		{
			return k * 8 + i;
		}

		/// <summary>
		/// Copies all block data into a safe array.
		/// </summary>
		/// <returns>A float array.</returns>
		public float[] ToArray()
		{
			return this.data.Select(x => (float)x).ToArray();
		}

		/// <summary>
		/// Converts the block to a space separated list of integers.
		/// </summary>
		/// <returns>A readable list of integers.</returns>
		public override string ToString()
		{
			var s = new System.Text.StringBuilder();
			for (int i = 0; i < data.Length; i++)
			{
				s.Append(data[i] + " ");
			}
			return s.ToString();
		}
	}
}
