using System.Collections.Generic;
using System.IO;

namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// Reads the big-endian numbers of a font file; PushPosition/PopPosition save and restore the
	/// place around a look elsewhere.
	/// </summary>
	internal class FontReader
	{
		private readonly byte[] data;

		private readonly Stack<long> positions = new Stack<long>();

		private long position;

		public FontReader(byte[] data)
		{
			this.data = data ?? new byte[0];
		}

		public long Position
		{
			get { return position; }
		}

		public long Length
		{
			get { return data.Length; }
		}

		public void Seek(long offset, SeekOrigin origin)
		{
			position = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? position + offset : data.Length + offset;
		}

		public void PushPosition()
		{
			positions.Push(position);
		}

		public void PopPosition()
		{
			position = positions.Pop();
		}

		/// <summary>Past the end of the data a read gives 0 (a damaged font gives empty shapes, not a crash).</summary>
		public byte ReadByte()
		{
			byte value = position >= 0 && position < data.Length ? data[position] : (byte)0;
			position++;
			return value;
		}

		public ushort ReadUInt16()
		{
			return (ushort)((ReadByte() << 8) | ReadByte());
		}

		public short ReadInt16()
		{
			return (short)ReadUInt16();
		}

		public uint ReadUInt32()
		{
			return ((uint)ReadUInt16() << 16) | ReadUInt16();
		}

		public ushort c_3d465abd()
		{
			return ReadUInt16();
		}

		public short c_d07fce10()
		{
			return ReadInt16();
		}

		public sbyte c_a7c6a539()
		{
			return (sbyte)ReadByte();
		}

		/// <summary>A 2.14 fixed-point number (composite glyph scales).</summary>
		public float c_1275ca56()
		{
			return ReadInt16() / 16384f;
		}

		/// <summary>A 16.16 fixed-point number.</summary>
		public double ReadFixed()
		{
			return (int)ReadUInt32() / 65536.0;
		}
	}

	/// <summary>
	/// Writes the big-endian numbers of a font file.
	/// </summary>
	internal class FontWriter
	{
		private readonly MemoryStream stream = new MemoryStream();

		public void WriteUInt16(ushort value)
		{
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
		}

		public void WriteInt16(short value)
		{
			WriteUInt16((ushort)value);
		}

		public void WriteUInt32(uint value)
		{
			WriteUInt16((ushort)(value >> 16));
			WriteUInt16((ushort)value);
		}

		public byte[] ToArray()
		{
			return stream.ToArray();
		}
	}
}
