/*
 * Decodes a JPEG byte stream into one sample plane per component. Decode walks the markers in
 * order. Each marker before the frame header decodes itself against this object, which holds the
 * shared Huffman and quantization tables, headers, restart interval and colour space that the
 * markers fill in. The frame marker supplies the component decoder, and each scan marker then
 * fills ScanComponent blocks one MCU at a time. CreateImage dequantizes, transforms and rasterizes
 * the components in parallel into a JpegImage, so any Huffman table a scan names must be
 * registered before that scan is decoded.
 */
using System;

namespace Apos.PdfInspector
{
	/// <summary>
	/// Represents a JPEG decoder.
	/// Usage:
	/// - create the object
	/// - load the JPEG using the constructor
	/// - decode the JPEG using method Decode
	/// - use method CopyToByteImage or CopyToInt32Image of the result to get the final image
	/// </summary>
	internal class JpegDecoder
	{
		private JpegReader reader;
		/// <summary>
		/// Indexed by [table class, table id], with the class cast to int; EnsureHuffmanTableIndex
		/// keeps the class in 0..1 and the id in 0..3.
		/// </summary>
		private readonly HuffmanTable[,] huffmanTables = new HuffmanTable[2, 4];
		private readonly QuantizationTable[] quantizationTables = new QuantizationTable[4];

		public JpegDecoder(byte[] data)
		{
			reader = new JpegReader(data);
			this.ColorSpace = JpgColorSpace.Unknown;
		}

		public JpegReader Reader { get { return reader; } }

		public ushort RestartInterval { get; set; }

		public FrameHeader FrameHeader { get; set; }

		/// <summary>
		/// Gets or sets the scan header of the scan being decoded.
		/// </summary>
		public ScanHeader ScanHeader { get; set; }

		public JpgColorSpace ColorSpace { get; set; }

		public JpegFrame Frame { get; set; }

		public IJpegComponentDecoder ComponentDecoder { get; set; }

		/// <summary>
		/// Performs JPEG decoding.
		/// </summary>
		/// <returns>JPEG structure.</returns>
		public JpegImage Decode()
		{
			JpegMarker marker;
			// A stream that does not open with the start-of-image marker is rejected before
			// anything else is decoded.
			if ((marker = reader.ReadNextMarker()).MarkerType != JpegMarkerType.StartOfImage)
			{
				throw new InvalidOperationException("JPEG is not valid.");
			}

			// Markers up to the frame header decode themselves into this object's state. The loop
			// ends on the first StartOfFrame marker, which is passed on to DecodeJfifImage without
			// being decoded here.
			while ((marker = reader.ReadNextMarker()).MarkerType != JpegMarkerType.StartOfFrame)
			{
				marker.Decode(this);
			}

			JpegFrame frame = DecodeJfifImage((StartOfFrameMarker)marker);
			return CreateImage(frame);
		}

		public void RegisterQuantizationTable(QuantizationTable qt)
		{
			EnsureQuantizationTableIndex(qt.TableIndex);
			this.quantizationTables[qt.TableIndex] = qt;
		}

		public void RegisterHuffmanTable(HuffmanTable ht)
		{
			EnsureHuffmanTableIndex((int)ht.TableClass, ht.TableIndex);
			// A later table with the same class and id replaces the earlier one, so a scan uses
			// whichever table was registered last before it.
			this.huffmanTables[(int)ht.TableClass, ht.TableIndex] = ht;
		}

		public HuffmanTable GetHuffmanTable(HuffmanTableClass tableClass, int index)
		{
			EnsureHuffmanTableIndex((int)tableClass, index);
			return this.huffmanTables[(int)tableClass, index];
		}

		private void EnsureHuffmanTableIndex(int tableClass, int index)
		{
			if (tableClass < 0 || tableClass >= this.huffmanTables.GetLength(0)
				|| index < 0 || index >= this.huffmanTables.GetLength(1))
			{
				throw new InvalidOperationException("JPEG is not valid.");
			}
		}

		private void EnsureQuantizationTableIndex(int index)
		{
			if (index < 0 || index >= this.quantizationTables.Length)
			{
				throw new InvalidOperationException("JPEG is not valid.");
			}
		}

		private JpegFrame DecodeJfifImage(StartOfFrameMarker marker)
		{
			// Decoding the frame marker has to set FrameHeader, because its width and height are
			// read right after this call.
			marker.Decode(this);
			this.ComponentDecoder = marker.ScanDecoder;

			JpegFrame img = new JpegFrame(this.FrameHeader.Width, this.FrameHeader.Height);

			JpegMarker next;
			// Each scan replaces img.Scan, so only the last scan's components reach CreateImage.
			// Any other marker between scans decodes into this object's state.
			while ((next = this.reader.ReadNextMarker()).MarkerType != JpegMarkerType.EndOfImage)
			{
				if (next.MarkerType == JpegMarkerType.Scan)
				{
					img.Scan = DecodeScan((ScanMarker)next);
					continue;
				}
				next.Decode(this);
			}
			return img;
		}

		private JpegScan DecodeScan(ScanMarker marker)
		{
			// Decoding the scan marker fills ScanHeader, whose selectors pick each component's
			// frame entry and its Huffman tables.
			marker.Decode(this);

			var components = new ScanComponent[this.ScanHeader.Components.Length];
			for (int i = 0; i < components.Length; i++)
			{
				ScanSelector ss = this.ScanHeader.Components[i];
				components[i] = this.GetScanComponent(ss);
			}

			JpegScan scan = new JpegScan(components);
			while (true)
			{
				// If the two peeked bytes do not form a marker, entropy-coded data follows, so one
				// more MCU is decoded and the loop peeks again.
				if (!JpegMarker.IsAtPos(this.reader.PeekByte(0), this.reader.PeekByte(1)))
				{
					if (scan.Components.Length == 1)
					{
						this.DecodeOneComponentScan(scan);
					}
					else
					{
						this.DecodeMultipleComponentScan(scan);
					}
					continue;
				}

				var marker2 = JpegMarker.ParseMarker(this.reader.PeekByte(1));
				// A restart marker is consumed (two bytes skipped, then decoded), and every
				// component is reset before the next MCU. Any other marker is left unread, so
				// DecodeJfifImage reads it next.
				if (marker2.MarkerType == JpegMarkerType.RestartMarkers)
				{
					// pomijam markery
					this.reader.ReadByte();
					this.reader.ReadByte();
					marker2.Decode(this);

					foreach (var component in scan.Components)
					{
						component.Reset();
					}
				}

				if (marker2.MarkerType != JpegMarkerType.RestartMarkers)
				{
					break;
				}
			}

			return scan;
		}

		private void DecodeOneComponentScan(JpegScan scan)
		{
			this.DecodeMultipleComponentScan(scan);
		}

		private void DecodeMultipleComponentScan(JpegScan scan)
		{
			// One call decodes one MCU: HSampleFactor × VSampleFactor blocks per component. For
			// example, factors 2 and 2 give four blocks, and each component with factors 1 and 1
			// adds one block. A block is stored only when TryDecode returns true.
			foreach (var component in scan.Components)
			{
				for (int mcuY = 0; mcuY < component.VSampleFactor; mcuY++)
				{
					for (int mcuX = 0; mcuX < component.HSampleFactor; mcuX++)
					{
						if (this.ComponentDecoder.TryDecode(this, component, out Block8x8 mcu))
						{
							component.SetMcu(mcu);
						}
					}
				}
			}
		}

		private JpegImage CreateImage(JpegFrame frame)
		{
			int componentCount = frame.Scan.Components.Length;
			var planes = new int[componentCount][,];
			var actions = new Action[componentCount];
			for (int i = 0; i < componentCount; i++)
			{
				// Copying i into a local gives each closure its own component index instead of the
				// shared loop variable.
				int index = i;
				actions[i] = () =>
				{
					ScanComponent component = frame.Scan.Components[index];
					QuantizationTable qt = this.quantizationTables[component.QuantizationTableId];
					// The steps run in order: Dequantize, then Transform, then sampling into a
					// width × height plane. Each action writes only its own planes slot, so the
					// parallel runs never share an output slot.
					component.Dequantize(qt);
					component.Transform();
					planes[index] = component.CreateComponent(frame.Scan, frame.Width, frame.Height);
				};
			}

			ParallelRunner.Run(actions);
			return new JpegImage(frame.Width, frame.Height, this.ColorSpace, planes);
		}

		private ScanComponent GetScanComponent(ScanSelector ss)
		{
			// SOF 0 specifies components.
			FrameComponent component = this.FrameHeader.GetComponent(ss.ComponentId);
			// The quantization id is checked here, at scan time, but the table itself is only
			// looked up in CreateImage.
			EnsureQuantizationTableIndex(component.QuantizationTableId);
			ScanComponent comp = new ScanComponent(ss.ComponentId,
				component.HSampleFactor,
				component.VSampleFactor,
				this.GetHuffmanTable(HuffmanTableClass.AC, ss.ACTableId),
				this.GetHuffmanTable(HuffmanTableClass.DC, ss.DCTableId),
				component.QuantizationTableId);
			return comp;
		}
	}
}
