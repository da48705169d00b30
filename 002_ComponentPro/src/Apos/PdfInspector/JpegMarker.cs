/*
 * Maps the byte after a 0xFF prefix to a shared handler object that parses that segment into a
 * JpegDecoder. The static constructor fills the table once, and codes that are not registered map
 * to one UnknownMarker that skips the segment by its length. Because each handler instance is
 * shared by every lookup, handlers keep no state of their own and write what they read into the
 * decoder, such as tables, restart interval, color space and scan header.
 */
using System.Collections.Generic;

namespace Apos.PdfInspector
{
	internal abstract class JpegMarker
	{
		private static readonly UnknownMarker none;
		private static readonly Dictionary<byte, JpegMarker> markers;

		public const int Marker = 0xFF;
		public const int Stuff = 0x00;

		static JpegMarker()
		{
			markers = new Dictionary<byte, JpegMarker>();
			Register(0xEE, new ApplicationSegmentMarker());
			Register(0xD8, new StartOfImageMarker());
			Register(0xC0, new StartOfFrameMarker(new BaselineProcess()));
			Register(0xC4, new DefineHuffmanTableMarker());
			Register(0xDB, new DefineQuantizationTableMarker());
			Register(0xDD, new DefineRestartIntervalMarker());
			Register(0xDA, new ScanMarker());
			// The range is inclusive, so all eight codes 0xD0 to 0xD7 map to the same
			// RestartMarkers instance.
			Register(0xD0, 0xD7, new RestartMarkers());
			Register(0xD9, new EndOfImageMarker());
			none = new UnknownMarker();
		}

		/// <summary>
		/// Returns true if there's a marker at the position.
		/// </summary>
		/// <param name="b1">First byte.</param>
		/// <param name="b2">Second byte.</param>
		/// <returns>True if the bytes form a marker.</returns>
		public static bool IsAtPos(byte b1, byte b2)
		{
			// A 0xFF followed by 0x00 is a stuffed data byte inside entropy-coded data, not a
			// marker.
			return IsAtPos(b1) && b2 != 0x00;
		}

		/// <summary>
		/// Returns true if the byte is a marker prefix.
		/// </summary>
		/// <param name="b">The byte.</param>
		/// <returns>True if the byte is a marker prefix.</returns>
		public static bool IsAtPos(byte b)
		{
			return b == Marker;
		}

		/// Actually do parse marker.
		public static JpegMarker ParseMarker(byte marker)
		{
			if (markers.TryGetValue(marker, out var m))
			{
				return m;
			}
			else
			{
				return none;
			}
		}

		private static void Register(byte markerS, byte markerE, JpegMarker marker)
		{
			for (byte i = markerS; i <= markerE; i++)
			{
				Register(i, marker);
			}
		}

		private static void Register(byte marker, JpegMarker m)
		{
			markers[marker] = m;
		}

		public abstract JpegMarkerType MarkerType { get; }

		public abstract void Decode(JpegDecoder decoder);
	}

	internal class ApplicationSegmentMarker: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get { return JpegMarkerType.ApplicationSegment; }
		}


		public override void Decode(JpegDecoder decoder)
		{
			decoder.Reader.ReadSegmentLength();

			var dataBytes = new byte[5];
			// The segment is read at a fixed layout: the length, five bytes, three 16-bit values
			// and a final byte taken as the color space, 14 bytes in all; the length value is not
			// used.
			decoder.Reader.Read(dataBytes, 5);

			// skip data
			decoder.Reader.ReadSegmentLength();
			decoder.Reader.ReadSegmentLength();
			decoder.Reader.ReadSegmentLength();
			decoder.ColorSpace = (JpgColorSpace)decoder.Reader.ReadSmallSegmentLength();
		}
	}

	internal class DefineQuantizationTableMarker: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get
			{
				return JpegMarkerType.DefineQuantizationTable;
			}
		}

		public override void Decode(JpegDecoder decoder)
		{
			// Each table the reader yields is registered with the decoder in read order.
			foreach (var qt in decoder.Reader.ReadWhile<QuantizationTable>())
			{
				decoder.RegisterQuantizationTable(qt);
			}
		}
	}

	internal class DefineHuffmanTableMarker: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get { return JpegMarkerType.DefineHuffmanTable; }
		}

		public override void Decode(JpegDecoder decoder)
		{
			foreach (var ht in decoder.Reader.ReadWhile<HuffmanTable>())
			{
				decoder.RegisterHuffmanTable(ht);
			}
		}
	}

	internal class DefineRestartIntervalMarker: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get { return JpegMarkerType.DefineRestartInterval; }
		}

		public override void Decode(JpegDecoder decoder)
		{
			decoder.Reader.ReadSegmentLength();
			// The first 16-bit value is the segment length and is discarded; the second becomes
			// the restart interval.
			decoder.RestartInterval = decoder.Reader.ReadSegmentLength();
		}
	}

	internal class EndOfImageMarker: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get { return JpegMarkerType.EndOfImage; }
		}

		public override void Decode(JpegDecoder decoder)
		{
		}
	}

	internal class RestartMarkers: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get { return JpegMarkerType.RestartMarkers; }
		}

		public override void Decode(JpegDecoder decoder)
		{
			// Dropping the buffered bits makes the next Huffman code start at the byte after the
			// restart marker.
			decoder.Reader.FlushBuffer();
		}
	}

	internal class StartOfImageMarker: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get { return JpegMarkerType.StartOfImage; }
		}

		public override void Decode(JpegDecoder decoder)
		{
		}
	}

	internal class ScanMarker: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get { return JpegMarkerType.Scan; }
		}

		public override void Decode(JpegDecoder decoder)
		{
			ScanHeader sh = new ScanHeader();
			sh.Decode(decoder.Reader);

			// A later scan header replaces the one stored by an earlier scan marker.
			decoder.ScanHeader = sh;
		}
	}

	internal class UnknownMarker: JpegMarker
	{
		public override JpegMarkerType MarkerType
		{
			get { return JpegMarkerType.Unknown; }
		}

		public override void Decode(JpegDecoder decoder)
		{
			// read segment length
			ushort segmentLength = decoder.Reader.ReadSegmentLength();

			// skip the bytes
			decoder.Reader.Seek(segmentLength - 2, System.IO.SeekOrigin.Current);
		}
	}
}
