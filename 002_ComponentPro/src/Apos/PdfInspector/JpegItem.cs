/*
 * Defines the base for segment parsers that read themselves from a JpegReader, and a frame header
 * parser that reads the 16-bit length, the precision byte, height, width and component count, then
 * stores one FrameComponent per component keyed by its id.
 */
using System.Collections.Generic;

namespace Apos.PdfInspector
{
	internal abstract class JpegItem
	{
		public abstract void Decode(JpegReader reader);
	}

	internal class FrameHeader: JpegItem
	{
		private ushort height;
		private ushort width;
		private Dictionary<int, FrameComponent> components;
		private byte imageComponents;  	// Nf

		public int ImageComponents { get => this.imageComponents; }

		public int Height { get => this.height; }

		public int Width { get => this.width; }

		public FrameComponent GetComponent(int id)
		{
			return components[id];
		}

		public override void Decode(JpegReader reader)
		{
			ushort len = reader.ReadSegmentLength();
			byte bits = reader.ReadSmallSegmentLength();
			height = reader.ReadSegmentLength();
			width = reader.ReadSegmentLength();
			imageComponents = reader.ReadSmallSegmentLength();

			components = new Dictionary<int, FrameComponent>(imageComponents);
			for (int l = 0; l < imageComponents; l++)
			{
				byte id = reader.ReadSmallSegmentLength();
				byte sampleFactor = reader.ReadNibble();
				byte qt = reader.ReadNibble();
				byte qtId = reader.ReadSmallSegmentLength();

				// A repeated id overwrites the earlier entry, and GetComponent throws
				// KeyNotFoundException for an id not read here.
				components[id] = new FrameComponent(id, sampleFactor, qt, qtId);
			}
		}
	}
}
