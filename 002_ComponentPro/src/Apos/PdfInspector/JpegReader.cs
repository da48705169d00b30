/*
 * Reads JPEG segment fields and entropy-coded bits from a byte array, using two separate bit
 * buffers: ReadNibble draws four bits from a BitStreamer, while Read takes bits from the top of
 * the value field. Read refills through Advance, which drops the 0x00 stuffed after a 0xFF and
 * returns false at a real marker.
 */
using System;

namespace Apos.PdfInspector
{
	internal partial class JpegReader: BinaryStream
	{
		private readonly BitStreamer bitStreamer;

		private byte value = 0;
		private int count = 0;

#pragma warning disable 0169
		public JpegReader(byte[] input) : base(input)
		{
			count = 0;
			bitStreamer = new BitStreamer();
		}
#pragma warning restore 0169

		public byte ReadNibble()
		{
			if (bitStreamer.IsEmpty)
			{
				// read particular byte
				bitStreamer.Data = this.ReadByte();
			}

			return (byte)bitStreamer.Read(4);
		}

		/// <summary>
		/// Reads a single byte.
		/// </summary>
		public byte ReadSmallSegmentLength()
		{
			return this.ReadByte();
		}

		/// <summary>
		/// Reads segment length.
		/// </summary>
		public ushort ReadSegmentLength()
		{
			byte[] buf = new byte[2];
			this.ReadReversed(buf, 2);
			return BitConverter.ToUInt16(buf, 0);
		}

		public bool Read(int count, out int value)
		{
			value = 0;
			if (count == 0)
			{
				return true;
			}

			// value fits in current bitstreamer
			if (this.count >= count)
			{
				this.count -= count;
				// value keeps unread bits at the top of the byte: with 1011_0000 and four bits
				// held, reading three returns 101 (5) and leaves 1000_0000 with one bit.
				value = this.value >> (8 - count);
				this.value <<= count;
				return true;
			}
			else
			{
				while (count > 0)
				{
					if (this.count == 0)
					{
						if (!Advance(out this.value))
						{
							return false;
						}

						this.count = 8;
					}

					int framgentLength = count <= this.count ? count : this.count;
					value = value | this.value >> (8 - framgentLength) << (count - framgentLength);
					this.value <<= framgentLength;
					this.count -= framgentLength;
					count -= framgentLength;
				}
				return true;
			}
		}

		public JpegMarker ReadNextMarker()
		{
			this.count = 0;
			while (Advance(out byte current))
			{
			}

			// Advance stops in front of the 0xFF without consuming it, so the prefix is skipped
			// here and the following byte is the marker code.
			this.ReadByte();
			return JpegMarker.ParseMarker(this.ReadByte());
		}

		public void FlushBuffer()
		{
			this.count = 0;
		}

		private bool Advance(out byte value)
		{
			value = 0;
			if (this.PeekByte(0) == 0xFF)
			{
				if (this.PeekByte(1) == 0x0)
				{
					value = this.ReadByte();
					this.ReadByte();
				}
				else
				{
					return false;
				}
			}
			else
			{
				value = this.ReadByte();
			}
			return true;
		}

		private long GetPosition()
		{
			return base.Position;
		}

		private void SetPosition(long pos)
		{
			base.Position = pos;
		}
	}
}
