/*
 * Builds a canonical Huffman decoder from a table segment and decodes entropy-coded symbols one
 * bit at a time. Decode reads the class and index nibbles, sixteen per-length code counts and the
 * symbol bytes, then BuildTables derives code sizes, then codes, then per-length lookup arrays,
 * each step reading the one before. TryDecode needs those arrays, so it can only run after Decode,
 * and Clone copies each array into a new one.
 */
using System.Collections.Generic;

namespace Apos.PdfInspector
{
	/// <summary>
	/// Represents a Huffman table used to decode entropy coded JPEG data.
	/// </summary>
	internal class HuffmanTable: JpegItem
	{
		public const int ClassCount = 2;
		private const int MaxCodeLength = 16;

		private byte[] codeSizes;
		private short[] codes;
		private byte[] codeCounts;
		private short[] values;
		/// <summary>
		/// minCodes, maxCodes and valueOffsets each have sixteen entries indexed by code length
		/// minus one; lengths with no codes keep -1 in minCodes and maxCodes.
		/// </summary>
		private short[] minCodes;
		private short[] maxCodes;
		private short[] valueOffsets;

		public HuffmanTable()
		{
		}

		public byte TableIndex { get; private set; }

		public HuffmanTableClass TableClass { get; private set; }

		/// <summary>
		/// Reads bits from the reader until a complete code is found.
		/// </summary>
		/// <param name="reader">The source of bits.</param>
		/// <param name="value">The decoded value.</param>
		/// <returns>False if the data ended before a code was complete.</returns>
		public bool TryDecode(JpegReader reader, out int value)
		{
			int length = 0;
			value = 0;
			int bit;
			if (!reader.Read(1, out bit))
			{
				return false;
			}

			// The loop appends one bit per step while the code is larger than the largest code of
			// the current length; a length with no codes has max -1, so the loop reads past it.
			short code = (short)bit;
			while (code > this.maxCodes[length])
			{
				length++;
				code <<= 1;
				if (!reader.Read(1, out bit))
				{
					return false;
				}
				code |= (short)bit;
			}

			// Example: with two 2-bit codes 0 and 1 and one 3-bit code 4, the 3-bit offset is 2 -
			// 4 = -2, so code 4 reads values[2].
			value = this.values[code + this.valueOffsets[length]];
			if (value < 0)
			{
				value = 256 + value;
			}
			return true;
		}

		public HuffmanTable Clone()
		{
			HuffmanTable table = new HuffmanTable();
			table.codeSizes = (byte[])this.codeSizes.Clone();
			table.codes = (short[])this.codes.Clone();
			table.codeCounts = (byte[])this.codeCounts.Clone();
			table.values = (short[])this.values.Clone();
			table.minCodes = (short[])this.minCodes.Clone();
			table.maxCodes = (short[])this.maxCodes.Clone();
			table.valueOffsets = (short[])this.valueOffsets.Clone();
			return table;
		}

		private void GenerateCodeSizes()
		{
			var sizes = new List<byte>();
			for (int length = 0; length < this.codeCounts.Length; length++)
			{
				for (int i = 0; i < this.codeCounts[length]; i++)
				{
					// Counts [0, 2, 1, 0, ...] give sizes [2, 2, 3], and the trailing 0 added
					// below ends the inner scan in GenerateCodes.
					sizes.Add((byte)(length + 1));
				}
			}

			sizes.Add((byte)0);
			this.codeSizes = sizes.ToArray();
		}

		private void GenerateCodes()
		{
			short index = 0;
			short code = 0;
			short size = this.codeSizes[0];
			var generated = new List<short>();
			int total = this.codeSizes.Length - 1;
			short step = 0;

			while (step < total)
			{
				// Codes of equal length are consecutive numbers, and moving to the next length
				// doubles the code, so counts [0, 2, 1] give 00, 01 and then 100.
				while (this.codeSizes[index] == size)
				{
					generated.Add(code);
					code++;
					index++;
				}

				code <<= 1;
				size++;
				step++;
			}

			this.codes = generated.ToArray();
		}

		private void GenerateDecoderTables()
		{
			this.minCodes = new short[MaxCodeLength];
			this.maxCodes = new short[MaxCodeLength];
			this.valueOffsets = new short[MaxCodeLength];

			for (int i = 0; i < this.minCodes.Length; i++)
			{
				this.minCodes[i] = -1;
			}

			for (int i = 0; i < this.maxCodes.Length; i++)
			{
				this.maxCodes[i] = -1;
			}

			short offset = 0;
			for (int length = 0; length < MaxCodeLength; length++)
			{
				if (this.codeCounts[length] != 0)
				{
					this.valueOffsets[length] = offset;
				}

				for (int j = 0; j < this.codeCounts[length]; j++)
				{
					short code = this.codes[j + offset];
					if (code < this.minCodes[length] || this.minCodes[length] == -1)
					{
						this.minCodes[length] = code;
					}

					if (code > this.maxCodes[length])
					{
						this.maxCodes[length] = code;
					}
				}

				if (this.minCodes[length] != -1)
				{
					// The offset is first the index in values of this length's first code, then
					// has that code subtracted, so code + offset indexes values directly.
					this.valueOffsets[length] = (short)(this.valueOffsets[length] - this.minCodes[length]);
				}

				offset += this.codeCounts[length];
			}
		}

		private void BuildTables()
		{
			this.GenerateCodeSizes();
			this.GenerateCodes();
			this.GenerateDecoderTables();
		}

		public override void Decode(JpegReader reader)
		{
			this.TableClass = (HuffmanTableClass)reader.ReadNibble();
			this.TableIndex = reader.ReadNibble();

			this.codeCounts = new byte[MaxCodeLength];
			int total = 0;
			for (int i = 0; i < this.codeCounts.Length; i++)
			{
				this.codeCounts[i] = reader.ReadSmallSegmentLength();
				total += this.codeCounts[i];
			}

			this.values = new short[total];
			for (int i = 0; i < this.values.Length; i++)
			{
				this.values[i] = reader.ReadSmallSegmentLength();
			}

			this.BuildTables();
		}
	}
}
