/*
 * Reads PDF file syntax from a PdfDocumentReader and turns its tokens into typed primitives such
 * as PdfInteger, PdfName, PdfArray and PdfDictionary, all bound to one PdfContentManager. Parse
 * gathers values on a stack until a terminator token. It combines two integers and a reference
 * token into a PdfCompressedEntry and hands any other token kind to the ProcessToken hook, which
 * subclasses override. Each Read method checks the reader's current token, so it must be called
 * right after that token was read.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using ComponentPro.Documents.Filters;

internal class ContentParserSerializerExt
{
	private PdfDocumentReader _reader;
	private PdfContentManager _contentManager;

	/// <summary>
	/// Initializes the class.
	/// </summary>
	/// <param name="stream">
	/// The stream to process.
	/// </param>
	public ContentParserSerializerExt(PdfContentManager manager, Stream stream)
	{
		// The reader wraps the given stream; subclasses seek and read through this one instance.
		Reader = new PdfDocumentReader(stream);
		ContentManager = manager;
	}

	internal PdfDocumentReader Reader
	{
		get
		{
			return _reader;
		}
		private set
		{
			_reader = value;
		}
	}

	protected PdfContentManager ContentManager
	{
		get
		{
			return _contentManager;
		}
		private set
		{
			_contentManager = value;
		}
	}

	/// <summary>
	/// Creates an entry that refers to the object with the given numbers.
	/// </summary>
	/// <param name="field1">Object number.</param>
	/// <param name="field2">Generation number.</param>
	/// <returns>Created entry.</returns>
	public object ReadCompressedEntry(int field1, int field2)
	{
		var newRecord = new PdfCompressedEntry();
		newRecord.GenerationNumber = field2;
		newRecord.ObjectNumber = field1;
		return newRecord;
	}

	public PdfBoolean ReadBoolean()
	{
		if (Reader.TokenType == PdfPageToken.BooleanValue)
		{
			// Only the exact text "true" is true; anything else is false.
			return new PdfBoolean(ContentManager, Reader.Result == "true");
		}

		return null;
	}

	public PdfInteger ReadInteger()
	{
		if (Reader.TokenType == PdfPageToken.Integer)
		{
			int integerValue;
			// Text that fails to parse becomes 0.
			int.TryParse(Reader.Result, out integerValue);
			return new PdfInteger(ContentManager, integerValue);
		}

		return null;
	}

	public PdfNumeric ReadNumber()
	{
		if (Reader.TokenType == PdfPageToken.Numeric)
		{
			double value;
			double.TryParse(Reader.Result, System.Globalization.NumberStyles.Any,
				System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out value);
			return new PdfNumeric(ContentManager, value);
		}

		return null;
	}

	public PdfName ReadName()
	{
		if (Reader.TokenType == PdfPageToken.Name)
		{
			return new PdfName(ContentManager, Reader.Result);
		}

		return null;
	}

	public PdfBytesToken ReadBytesToken()
	{
		if (Reader.TokenType == PdfPageToken.StreamBytes)
		{
			return new PdfBytesToken(ContentManager, Reader.BytesToken);
		}

		return null;
	}

	public PdfArray ReadArray()
	{
		if (Reader.TokenType == PdfPageToken.ArrayBegin)
		{
			PdfArray contentArray = new PdfArray(ContentManager);
			var parameters = Parse(PdfPageToken.ArrayEnd);
			contentArray.Parse(parameters);
			return contentArray;
		}

		return null;
	}

	public PdfDictionary ReadDictionary()
	{
		if (Reader.TokenType == PdfPageToken.DictionaryBegin)
		{
			PdfDictionary dictionary = new PdfDictionary(ContentManager);
			var parameters = Parse(PdfPageToken.DictionaryEnd);
			dictionary.Parse(parameters);
			return dictionary;
		}

		return null;
	}

	/// <summary>
	/// Unlike ContentParser.Parse, values are wrapped in primitive objects and comments are
	/// skipped. End of input ends the run with what has been gathered so far instead of discarding
	/// it.
	/// </summary>
	protected object[] Parse(PdfPageToken token)
	{
		Stack<object> stack = new Stack<object>();
		
		PdfPageToken startToken;
		while ((startToken = Reader.Read()) != token)
		{
			switch (startToken)
			{
				case PdfPageToken.ArrayBegin:
					stack.Push(ReadArray());
					break;
				case PdfPageToken.BooleanValue:
					stack.Push(ReadBoolean());
					break;
				case PdfPageToken.Numeric:
					stack.Push(ReadNumber());
					break;
				case PdfPageToken.DictionaryBegin:
					stack.Push(ReadDictionary());
					break;
				case PdfPageToken.StreamBytes:
					stack.Push(ReadBytesToken());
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
					// References arrive as "obj gen R": for "12 0 R" the stack holds 12 then 0, so
					// the first pop gives generation 0 and the second gives object number 12. Both
					// must be PdfInteger, or the cast throws.
					int generationNumber = ((PdfInteger)stack.Pop()).Value;
					int objectNumber = ((PdfInteger)stack.Pop()).Value;
					stack.Push(ReadCompressedEntry(objectNumber, generationNumber));
					break;
				case PdfPageToken.Comment:
					break;
				default:
					// Token kinds not handled here are offered to subclasses; the base version
					// ignores them.
					ProcessToken(startToken, stack);
					break;
			}

			if (Reader.EndOfFile)
			{
				break;
			}
		}

		// An empty stack gives index -1 and an empty array; otherwise popping into descending
		// slots restores source order.
		int index = stack.Count - 1;
		var result = new object[index + 1];
		while (index >= 0)
		{
			result[index] = stack.Pop();
			--index;
		}
		return result;
	}

	protected int ReadReferenceInteger()
	{
		// Reads the next token itself, unlike the Read methods above. Returns -1 when that token
		// is not an integer, and 0 when it is an integer but fails to parse.
		if (Reader.Read() == PdfPageToken.Integer)
		{
			int referenceInteger;
			int.TryParse(Reader.Result, out referenceInteger);
			return referenceInteger;
		}

		return -1;
	}

	/// <summary>
	/// Hook for extra token kinds; it receives the live stack so it can pop operands and push a
	/// result.
	/// </summary>
	protected virtual void ProcessToken(PdfPageToken token, Stack<object> stack)
	{
	}
}
