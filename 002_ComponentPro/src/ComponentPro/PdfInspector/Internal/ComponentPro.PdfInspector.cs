using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ComponentPro.PdfInspector.Internal
{
	internal class PdfDocumentWriter
	{
		private int nextObjectNumber;
		private c_hj settings;
		private c_ho crossReferenceTable;
		private c_rz catalog;
		/// <summary>
		/// Byte position of the "xref" keyword. WriteXref records it and WriteTrailer prints it
		/// after "startxref", so the table must be written before the trailer.
		/// </summary>
		private long crossReferenceOffset;

		public PdfDocumentWriter(Stream stream) : this(stream, new c_hj(1.7))
		{
		}

		/// <summary>
		/// The header is written at once, so the stream must be writable. Offsets recorded later
		/// are the stream's absolute Position values, so a stream that already holds data shifts
		/// every offset by that amount.
		/// </summary>
		public PdfDocumentWriter(Stream stream, c_hj settings)
		{
			BaseStream = stream;
			this.settings = settings;
			this.crossReferenceTable = new c_ho();
			WriteHeader();
		}

		public Stream BaseStream { get; private set; }

		public long Position
		{
			get { return BaseStream.Position; }
		}

		private void WriteHeader()
		{
			// The header line comes from the settings. The object counter is reset only here, so
			// the first object written gets number 1.
			WriteLine(this.settings.PdfHeader);
			// A PDF comment line made of characters above ASCII. WriteLine encodes it as UTF-8, so
			// each of these characters takes two bytes in the file.
			WriteLine("%âãÏÓ");
			this.nextObjectNumber = 1;
		}

		/// <summary>
		/// The text goes through string.Format only when arguments are given, so literal braces in
		/// a plain line are left alone. Each line is UTF-8 encoded and ends with CR LF; for example
		/// ("{0} {1} {2}", 5, 0, "obj") emits "5 0 obj\r\n", nine bytes.
		/// </summary>
		private void WriteLine(string text, params object[] args)
		{
			if (args != null && args.Length > 0)
			{
				text = string.Format(text, args);
			}
			text = string.Format("{0}{1}{2}", text, '\r', '\n');
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			WriteBytes(bytes);
		}

		private void WriteBytes(byte[] bytes)
		{
			BaseStream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Only the object number is assigned here. The generation number written later is whatever
		/// the new reference holds by default.
		/// </summary>
		private c_hz CreateReference()
		{
			c_hz reference = new c_hz();
			reference.ObjectNumber = this.nextObjectNumber++;
			return reference;
		}

		/// <summary>
		/// Writes each not-yet-written child as its own object and replaces the entry with its
		/// reference. The keys are copied to an array first because the loop assigns
		/// dictionary[key], which would otherwise change the collection while it is being
		/// enumerated.
		/// </summary>
		private void ResolveDictionaryReferences(c_id dictionary, bool inlineNested)
		{
			string[] keys = Enumerable.ToArray(dictionary.Keys);
			foreach (string key in keys)
			{
				object value = dictionary[key];
				// Streams become separate objects whatever inlineNested is. A stream that already
				// has a reference is only pointed to, not written again.
				if (value is c_rq)
				{
					c_rq stream = (c_rq)value;
					if (stream.Reference == null)
					{
						WriteStreamObject(stream, inlineNested);
					}
					dictionary[key] = stream.Reference;
				}
				else if (value is c_ia)
				{
					// With inlineNested true, nested arrays and dictionaries stay in place but are
					// still walked, so any streams deeper inside are pulled out as objects.
					if (inlineNested)
					{
						ResolveArrayReferences((c_ia)value, inlineNested);
					}
					else
					{
						c_ia array = (c_ia)value;
						if (array.Reference == null)
						{
							WriteArrayObject((c_ia)value, inlineNested);
						}
						dictionary[key] = array.Reference;
					}
				}
				else if (value is c_id)
				{
					if (inlineNested)
					{
						ResolveDictionaryReferences((c_id)value, inlineNested);
					}
					else
					{
						c_id nested = (c_id)value;
						if (nested.Reference == null)
						{
							WriteDictionaryObject((c_id)value, inlineNested);
						}
						dictionary[key] = nested.Reference;
					}
				}
				else
				{
					// c_sk values are excluded from the first test. They become separate objects
					// only when inlineNested is false and otherwise stay inline as they are.
					if (value is c_fa && !(value is c_sk))
					{
						c_fa obj = (c_fa)value;
						if (obj.Reference == null)
						{
							WriteObject(obj, inlineNested);
						}
						dictionary[key] = obj.Reference;
					}
					if (!inlineNested && value is c_sk)
					{
						c_sk simple = (c_sk)value;
						if (simple.Reference == null)
						{
							WriteSimpleObject(simple);
						}
						dictionary[key] = simple.Reference;
					}
				}
			}
		}

		/// <summary>
		/// Applies the same rules as the dictionary walk, replacing slots by index. When
		/// inlineNested is false, any c_fa element, c_sk included, passes through WriteObject; when
		/// it is true, c_sk elements stay inline.
		/// </summary>
		private void ResolveArrayReferences(c_ia array, bool inlineNested = false)
		{
			for (int index = 0; index < array.Count; index++)
			{
				object value = array[index];
				if (value is c_rq)
				{
					c_rq stream = (c_rq)value;
					if (stream.Reference == null)
					{
						WriteStreamObject(stream, inlineNested);
					}
					array[index] = stream.Reference;
				}
				else if (value is c_ia)
				{
					if (inlineNested)
					{
						ResolveArrayReferences((c_ia)value, inlineNested);
					}
					else
					{
						c_ia nested = (c_ia)value;
						if (nested.Reference == null)
						{
							WriteArrayObject((c_ia)value, inlineNested);
						}
						array[index] = nested.Reference;
					}
				}
				else if (value is c_id)
				{
					if (inlineNested)
					{
						ResolveDictionaryReferences((c_id)value, inlineNested);
					}
					else
					{
						c_id dictionary = (c_id)value;
						if (dictionary.Reference == null)
						{
							WriteDictionaryObject((c_id)value, inlineNested);
						}
						array[index] = dictionary.Reference;
					}
				}
				else
				{
					if (value is c_fa && !(value is c_sk))
					{
						c_fa obj = (c_fa)value;
						if (obj.Reference == null)
						{
							WriteObject(obj, inlineNested);
						}
						array[index] = obj.Reference;
					}
					if (!inlineNested && value is c_fa)
					{
						c_fa other = (c_fa)value;
						if (other.Reference == null)
						{
							WriteObject(other, inlineNested);
						}
						array[index] = other.Reference;
					}
				}
			}
		}

		/// <summary>
		/// For a reference numbered 3 with generation 0, this writes "3 0 obj".
		/// </summary>
		private void WriteObjectHeader(c_hz reference)
		{
			string format = "{0} {1} {2}";
			object[] args = new object[] { reference.ObjectNumber, reference.GenerationNumber, "obj" };
			WriteLine(format, args);
		}

		/// <summary>
		/// The entry captures the current Position, so it must be created right before
		/// WriteObjectHeader. Otherwise the offset would not point at the object's "n g obj" line.
		/// </summary>
		private c_hy CreateXrefEntry(c_hz reference)
		{
			c_hy entry = new c_hy();
			entry.Field2 = Position;
			entry.Field3 = reference.GenerationNumber;
			entry.Type = c_fb.b;
			return entry;
		}

		private void WriteSimpleObject(c_sk obj)
		{
			obj.Reference = CreateReference();
			this.crossReferenceTable.c_8e6bd6d2(obj.Reference.ObjectNumber, CreateXrefEntry(obj.Reference));
			WriteObjectHeader(obj.Reference);
			WriteLine(obj.ToString());
			WriteLine("endobj");
		}

		/// <summary>
		/// Writes one key per line; for example, key "Size" with value 4 gives "/Size 4".
		/// </summary>
		private void WriteEntry(string key, object value)
		{
			string format = "{0}{1} {2}";
			object[] args = new object[] { '/', key, value.ToString() };
			WriteLine(format, args);
		}

		/// <summary>
		/// Disposes the enumerator in finally just as foreach would. Values are printed with
		/// ToString, so dictionaries or arrays left inline depend on their own string form.
		/// </summary>
		private void WriteDictionary(c_id dictionary)
		{
			WriteLine("<<");
			IEnumerator<KeyValuePair<string, object>> entries = dictionary.c_b44b7b6a();
			try
			{
				while (entries.MoveNext())
				{
					KeyValuePair<string, object> entry = entries.Current;
					WriteEntry(entry.Key, entry.Value);
				}
			}
			finally
			{
				if (entries != null)
				{
					entries.Dispose();
				}
			}
			WriteLine(">>");
		}

		/// <summary>
		/// Children are resolved first because WriteLine goes straight to the stream, and writing a
		/// child midway would place one object inside another. As a result, a dictionary's children
		/// get lower object numbers than the dictionary itself.
		/// </summary>
		private void WriteDictionaryObject(c_id dictionary, bool inlineNested = true)
		{
			ResolveDictionaryReferences(dictionary, inlineNested);
			dictionary.Reference = CreateReference();
			this.crossReferenceTable.c_8e6bd6d2(dictionary.Reference.ObjectNumber, CreateXrefEntry(dictionary.Reference));
			WriteObjectHeader(dictionary.Reference);
			WriteDictionary(dictionary);
			WriteLine("endobj");
		}

		private void WriteArrayObject(c_ia array, bool inlineNested = true)
		{
			ResolveArrayReferences(array, inlineNested);
			array.Reference = CreateReference();
			this.crossReferenceTable.c_8e6bd6d2(array.Reference.ObjectNumber, CreateXrefEntry(array.Reference));
			WriteObjectHeader(array.Reference);
			WriteLine('['.ToString());
			// Each element goes on its own line. After resolution, children written as objects
			// appear here as their references.
			foreach (object item in array)
			{
				WriteLine(item.ToString());
			}
			WriteLine(']'.ToString());
			WriteLine("endobj");
		}

		private void WriteStreamObject(c_rq stream, bool inlineNested = true)
		{
			// The reference is created before the stream's dictionary is resolved. So, unlike
			// dictionaries and arrays, a stream gets a lower object number than the objects its
			// dictionary points to.
			stream.Reference = CreateReference();
			c_id dictionary = stream.c_ec83485d();
			ResolveDictionaryReferences(dictionary, inlineNested);
			this.crossReferenceTable.c_8e6bd6d2(stream.Reference.ObjectNumber, CreateXrefEntry(stream.Reference));
			WriteObjectHeader(stream.Reference);
			WriteDictionary(dictionary);
			WriteLine("stream");
			WriteLine("endstream");
			WriteLine("endobj");
		}

		private void WriteXrefSection(c_hn section)
		{
			string format = "{0} {1}";
			// The subsection line gives the first object number and the entry count; First 0 with
			// five entries prints "0 5".
			object[] args = new object[] { section.First, section.Entries.Length };
			WriteLine(format, args);
			for (int i = 0, count = section.Entries.Length; i < count; i++)
			{
				c_hy entry = section.Entries[i];
				WriteLine(entry.c_9a07e567());
			}
		}

		private void WriteXref()
		{
			// The offset is taken before "xref" is written, so startxref points at the keyword
			// itself.
			this.crossReferenceOffset = Position;
			WriteLine("xref");
			foreach (c_hn section in this.crossReferenceTable.c_8b939182())
			{
				WriteXrefSection(section);
			}
		}

		private void WriteTrailer()
		{
			WriteLine("trailer");
			WriteLine("<<");
			string sizeFormat = "{0}{1} {2}";
			// The size is the table's Count; with four recorded entries this prints "/Size 4".
			object[] sizeArgs = new object[] { '/', "Size", this.crossReferenceTable.Count };
			WriteLine(sizeFormat, sizeArgs);
			string rootFormat = "{0}{1} {2}";
			// Reads the catalog's reference, so WriteCatalog must have run before Finish.
			object[] rootArgs = new object[] { '/', "Root", this.catalog.Reference.ToString() };
			WriteLine(rootFormat, rootArgs);
			WriteLine(">>");
			WriteLine("startxref");
			WriteLine(this.crossReferenceOffset.ToString());
			WriteLine("%%EOF");
		}

		/// <summary>
		/// Dispatches on the runtime type. Any other c_fa is written as its c_ec83485d dictionary,
		/// with its reference created before that dictionary is resolved. inlineNested defaults to
		/// true here.
		/// </summary>
		public void WriteObject(c_fa obj, bool inlineNested = true)
		{
			if ((object)obj is c_sk)
			{
				WriteSimpleObject((c_sk)(object)obj);
				return;
			}
			if ((object)obj is c_ia)
			{
				WriteArrayObject((c_ia)(object)obj, inlineNested);
				return;
			}
			if ((object)obj is c_id)
			{
				WriteDictionaryObject((c_id)(object)obj, inlineNested);
				return;
			}
			if ((object)obj is c_rq)
			{
				WriteStreamObject((c_rq)(object)obj, inlineNested);
				return;
			}
			obj.Reference = CreateReference();
			c_id dictionary = obj.c_ec83485d();
			ResolveDictionaryReferences(dictionary, inlineNested);
			this.crossReferenceTable.c_8e6bd6d2(obj.Reference.ObjectNumber, CreateXrefEntry(obj.Reference));
			WriteObjectHeader(obj.Reference);
			WriteDictionary(dictionary);
			WriteLine("endobj");
		}

		/// <summary>
		/// Keeps the catalog for the trailer's /Root and writes it with inlineNested left at true.
		/// </summary>
		public void WriteCatalog(c_rz catalog)
		{
			this.catalog = catalog;
			WriteObject(this.catalog);
		}

		/// <summary>
		/// Call this once, after all objects are written. It writes the cross-reference table and
		/// then the trailer, and does not flush or close the stream.
		/// </summary>
		public void Finish()
		{
			WriteXref();
			WriteTrailer();
		}
	}

	internal class CMap
	{
		/// <summary>
		/// Maps an exact code to its CID, while the next field maps an exact code to Unicode text.
		/// </summary>
		private Dictionary<c_kp, c_kp> cidMappings;
		private Dictionary<c_kp, string> unicodeMappings;
		/// <summary>
		/// Each item holds a start code, then a pair made of the end code and the CID assigned to
		/// the start code.
		/// </summary>
		private List<c_e<c_kp, c_e<c_kp, c_kp>>> cidRanges;
		private List<c_e<c_kp, c_kp>> codeSpaceRanges;
		/// <summary>
		/// Set only by the private constructor used for Identity. Its collections stay null, so
		/// mappings can be added only to instances made by the public constructor.
		/// </summary>
		private bool isIdentity;

		public static CMap Identity { get; private set; }

		static CMap()
		{
			Identity = new CMap(true);
		}

		public CMap()
		{
			this.codeSpaceRanges = new List<c_e<c_kp, c_kp>>();
			this.unicodeMappings = new Dictionary<c_kp, string>();
			this.cidMappings = new Dictionary<c_kp, c_kp>();
			this.cidRanges = new List<c_e<c_kp, c_e<c_kp, c_kp>>>();
		}

		private CMap(bool isIdentity)
		{
			this.isIdentity = isIdentity;
		}

		/// <summary>
		/// Consulted by the lookups when this map has no entry and the code lies in the other map's
		/// code space.
		/// </summary>
		public CMap UseCMap { get; set; }

		private c_kp ExtractCode(byte[] bytes, int offset, int length)
		{
			byte[] code = new byte[length];
			for (int i = 0; i < length; i++)
				code[i] = bytes[offset + i];
			return new c_kp(code);
		}

		private bool IsInCodeSpace(c_kp code)
		{
			foreach (c_e<c_kp, c_kp> range in this.codeSpaceRanges)
			{
				// A code must have the same byte count as the range start. So a one-byte code 0x41
				// never falls in a two-byte range from 0x0000 to 0xFFFF.
				if (code.BytesCount == range.Item1.BytesCount && range.Item1 <= code && code <= range.Item2)
				{
					return true;
				}
			}
			return false;
		}

		private c_kp FindCidInRanges(c_kp code)
		{
			foreach (c_e<c_kp, c_e<c_kp, c_kp>> range in this.cidRanges)
			{
				// Ranges are checked in the order they were added, and the first one that holds
				// the code wins. Item2.Item2 is the CID of the range start, and the code's offset
				// within the range is added to it.
				if (range.Item1 <= code && code <= range.Item2.Item1)
				{
					// For a range from 0x10 to 0x20 with start CID 100, code 0x15 maps to 100 + 21
					// - 16 = 105.
					return new c_kp(range.Item2.Item2.get_IntValue() + code.get_IntValue() - range.Item1.get_IntValue());
				}
			}
			return default(c_kp);
		}

		private c_e<string, c_kp> LookupUnicode(byte[] bytes, int offset, int length, bool checkCodeSpace = true)
		{
			// Returns an empty pair when the requested bytes run past the end of the input.
			if (offset + length > bytes.Length)
			{
				return new c_e<string, c_kp>();
			}
			c_kp code = ExtractCode(bytes, offset, length);
			string text;
			bool inCodeSpace = checkCodeSpace ? IsInCodeSpace(code) : true;
			if (inCodeSpace && this.unicodeMappings.TryGetValue(code, out text))
			{
				return new c_e<string, c_kp>(text, code);
			}
			if (UseCMap != null && UseCMap.IsInCodeSpace(code))
			{
				return UseCMap.LookupUnicode(bytes, offset, length, checkCodeSpace);
			}
			return new c_e<string, c_kp>();
		}

		/// <summary>
		/// Looks for an exact mapping first, then delegates to UseCMap, and only then falls back to
		/// this map's own ranges.
		/// </summary>
		private c_kp LookupCid(byte[] bytes, int offset, int length, bool checkCodeSpace = true)
		{
			if (offset + length > bytes.Length)
			{
				return default(c_kp);
			}
			c_kp code = ExtractCode(bytes, offset, length);
			c_kp cid;
			bool inCodeSpace = checkCodeSpace ? IsInCodeSpace(code) : true;
			if (inCodeSpace && this.cidMappings.TryGetValue(code, out cid))
			{
				return cid;
			}
			if (UseCMap != null && UseCMap.IsInCodeSpace(code))
			{
				return UseCMap.LookupCid(bytes, offset, length, checkCodeSpace);
			}
			return FindCidInRanges(code);
		}

		/// <summary>
		/// Splits the input into big-endian two-byte codes. An odd trailing byte is padded with a
		/// zero high byte, so bytes 01 02 03 become 0102 and 0003.
		/// </summary>
		private IList<c_kp> SplitIdentityCodes(byte[] bytes)
		{
			List<c_kp> codes = new List<c_kp>();
			for (int i = 0; i < bytes.Length; i += 2)
			{
				byte[] pair = new byte[2];
				if (i + 1 >= bytes.Length)
				{
					pair[0] = 0;
					pair[1] = bytes[i];
				}
				else
				{
					pair[0] = bytes[i];
					pair[1] = bytes[i + 1];
				}
				c_kp code = new c_kp(pair);
				codes.Add(code);
			}
			return codes;
		}

		private IEnumerable<c_e<string, c_kp>> DecodeIdentity(byte[] bytes)
		{
			// Reads the bytes as UTF-16 big-endian and yields one entry per UTF-16 char, each
			// paired with that char's value as its code.
			string text = Encoding.BigEndianUnicode.GetString(bytes, 0, bytes.Length);
			for (int i = 0; i < text.Length; i++)
			{
				yield return new c_e<string, c_kp>(text[i].ToString(), new c_kp((ushort)text[i]));
			}
		}

		internal void AddUnicodeMapping(c_kp code, string text)
		{
			// A later mapping for the same code replaces the earlier one.
			this.unicodeMappings[code] = text;
		}

		internal void AddCidMapping(c_kp code, int cid)
		{
			this.cidMappings[code] = new c_kp(cid);
		}

		internal void AddCidRange(c_kp start, c_kp end, int cid)
		{
			// Ranges are appended, so if two overlap, the one added first wins in FindCidInRanges.
			this.cidRanges.Add(new c_e<c_kp, c_e<c_kp, c_kp>>(start, new c_e<c_kp, c_kp>(end, new c_kp(cid))));
		}

		internal void AddCodeSpaceRange(c_kp start, c_kp end)
		{
			this.codeSpaceRanges.Add(new c_e<c_kp, c_kp>(start, end));
		}

		/// <summary>
		/// Tries lengths 1 to 4 at each position and takes the shortest one that has a mapping;
		/// bytes with no match are skipped one at a time. For example, with only the two-byte code
		/// 4142 mapped, input 41 42 fails at length 1, matches at length 2 and yields one entry.
		/// </summary>
		private IEnumerable<c_e<string, c_kp>> DecodeMapped(byte[] bytes)
		{
			int position = 0;
			while (position < bytes.Length)
			{
				bool found = false;
				for (int length = 1; length <= 4; length++)
				{
					// The code-space check is off here, so this map's own entries match at any
					// length. UseCMap is still used only for codes inside its code space.
					c_e<string, c_kp> entry = LookupUnicode(bytes, position, length, false);
					if (!entry.c_ffc43f19())
					{
						yield return entry;
						position += length;
						found = true;
						break;
					}
				}
				if (!found)
				{
					position++;
				}
			}
		}

		/// <summary>
		/// The identity map splits the input into two-byte codes. Other maps use the same
		/// shortest-match scan as DecodeMapped, where a length counts as found when the returned
		/// CID is not empty.
		/// </summary>
		public IList<c_kp> GetCids(byte[] bytes)
		{
			if (this.isIdentity)
			{
				return SplitIdentityCodes(bytes);
			}
			int position = 0;
			List<c_kp> cids = new List<c_kp>();
			while (position < bytes.Length)
			{
				c_kp cid;
				bool found = false;
				for (int length = 1; length <= 4; length++)
				{
					cid = LookupCid(bytes, position, length, false);
					if (!cid.IsEmpty)
					{
						cids.Add(cid);
						position += length;
						found = true;
						break;
					}
				}
				if (!found)
				{
					position++;
				}
			}
			return cids;
		}

		/// <summary>
		/// Both paths return lazily evaluated sequences, so decoding happens only as the caller
		/// enumerates.
		/// </summary>
		public IEnumerable<c_e<string, c_kp>> ToUnicode(byte[] bytes)
		{
			if (this.isIdentity)
			{
				return DecodeIdentity(bytes);
			}
			return DecodeMapped(bytes);
		}

		/// <summary>
		/// For the identity map, the first UTF-16 char of the code's bytes is taken. Otherwise this
		/// is a direct lookup with no code-space check or UseCMap fallback, and TryGetValue leaves
		/// text null when the code is absent.
		/// </summary>
		public string ToUnicode(c_kp code)
		{
			if (this.isIdentity)
			{
				c_e<string, c_kp> first = Enumerable.FirstOrDefault(DecodeIdentity(code.Bytes));
				if (first.c_ffc43f19())
				{
					return null;
				}
				return first.Item1;
			}
			string text;
			this.unicodeMappings.TryGetValue(code, out text);
			return text;
		}
	}
}
