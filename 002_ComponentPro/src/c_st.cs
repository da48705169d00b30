using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// Reads the file: the cross-reference sections from startxref back through /Prev (tables with
/// their trailers, or cross-reference streams), and indirect objects at their offsets.
/// </summary>
internal class c_st
{
	private readonly c_ip manager;

	private readonly c_wt tokenizer;

	public c_st(c_ip manager, Stream stream)
	{
		this.manager = manager;
		this.tokenizer = new c_wt(stream);
	}

	/// <summary>
	/// Reads every cross-reference section. The newest section's trailer (or stream) is the one
	/// given; entries of newer sections hide those of older ones.
	/// </summary>
	public void c_38272b67(out c_ho crossReferenceTable, out c_si trailer, out c_we crossReferenceStream)
	{
		crossReferenceTable = null;
		trailer = null;
		crossReferenceStream = null;
		if (!tokenizer.c_160fc2b3())
		{
			throw new InvalidDataException("The file has no startxref: it is not a PDF file or it is damaged.");
		}
		// The first token is dropped. The one after it must be a number: the offset of the newest
		// section.
		tokenizer.c_cc99fcb5();
		if (tokenizer.c_cc99fcb5() != c_ee.b)
		{
			throw new InvalidDataException("The startxref offset is missing.");
		}
		// long.Parse throws if the offset is not a number or does not fit in a long.
		long offset = long.Parse(tokenizer.Result, CultureInfo.InvariantCulture);
		List<c_we> streams = new List<c_we>();
		List<byte[]> streamData = new List<byte[]>();
		// visited ends a /Prev chain that loops back on itself, and a negative offset ends the
		// walk.
		HashSet<long> visited = new HashSet<long>();
		while (offset >= 0 && visited.Add(offset))
		{
			if (offset >= tokenizer.Stream.Length)
			{
				throw new InvalidDataException("A cross-reference offset lies outside the file.");
			}
			tokenizer.c_8ae6c17e(offset, SeekOrigin.Begin);
			c_ee token = tokenizer.c_cc99fcb5();
			c_id dictionary;
			// A table starts with the keyword xref. A cross-reference stream starts with its
			// object number.
			if (token == c_ee.a && tokenizer.Result == "xref")
			{
				// All tables are read into one table object, newest first.
				if (crossReferenceTable == null)
				{
					crossReferenceTable = new c_ho();
				}
				ReadTable(crossReferenceTable);
				dictionary = ReadObject(tokenizer, manager) as c_id;
				if (dictionary == null)
				{
					throw new InvalidDataException("The trailer dictionary is missing.");
				}
				// Only the first (newest) trailer is kept. Older trailers are read only for their
				// Prev.
				if (trailer == null)
				{
					trailer = new c_si(manager);
					trailer.c_19c1ef09(dictionary);
				}
			}
			else if (token == c_ee.b)
			{
				// The section's stream data is read without decryption.
				c_sj entry = c_1ac20248(offset, false);
				c_ic stream = entry == null ? null : entry.get_Value() as c_ic;
				if (stream == null)
				{
					throw new InvalidDataException("The cross-reference section is damaged.");
				}
				c_we section = new c_we(manager);
				section.c_19c1ef09(entry);
				streams.Add(section);
				streamData.Add(stream.get_Data());
				dictionary = stream.get_Dictionary();
			}
			else
			{
				throw new InvalidDataException("The cross-reference section is damaged.");
			}
			int previous;
			// A trailer or stream without Prev ends the chain.
			offset = dictionary.c_1f5be4ff("Prev", out previous) ? previous : -1;
		}
		// streams runs newest first. They are merged from the oldest to the newest into
		// streams[0], which is returned.
		if (streams.Count > 0)
		{
			crossReferenceStream = streams[0];
			for (int i = streams.Count - 1; i >= 0; i--)
			{
				crossReferenceStream.c_7c1fedc5(streams[i], streamData[i]);
			}
		}
	}

	/// <summary>
	/// Reads the indirect object at the offset; with decrypt set, its stream data is decrypted.
	/// </summary>
	public c_sj c_1ac20248(long offset, bool decrypt)
	{
		// An offset outside the file gives null rather than an exception.
		if (offset < 0 || offset >= tokenizer.Stream.Length)
		{
			return null;
		}
		tokenizer.c_8ae6c17e(offset, SeekOrigin.Begin);
		if (tokenizer.c_cc99fcb5() != c_ee.b)
		{
			// An object starts with its header "number generation obj".
			throw new InvalidDataException("No object at offset " + offset + ".");
		}
		c_sj entry = new c_sj();
		entry.set_ObjectNumber(int.Parse(tokenizer.Result, CultureInfo.InvariantCulture));
		tokenizer.c_cc99fcb5();
		entry.set_GenerationNumber(int.Parse(tokenizer.Result, CultureInfo.InvariantCulture));
		if (tokenizer.c_cc99fcb5() != c_ee.a || tokenizer.Result != "obj")
		{
			throw new InvalidDataException("No object at offset " + offset + ".");
		}
		object value = ReadObject(tokenizer, manager);
		c_id dictionary = value as c_id;
		if (dictionary != null)
		{
			// A dictionary followed by the stream keyword is a stream. Otherwise the position is
			// put back, so the token read ahead is not lost.
			long position = tokenizer.Position;
			if (tokenizer.c_cc99fcb5() == c_ee.a && tokenizer.Result == "stream")
			{
				value = ReadStream(entry, dictionary, decrypt);
			}
			else
			{
				tokenizer.c_8ae6c17e(position, SeekOrigin.Begin);
			}
		}
		entry.set_Value(value);
		return entry;
	}

	/// <summary>
	/// Reads one value from the tokenizer: number, reference (n g R), name, string, array,
	/// dictionary, boolean or null. A keyword is given as its text.
	/// </summary>
	public static object ReadObject(c_su reader, c_ip manager)
	{
		c_ee token = reader.c_cc99fcb5();
		return ReadObject(reader, manager, token);
	}

	internal static object ReadObject(c_su reader, c_ip manager, c_ee token)
	{
		switch (token)
		{
			case c_ee.b:
			{
				// An integer may start a reference "n g R". The position is saved so that, when it
				// does not, the tokens read ahead are given back and only the integer is taken.
				int number = ParseInt(reader.Result);
				long position = reader.Position;
				if (reader.c_cc99fcb5() == c_ee.b)
				{
					int generation = ParseInt(reader.Result);
					if (reader.c_cc99fcb5() == c_ee.a && reader.Result == "R")
					{
						return new c_hz(number, generation);
					}
				}
				reader.c_8ae6c17e(position, SeekOrigin.Begin);
				return new c_ie(manager, number);
			}
			case c_ee.c:
			{
				double real;
				// Text that does not parse as a real gives 0.
				double.TryParse(reader.Result, NumberStyles.Float, CultureInfo.InvariantCulture, out real);
				return new c_ig(manager, real);
			}
			case c_ee.d:
				return new c_if(manager, reader.Result);
			case c_ee.i:
				return new c_ih(manager, reader.BytesToken);
			case c_ee.j:
				return new c_ib(manager, reader.Result == "true");
			case c_ee.l:
				return null;
			case c_ee.e:
			{
				c_ia array = new c_ia(manager);
				while (true)
				{
					token = reader.c_cc99fcb5();
					// Reaching the end of the data also ends the array, so a cut-off array is
					// returned with what was read.
					if (token == c_ee.f || token == c_ee.m || reader.EndOfFile && token == c_ee.g)
					{
						break;
					}
					array.Add(ReadObject(reader, manager, token));
				}
				return array;
			}
			case c_ee.k:
			{
				c_id dictionary = new c_id(manager);
				while (true)
				{
					token = reader.c_cc99fcb5();
					if (token == c_ee.n || token == c_ee.m || reader.EndOfFile && token == c_ee.g)
					{
						break;
					}
					if (token != c_ee.d)
					{
						throw new InvalidDataException("A dictionary key is not a name.");
					}
					string key = reader.Result;
					token = reader.c_cc99fcb5();
					// A key with no value before the closing token ends the dictionary, and that
					// key is dropped.
					if (token == c_ee.n)
					{
						break;
					}
					dictionary.set_Item(key, ReadObject(reader, manager, token));
				}
				return dictionary;
			}
			case c_ee.m:
				throw new InvalidDataException("Unexpected end of the data.");
			default:
				// Keywords such as obj, R or stream come back as their text.
				return reader.Result;
		}
	}

	private static int ParseInt(string text)
	{
		long value;
		// Text that does not parse gives 0.
		long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
		// a 32-bit flag word written unsigned (/P 4294963392) keeps its bits
		if (value > int.MaxValue && value <= uint.MaxValue)
		{
			return unchecked((int)(uint)value);
		}
		// Other values are clamped to the int range: 5000000000 gives int.MaxValue.
		return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, value));
	}

	private c_ic ReadStream(c_sj entry, c_id dictionary, bool decrypt)
	{
		// the keyword is followed by CR LF or LF, which the tokenizer gives as one LF
		if (tokenizer.c_8ae6c181(0) == 10)
		{
			tokenizer.c_19bbef13();
		}
		// This is where the stream data begins.
		long start = tokenizer.Position;
		int length;
		object lengthValue = dictionary.get_Item("Length");
		// Reading an indirect Length moves the tokenizer, so the position is restored afterwards.
		// length starts at -1, so an unresolved reference falls back to the scan below.
		if (lengthValue is c_hz)
		{
			length = -1;
			c_sj lengthEntry = manager.c_d5123d2b((c_hz)lengthValue, false);
			if (lengthEntry != null)
			{
				c_hb.c_50fab639(lengthEntry.get_Value(), out length);
			}
			tokenizer.c_8ae6c17e(start, SeekOrigin.Begin);
		}
		else if (!c_hb.c_50fab639(lengthValue, out length))
		{
			length = -1;
		}
		// A missing, negative or too-long Length falls back to scanning for endstream.
		if (length < 0 || start + length > tokenizer.Stream.Length)
		{
			length = FindEndStream(start);
			tokenizer.c_8ae6c17e(start, SeekOrigin.Begin);
		}
		byte[] data = tokenizer.c_83a9150a(length);
		if (decrypt)
		{
			// The entry is passed along, so decryption can use its object and generation numbers.
			data = manager.c_19d0fbca(entry, data);
		}
		return new c_ic(manager, dictionary, data);
	}

	/// <summary>The length of stream data without a valid /Length: up to "endstream".</summary>
	private int FindEndStream(long start)
	{
		Stream stream = tokenizer.Stream;
		stream.Seek(start, SeekOrigin.Begin);
		byte[] rest = c_eu.c_119d55c6(stream);
		byte[] marker = System.Text.Encoding.ASCII.GetBytes("endstream");
		// Only the first occurrence of endstream counts.
		for (int i = 0; i + marker.Length <= rest.Length; i++)
		{
			int j = 0;
			while (j < marker.Length && rest[i + j] == marker[j])
			{
				j++;
			}
			if (j == marker.Length)
			{
				int end = i;
				// The end of line before endstream is not data, whether it is LF, CR LF or a lone
				// CR. For "...x\r\nendstream" found at i, the length is i - 2.
				if (end > 0 && rest[end - 1] == 10)
				{
					end--;
				}
				if (end > 0 && rest[end - 1] == 13)
				{
					end--;
				}
				return end;
			}
		}
		throw new InvalidDataException("A stream has no end.");
	}

	private void ReadTable(c_ho table)
	{
		while (true)
		{
			long position = tokenizer.Position;
			c_ee token = tokenizer.c_cc99fcb5();
			if (token != c_ee.b)
			{
				if (token == c_ee.a && tokenizer.Result == "trailer")
				{
					return;
				}
				throw new InvalidDataException("The cross-reference table is damaged.");
			}
			// Each subsection gives the first object number and a count, followed by count entries
			// of offset, generation and a keyword.
			int first = ParseInt(tokenizer.Result);
			if (tokenizer.c_cc99fcb5() != c_ee.b)
			{
				throw new InvalidDataException("The cross-reference table is damaged.");
			}
			int count = ParseInt(tokenizer.Result);
			for (int i = 0; i < count; i++)
			{
				tokenizer.c_cc99fcb5();
				// long.Parse throws on an entry offset that is not a number.
				long offset = long.Parse(tokenizer.Result, CultureInfo.InvariantCulture);
				tokenizer.c_cc99fcb5();
				int generation = ParseInt(tokenizer.Result);
				tokenizer.c_cc99fcb5();
				// Only entries marked n are recorded as in use. Any other keyword is recorded as
				// not in use.
				table.c_5c5b3d4e(first + i, offset, generation, tokenizer.Result == "n");
			}
		}
	}
}
