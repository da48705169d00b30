/*
 * Locates and loads the cross-reference data of a PDF file and reads indirect objects, with
 * optional decryption. EnumerateXRefEntries starts from the startxref offset and follows either a
 * classic xref table with its trailer chain or a chain of cross-reference streams. It collects
 * entries in fields and copies them to the out parameters at the end. ReadIndirectObject seeks to
 * an object, parses it and restores the reader position, so it can be called in the middle of
 * other reading. Stream keywords are handled either by the ProcessToken hook, without decryption,
 * or by the entry-aware Parse, which decrypts strings and stream data for the owning object.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ComponentPro.Documents.Filters;

/// <summary>
/// Implements reading of xref section.
/// </summary>
internal class DocumentSerializerExt : ContentParserSerializerExt
{
	/// <summary>
	/// Set by ReadCrossReferenceStreams to the first cross-reference stream section read; every
	/// later section in the Prev chain is loaded into this same object.
	/// </summary>
	private PdfCrossReferenceSection _crossReferenceSection;
	/// <summary>
	/// Created only when the file has a classic xref table; older tables reached through Prev add
	/// their entries to this same table.
	/// </summary>
	private PdfCrossReferenceTable _crossReferenceTable;
	/// <summary>
	/// Trailer of the newest classic table; the trailers of older tables are parsed only to follow
	/// Prev.
	/// </summary>
	private PdfTrailer _trailer;

	/// <summary>
	/// Initializes the class.
	/// </summary>
	/// <param name="stream">
	/// The stream to process.
	/// </param>
	public DocumentSerializerExt(PdfContentManager manager, Stream stream)
		: base(manager, stream)
	{
	}

	/// <summary>
	/// Reads the indirect object that starts at the given position.
	/// </summary>
	/// <param name="position">Position in stream that contains definition of the object.</param>
	/// <param name="decrypt">Whether strings and streams of the object are decrypted.</param>
	/// <returns>Indirect object.</returns>
	public PdfIndirectObject ReadIndirectObject(long position, bool decrypt)
	{
		// -1 is the value ReadReferenceInteger and ReadLongInteger return when an integer is
		// missing.
		if (position == -1)
			return null;

		PdfIndirectObject indirectObject = new PdfIndirectObject();
		// Saved so that the caller's reading position is restored after the object is read.
		long currentPosition = Reader.Position;

		Reader.Seek(position, SeekOrigin.Begin);
		// The object header is "n g obj": the two integers come first, then the next Read skips
		// the obj keyword.
		indirectObject.ObjectNumber = ReadReferenceInteger();
		indirectObject.GenerationNumber = ReadReferenceInteger();
		Reader.Read();

		var parameters = decrypt ? Parse(indirectObject, PdfPageToken.ObjectEnd) : Parse(PdfPageToken.ObjectEnd);
		// Only the first value before the object end is kept as the object's value.
		indirectObject.Value = parameters[0];

		Reader.Seek(currentPosition, SeekOrigin.Begin);

		return indirectObject;
	}

	/// <summary>
	/// Reads cross reference table or cross reference streams.
	/// </summary>
	/// <param name="crossReferenceTable">Cross reference table.</param>
	/// <param name="trailer">Trailer of the cross reference table.</param>
	/// <param name="crossReferenceSection">Cross reference stream section.</param>
	public void EnumerateXRefEntries(out PdfCrossReferenceTable crossReferenceTable, out PdfTrailer trailer, out PdfCrossReferenceSection crossReferenceSection)
	{
		crossReferenceSection = null;
		crossReferenceTable = null;
		trailer = null;

		Reader.MoveToStartXref();

		Reader.SkipLine();

		long xrefPosition = ReadLongInteger();

		// No offset was found, so all out parameters stay null.
		if (xrefPosition == -1)
			return;

		Reader.Seek(xrefPosition, SeekOrigin.Begin);
		if (Reader.Read() == PdfPageToken.XrefKeyword)
		{
			_crossReferenceTable = new PdfCrossReferenceTable();
			_trailer = ReadCrossReferenceTable(xrefPosition);

			// Hybrid file: a classic table whose trailer also points at a cross-reference stream;
			// both are read.
			if (_trailer.XRefStm != null)
			{
				ReadCrossReferenceStreams(_trailer.XRefStm.Value);
			}
		}
		else
		{
			// Anything other than the xref keyword at the offset is treated as the start of a
			// cross-reference stream object.
			ReadCrossReferenceStreams(xrefPosition);
		}

		crossReferenceSection = _crossReferenceSection;
		crossReferenceTable = _crossReferenceTable;
		trailer = _trailer;
	}

	public PdfDictionary ReadDictionary(PdfIndirectObject entry)
	{
		if (Reader.TokenType == PdfPageToken.DictionaryBegin)
		{
			var dictionary = new PdfDictionary(ContentManager);

			var parameters = Parse(entry, PdfPageToken.DictionaryEnd);
			dictionary.Parse(parameters);
			return dictionary;
		}

		return null;
	}

	/// <summary>
	/// Processes non standard tokens.
	/// </summary>
	/// <param name="token">Token to process.</param>
	/// <param name="stack"> Stack of parameters.</param>
	protected override void ProcessToken(PdfPageToken token, Stack<object> stack)
	{
		switch (token)
		{
			case PdfPageToken.Stream:
				// The dictionary parsed just before the stream keyword is on top of the stack and
				// is replaced by the PdfStream that owns it. No decryption happens on this path.
				stack.Push(ReadStream(stack.Pop() as PdfDictionary));
				break;
		}
	}

	/// <summary>
	/// Parses tokens until token is found.
	/// </summary>
	/// <param name="entry">Indirect object whose strings and streams are decrypted.</param>
	/// <param name="token">Token.</param>
	/// <returns>Parameters before found token.</returns>
	protected object[] Parse(PdfIndirectObject entry, PdfPageToken token)
	{
		// Uses the same stack scheme as the base Parse, with three differences. Strings, arrays,
		// dictionaries and streams are decrypted for entry. End of input is checked before each
		// read. Unlisted tokens, comments included, are ignored without calling ProcessToken.
		Stack<object> stack = new Stack<object>();

		while (!Reader.EndOfFile)
		{
			var startToken = Reader.Read();
			
			if (startToken == token)
				break;

			switch (startToken)
			{
				case PdfPageToken.ArrayBegin:
					stack.Push(ReadArray(entry));
					break;
				case PdfPageToken.BooleanValue:
					stack.Push(ReadBoolean());
					break;
				case PdfPageToken.Numeric:
					stack.Push(ReadNumber());
					break;
				case PdfPageToken.DictionaryBegin:
					stack.Push(ReadDictionary(entry));
					break;
				case PdfPageToken.StreamBytes:
					stack.Push(ReadBytesToken(entry));
					break;
				case PdfPageToken.Integer:
					stack.Push(ReadInteger());
					break;
				case PdfPageToken.Name:
					stack.Push(ReadName());
					break;
				case PdfPageToken.Null:
					stack.Push(null);
					break;
				case PdfPageToken.Reference:
					int generationNumber = ((PdfInteger)stack.Pop()).Value;
					int objectNumber = ((PdfInteger)stack.Pop()).Value;
					stack.Push(ReadCompressedEntry(objectNumber, generationNumber));
					break;
				case PdfPageToken.Stream:
					stack.Push(ReadStream(entry, stack.Pop() as PdfDictionary));
					break;
			}
		}

		int index = stack.Count - 1;
		var result = new object[index + 1];
		while (index >= 0)
		{
			result[index] = stack.Pop();
			--index;
		}

		return result;
	}

	private long ReadLongInteger()
	{
		// Returns -1 when the next token is not an integer; EnumerateXRefEntries relies on this to
		// detect a missing offset.
		if (Reader.Read() == PdfPageToken.Integer)
		{
			long value;
			long.TryParse(Reader.Result, out value);
			return value;
		}

		return -1;
	}

	private PdfDictionary ReadTrailerDictionary()
	{
		// Advances onto the dictionary start token so that ReadDictionary's current-token check
		// succeeds.
		Reader.Read();
		return ReadDictionary();
	}

	private byte[] ReadStreamContent(long position, int length)
	{
		PdfContentSearcher contentSearcher = null;
		try
		{
			// Length is trusted only if an endstream token sits right after it. For data at 500
			// with Length 120, the token at 620 must be endstream; otherwise the searcher scans
			// from 500 for the endstream text.
			Reader.Seek(position + length, SeekOrigin.Begin);
			if (Reader.Read() == PdfPageToken.EndStream)
			{
				contentSearcher = new PdfContentSearcher(Reader.Stream, position, length);
			}
			else
			{
				contentSearcher = new PdfContentSearcher(Reader.Stream, position, "endstream");
			}

			return Reader.Read(position, contentSearcher);
		}
		finally
		{
			// Disposed even when reading throws.
			if (contentSearcher != null)
				contentSearcher.Dispose();
		}
	}

	/// <summary>
	/// Reads stream and decrypts its data for the given indirect object.
	/// </summary>
	private PdfStream ReadStream(PdfIndirectObject entry, PdfDictionary dictionary)
	{
		int length;
		PdfStream stream = new PdfStream();
		stream.Dictionary = dictionary;
		// If Length is absent or wrong, the check in ReadStreamContent usually fails and the
		// endstream search is used instead.
		stream.Dictionary.TryGetValue("Length", out length);
		// Skips the rest of the stream keyword line so that Position is the first data byte.
		Reader.SkipLine();
		long position = Reader.Position;
		byte[] data = ReadStreamContent(position, length);

		if (!stream.HasFilter)
		{
			// Decryption always comes before filter decoding, so filters work on the decrypted
			// bytes.
			stream.Data = ContentManager.DecryptStream(entry, data);
		}
		else
		{
			PdfName[] filterNames = FiltersManager.GetFilterNames(ContentManager, stream.Dictionary);
			DecodeParameters[] filterParameters = FiltersManager.GetFilterParameters(ContentManager, stream.Dictionary);
			stream.Data = FiltersManager.Decode(stream.Dictionary, filterNames, ContentManager.DecryptStream(entry, data), filterParameters);
		}

		// Advances past the next token, expected to be endstream, so the enclosing Parse resumes
		// after the stream.
		Reader.Read();
		return stream;
	}

	/// <summary>
	/// Reads stream.
	/// </summary>
	/// <returns>Stream object.</returns>
	private PdfStream ReadStream(PdfDictionary dictionary)
	{
		int length;
		PdfStream stream = new PdfStream();
		stream.Dictionary = dictionary;
		stream.Dictionary.TryGetValue("Length", out length);
		Reader.SkipLine();
		long position = Reader.Position;
		byte[] data = ReadStreamContent(position, length);

		if (!stream.HasFilter)
		{
			// This path has no decryption; the bytes are kept or filter-decoded as read.
			stream.Data = data;
		}
		else
		{
			PdfName[] filterNames = FiltersManager.GetFilterNames(ContentManager, stream.Dictionary);
			DecodeParameters[] filterParameters = FiltersManager.GetFilterParameters(ContentManager, stream.Dictionary);
			stream.Data = FiltersManager.Decode(stream.Dictionary, filterNames, data, filterParameters);
		}

		Reader.Read();
		return stream;
	}

	private PdfBytesToken ReadBytesToken(PdfIndirectObject entry)
	{
		if (Reader.TokenType == PdfPageToken.StreamBytes)
		{
			// String bytes are decrypted with the owning object before wrapping.
			return new PdfBytesToken(ContentManager, ContentManager.DecryptString(entry, Reader.BytesToken));
		}

		return null;
	}

	private PdfArray ReadArray(PdfIndirectObject entry)
	{
		if (Reader.TokenType == PdfPageToken.ArrayBegin)
		{
			PdfArray contentArray = new PdfArray(ContentManager);
			var parameters = Parse(entry, PdfPageToken.ArrayEnd);
			contentArray.Parse(parameters);
			return contentArray;
		}

		return null;
	}

	private PdfCrossReferenceTableEntry ReadCrossReferenceTableEntry()
	{
		string line = Reader.ReadLine();
		// For the entry line "0000000017 00000 n", part 0 is the byte offset (17), part 1 is the
		// generation (0) and part 2 is the type; only "f" means free, and anything else counts as
		// in use.
		string[] parts = line.Split(new char[] { ' ' });

		int offset;
		int generationNumber;
		int.TryParse(parts[0], out offset);
		int.TryParse(parts[1], out generationNumber);

		PdfCrossReferenceTableEntry entry = new PdfCrossReferenceTableEntry();
		entry.Field2 = offset;
		entry.Field3 = generationNumber;
		entry.Type = parts[2] == "f" ? PdfCrossReferenceEntryType.Free : PdfCrossReferenceEntryType.InUse;
		return entry;
	}

	/// <summary>
	/// Reads cross reference table of pdf 1.4 or older and its trailer.
	/// </summary>
	/// <param name="position">Position of the table.</param>
	/// <returns>Trailer of the table.</returns>
	private PdfTrailer ReadCrossReferenceTable(long position)
	{
		return ReadCrossReferenceTable(position, new HashSet<long>());
	}

	private PdfTrailer ReadCrossReferenceTable(long position, HashSet<long> visitedPositions)
	{
		// A position already seen ends the Prev chain and returns null, so a chain that loops
		// cannot recurse forever.
		if (!visitedPositions.Add(position))
			return null;

		Reader.Seek(position, SeekOrigin.Begin);

		PdfPageToken token;
		if ((token = Reader.Read()) == PdfPageToken.XrefKeyword)
		{
			// Each subsection header is "first count": the loop's Read lands on first, ReadInteger
			// converts that current token and ReadReferenceInteger reads count. For "0 6", entries
			// for objects 0 to 5 follow, one line each.
			while ((token = Reader.Read()) == PdfPageToken.Integer)
			{
				int firstObjectNumber = ReadInteger().Value;
				int count = ReadReferenceInteger();
				// Moves past the header line so that each ReadLine returns one entry.
				Reader.SkipLine();

				for (int index = 0; index < count; index++)
				{
					_crossReferenceTable.Add(firstObjectNumber + index, ReadCrossReferenceTableEntry());
				}
			}
		}

		// The loop exits on the first non-integer token, and a trailer is read only if that token
		// is the trailer keyword.
		if (token == PdfPageToken.TrailerKeyword)
		{
			PdfDictionary trailerDictionary = ReadTrailerDictionary();
			PdfTrailer trailer = new PdfTrailer(ContentManager);
			trailer.Parse(trailerDictionary);

			if (trailer.Prev != null)
			{
				// Older tables are merged into the same table; their trailer is dropped, and only
				// the newest one is returned.
				ReadCrossReferenceTable(trailer.Prev.Value, visitedPositions);
			}

			return trailer;
		}

		return null;
	}

	private void ReadCrossReferenceStreams(long position)
	{
		byte[] xrefData;

		EnumerateCrossReferenceTable(position, out _crossReferenceSection, out xrefData);
		var currentSection = _crossReferenceSection;

		// Every section, the first included, is loaded into the first section object, which ends
		// up holding the whole chain.
		_crossReferenceSection.InitializeTable(currentSection, xrefData);
		// Seeded with the first position so that a Prev pointing back to it stops the loop.
		var visitedPositions = new HashSet<long> { position };
		while (currentSection.Prev != null && visitedPositions.Add(currentSection.Prev.Value))
		{
			EnumerateCrossReferenceTable(currentSection.Prev.Value, out currentSection, out xrefData);
			_crossReferenceSection.InitializeTable(currentSection, xrefData);
		}
	}

	private void EnumerateCrossReferenceTable(long position, out PdfCrossReferenceSection section, out byte[] xrefData)
	{
		section = new PdfCrossReferenceSection(ContentManager);
		// Read without decryption; the cast that follows assumes the object is a stream.
		PdfIndirectObject indirectObject = ReadIndirectObject(position, false);
		PdfStream objectStream = (PdfStream)indirectObject.Value;

		section.Parse(indirectObject);
		xrefData = objectStream.Data;
	}
}
