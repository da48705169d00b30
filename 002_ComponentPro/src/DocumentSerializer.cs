using System.IO;
using System.Collections.Generic;
using ComponentPro.Documents.Filters;

internal class DocumentSerializer : ContentParserSerializerExt
{
	/// <summary>
	/// Initializes the class.
	/// </summary>
	/// <param name="stream">
	/// The stream to process.
	/// </param>
	public DocumentSerializer(PdfContentManager manager, Stream stream) : base(manager, stream)
	{
	}

	/// <summary>
	/// Reads the object that starts at the given position.
	/// </summary>
	/// <param name="position">Position of the object in the stream.</param>
	/// <returns>Read object, or null if the token does not start an object.</returns>
	public PdfPrimitive ReadObject(long position)
	{
		// Reads one token from the given position. Anything that does not start a value, such as a
		// keyword or null, returns null. The reader is left after the value.
		Reader.Seek(position, SeekOrigin.Begin);
		switch (Reader.Read())
		{
			case PdfPageToken.ArrayBegin:
				return ReadArray();
			case PdfPageToken.BooleanValue:
				return ReadBoolean();
			case PdfPageToken.DictionaryBegin:
				return ReadDictionary();
			case PdfPageToken.Integer:
				return ReadInteger();
			case PdfPageToken.Name:
				return ReadName();
			case PdfPageToken.Numeric:
				return ReadNumber();
			case PdfPageToken.StreamBytes:
				return ReadBytesToken();
			default:
				return null;
		}
	}

	/// <summary>
	/// Reads the offsets of the objects held in an object stream.
	/// </summary>
	/// <param name="count">Number of objects.</param>
	/// <param name="firstOffset">Offset of the first object.</param>
	/// <returns>Offsets of the objects.</returns>
	public int[] ReadObjectOffsets(int count, int firstOffset)
	{
		// The header of an object stream holds pairs of object number and offset. The offset is
		// relative to the first object. For example, count 2, firstOffset 20 and "5 0 7 14" give
		// [20, 34]. Fewer offsets come back if the file ends early.
		List<int> offsets = new List<int>();
		for (int index = 0; index < count && !Reader.EndOfFile; index++)
		{
			// Skips the object number of the pair.
			ReadReferenceInteger();
			int offset = ReadReferenceInteger();
			offsets.Add(offset + firstOffset);
		}

		return offsets.ToArray();
	}
}
