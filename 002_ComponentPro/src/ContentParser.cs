/*
 * Turns a page content stream into a tree of drawn content. A reader yields tokens, Parse collects
 * the operands in front of each operator, and ProcessOperation maps that operator onto a
 * PdfContentContainer, which tracks path, text and graphics state. Painting operators return
 * containers, and AddContainer attaches each one to whichever clipping container the graphics
 * state holds at that moment, so clip and save/restore operators decide where later output lands.
 * Font, XObject, color space and graphics-state names are resolved through the supplied
 * PdfResources. Inline images are read in place by re-entering the parser in inline mode and then
 * reading raw bytes up to the closing marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ComponentPro.Drawing;
using ComponentPro.Documents.Filters;

/// <summary>
/// Meant for one content buffer: the reader and the container are created once in the constructor
/// and are consumed by ParseContent, which does not reset them.
/// </summary>
internal class ContentParser
{
	/// <summary>
	/// Shared with every primitive the parser creates (dictionaries, arrays, names, byte tokens)
	/// and with the container.
	/// </summary>
	private readonly PdfContentManager _contentManager;
	/// <summary>
	/// Single token source: ParseContent, Parse and BeginInlineImage all advance this same reader,
	/// so their calls must stay in sequence.
	/// </summary>
	private readonly PdfContentReader _reader;
	/// <summary>
	/// Holds the current path, text state and graphics state, including the clipping container that
	/// receives drawn output.
	/// </summary>
	private readonly PdfContentContainer _container;
	/// <summary>
	/// Lookup for named operands; standard color space names never reach it (see GetColorSpace).
	/// </summary>
	private readonly PdfResources _contentResources;

	/// <summary>
	/// Same as the four-argument constructor, then replaces the starting brush of the graphics
	/// state.
	/// </summary>
	public ContentParser(PdfContentManager contentManager, byte[] contentBuffer, Rect mediaBox, PdfResources contentResources, PdfBrush brush)
		: this(contentManager, contentBuffer, mediaBox, contentResources)
	{
		// Must run after the chained constructor, because the container it writes to is created
		// there.
		_container.GraphicsState.Brush = brush;
	}

	public ContentParser(PdfContentManager contentManager, byte[] contentBuffer, Rect mediaBox, PdfResources contentResources)
	{
		_contentManager = contentManager;
		_contentResources = contentResources;
		_reader = new PdfContentReader(contentBuffer);
		_container = new PdfContentContainer(_contentManager, mediaBox);
	}

	/// <summary>
	/// Works one operator at a time until the reader reports end of input. The returned list holds
	/// only the root clipping container, captured before any operator runs; everything drawn is
	/// reached through it, because AddContainer appends into the clipping container that is current
	/// at the time.
	/// </summary>
	public IEnumerable<PdfGraphicsClippingBasedContainer> ParseContent()
	{
		var containers = new List<PdfGraphicsClippingBasedContainer>();

		// Captured while the graphics state still holds the initial clipping container; the cast
		// assumes that container is a PdfGraphicsClippingBasedContainer.
		containers.Add((PdfGraphicsClippingBasedContainer)_container.GraphicsState.ClippingContainer);
		while (true)
		{
			// Parse stops at the Below token, which ends an operand run; the reader's Result then
			// holds the operator text used below.
			var parameters = Parse(PdfPageToken.Below);

			// Operands still pending at end of input are dropped rather than applied.
			if (_reader.TokenType == PdfPageToken.Eof)
				break;

			// Example: for "10 20 m", parameters is [10, 20] and Result is the move-to operator.
			ProcessOperation(_reader.Result, parameters);
		}

		return containers;

	}

	#region Token handling functions

	/// <summary>
	/// Content-stream mode: names are kept as read, without re-encoding.
	/// </summary>
	private object[] Parse(PdfPageToken token)
	{
		return Parse(token, false);
	}

	/// <summary>
	/// Collects values until the terminator token. That is Below for operator runs and ArrayEnd or
	/// DictionaryEnd for nested structures, which recurse through ReadArray and ReadDictionary and
	/// consume their own terminators. Token kinds not listed in the switch are skipped.
	/// isStreamInline is passed down so that nested names inside an inline-image dictionary are
	/// re-encoded too.
	/// </summary>
	private object[] Parse(PdfPageToken token, bool isStreamInline)
	{
		Stack<object> stack = new Stack<object>();

		PdfPageToken startToken;
		while ((startToken = _reader.Read()) != token)
		{
			switch (startToken)
			{
				case PdfPageToken.ArrayBegin:
					stack.Push(ReadArray(isStreamInline));
					continue;
				case PdfPageToken.BooleanValue:
					stack.Push(ReadBoolean());
					continue;
				case PdfPageToken.Numeric:
					stack.Push(ReadNumber());
					continue;
				case PdfPageToken.DictionaryBegin:
					stack.Push(ReadDictionary(isStreamInline));
					continue;
				case PdfPageToken.StreamBytes:
					stack.Push(ReadBytesToken());
					continue;
				case PdfPageToken.Integer:
					stack.Push(ReadInteger());
					continue;
				case PdfPageToken.Name:
					stack.Push(ReadName(isStreamInline));
					continue;
				case PdfPageToken.Null:
					stack.Push(null);
					continue;
				// End of input inside any run discards everything gathered so far, so a partly
				// read array or dictionary comes back empty.
				case PdfPageToken.Eof:
					return new object[] { };
			}
		}

		if (stack.Count == 0)
			return new object[] { };

		// Popping yields the newest value first, so filling from the top index down restores
		// source order: pushes 1, 2, 3 pop as 3, 2, 1 into slots 2, 1, 0, giving [1, 2, 3].
		int index = stack.Count - 1;
		var result = new object[index + 1];
		while (index >= 0)
		{
			result[index] = stack.Pop();
			--index;
		}
		return result;
	}

	/// <summary>
	/// Returns null unless the reader sits on a dictionary start; otherwise the nested Parse reads
	/// up to DictionaryEnd and hands the flat list of keys and values to PdfDictionary.Parse.
	/// </summary>
	private PdfDictionary ReadDictionary(bool isStreamInline)
	{
		if (_reader.TokenType == PdfPageToken.DictionaryBegin)
		{
			var dictionary = new PdfDictionary(_contentManager);

			var dictionaryParameters = Parse(PdfPageToken.DictionaryEnd, isStreamInline);
			dictionary.Parse(dictionaryParameters);

			return dictionary;
		}

		return null;
	}

	private bool ReadBoolean()
	{
		// Only the exact text "true" gives true; any other text gives false.
		return _reader.Result == "true";
	}

	private int ReadInteger()
	{
		int integerValue;
		// A failed parse leaves 0, so a malformed integer becomes 0 without an error.
		int.TryParse(_reader.Result, out integerValue);

		return integerValue;
	}

	private double ReadNumber()
	{
		double value;
		// Invariant culture keeps "." as the decimal separator whatever the current locale, so
		// "0.5" reads as 0.5; a failed parse yields 0.
		double.TryParse(_reader.Result, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out value);
		return value;
	}

	private PdfBytesToken ReadBytesToken()
	{
		if (_reader.TokenType == PdfPageToken.StreamBytes)
		{
			return new PdfBytesToken(_contentManager, _reader.BytesToken);
		}

		return null;
	}

	private PdfName ReadName(bool isStreamInline)
	{
		if (_reader.TokenType == PdfPageToken.Name)
		{

			// Inside inline-image dictionaries the name text passes through
			// PdfNameDecoder.EncodeName before wrapping; elsewhere the text is used as read.
			return isStreamInline ? new PdfName(_contentManager, PdfNameDecoder.EncodeName(_reader.Result)) : new PdfName(_contentManager, _reader.Result);
		}

		return null;
	}

	/// <summary>
	/// Recurses until ArrayEnd, the same way ReadDictionary does, and lets PdfArray.Parse take the
	/// operand list; returns null if the current token is not an array start.
	/// </summary>
	private PdfArray ReadArray(bool isStreamInline)
	{
		if (_reader.TokenType == PdfPageToken.ArrayBegin)
		{
			PdfArray contentArray = new PdfArray(_contentManager);

			var arrayParameters = Parse(PdfPageToken.ArrayEnd, isStreamInline);
			contentArray.Parse(arrayParameters);

			return contentArray;
		}

		return null;
	}
	#endregion

	#region Low-level operation handling

	/// <summary>
	/// Content operations processing.
	/// </summary>
	private void ProcessOperation(string op, object[] parameters)
	{
		// Any exception thrown while handling one operator (wrong operand type, too few operands,
		// null lookup) is caught and discarded. That operator then has no effect, and parsing
		// continues with the next one.
		try
		{
			// Operands are indexed from the end, so surplus leading operands are ignored: for "1 2
			// 3 m" length is 3 and MoveTo receives parameters[1] = 2 and parameters[2] = 3. Too
			// few operands give a negative index, and the catch absorbs the resulting exception.
			int length = parameters != null ? parameters.Length : 0;
			double dParam1, dParam2, dParam3, dParam4, dParam5, dParam6;
			// Operators whose type matches no case fall through the switch and are ignored.
			switch (PdfPageOperations.GetOperatorType(op))
			{
				case PdfPageOperator.BeginInlineImage:
					// The image dictionary and data follow the operator in the stream, so
					// BeginInlineImage reads them from the same reader before the main loop
					// resumes.
					BeginInlineImage();
					break;
				case PdfPageOperator.XObject:
					// Only the last operand is used as the XObject name; an operand that is not a
					// name becomes null through the as cast.
					PdfXObject xObject = GetXObject(parameters[parameters.Length - 1] as PdfName);
					AddContainer(_container.DrawXObject(_contentResources, xObject));
					break;
				case PdfPageOperator.MoveTo:
					PdfParserST.GetNumber(parameters[length - 2], out dParam1);
					PdfParserST.GetNumber(parameters[length - 1], out dParam2);
					_container.MoveTo(dParam1, dParam2);
					break;
				case PdfPageOperator.LineTo:
					PdfParserST.GetNumber(parameters[length - 2], out dParam1);
					PdfParserST.GetNumber(parameters[length - 1], out dParam2);
					_container.LineTo(dParam1, dParam2);
					break;
				case PdfPageOperator.CurveTo:
					PdfParserST.GetNumber(parameters[length - 6], out dParam1);
					PdfParserST.GetNumber(parameters[length - 5], out dParam2);
					PdfParserST.GetNumber(parameters[length - 4], out dParam3);
					PdfParserST.GetNumber(parameters[length - 3], out dParam4);
					PdfParserST.GetNumber(parameters[length - 2], out dParam5);
					PdfParserST.GetNumber(parameters[length - 1], out dParam6);
					_container.CurveTo(dParam1, dParam2, dParam3, dParam4, dParam5, dParam6);
					break;
				case PdfPageOperator.CurveToV:
					PdfParserST.GetNumber(parameters[length - 4], out dParam1);
					PdfParserST.GetNumber(parameters[length - 3], out dParam2);
					PdfParserST.GetNumber(parameters[length - 2], out dParam3);
					PdfParserST.GetNumber(parameters[length - 1], out dParam4);
					_container.CurveToV(dParam1, dParam2, dParam3, dParam4);
					break;
				case PdfPageOperator.CurveToY:
					PdfParserST.GetNumber(parameters[length - 4], out dParam1);
					PdfParserST.GetNumber(parameters[length - 3], out dParam2);
					PdfParserST.GetNumber(parameters[length - 2], out dParam3);
					PdfParserST.GetNumber(parameters[length - 1], out dParam4);
					_container.CurveToY(dParam1, dParam2, dParam3, dParam4);
					break;
				case PdfPageOperator.ClosePath:
					_container.ClosePath();
					break;
				case PdfPageOperator.Rectangle:
					PdfParserST.GetNumber(parameters[length - 4], out dParam1);
					PdfParserST.GetNumber(parameters[length - 3], out dParam2);
					PdfParserST.GetNumber(parameters[length - 2], out dParam3);
					PdfParserST.GetNumber(parameters[length - 1], out dParam4);
					_container.Rectangle(dParam1, dParam2, dParam3, dParam4);
					break;
				case PdfPageOperator.Stroke:
					// Painting operators return a container for the painted output, or null, which
					// AddContainer ignores.
					AddContainer(_container.Stroke());
					break;
				case PdfPageOperator.CloseStroke:
					AddContainer(_container.CloseAndStroke());
					break;
				case PdfPageOperator.FillNonZeroWinding:
					AddContainer(_container.Fill());
					break;
				case PdfPageOperator.FillWinding:
					AddContainer(_container.Fill());
					break;
				case PdfPageOperator.FillEvenOdd:
					// PdfFillMode.Alternating selects even-odd filling; the overloads without it
					// use the container's default mode.
					AddContainer(_container.Fill(PdfFillMode.Alternating));
					break;
				case PdfPageOperator.FillAndStroke:
					AddContainer(_container.FillAndStroke());
					break;
				case PdfPageOperator.FillAndStrokeEvenOdd:
					AddContainer(_container.FillAndStroke(PdfFillMode.Alternating));
					break;
				case PdfPageOperator.CloseFillAndStroke:
					AddContainer(_container.CloseFillAndStroke());
					break;
				case PdfPageOperator.CloseFillAndStrokeEvenOdd:
					AddContainer(_container.CloseFillAndStroke(PdfFillMode.Alternating));
					break;
				case PdfPageOperator.EndPath:
					_container.EndPath();
					break;
				case PdfPageOperator.ClippingNonZeroWinding:
					// Clipping operators only change state here; no container is added.
					_container.Clip();
					break;
				case PdfPageOperator.ClippingEvenOdd:
					_container.Clip(PdfFillMode.Alternating);
					break;
				case PdfPageOperator.BeginTextObject:
					_container.BeginText();
					break;
				case PdfPageOperator.EndTextObject:
					_container.EndText();
					break;
				case PdfPageOperator.SetWordSpace:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetWordSpacing(dParam1);
					break;
				case PdfPageOperator.SetHorizontalTextScaling:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetHorizontalScaling(dParam1);
					break;
				case PdfPageOperator.SetTextLeading:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetTextLeading(dParam1);
					break;
				case PdfPageOperator.SetTextFont:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					// The font name is the second-to-last operand and the size is the last: for
					// "/F1 12 Tf", GetFont receives F1 and the size is 12.
					_container.SetFont(GetFont(parameters[length - 2] as PdfName), dParam1);
					break;
				case PdfPageOperator.SetTextRendering:
					// The direct cast works when the operand was read as an integer token; a
					// numeric token holding a double throws, and the catch leaves the mode
					// unchanged.
					_container.SetTextRenderMode((PdfRenderMode)parameters[length - 1]);
					break;
				case PdfPageOperator.SetTextRise:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetTextRise(dParam1);
					break;
				case PdfPageOperator.MoveTextPosition:
					PdfParserST.GetNumber(parameters[length - 2], out dParam1);
					PdfParserST.GetNumber(parameters[length - 1], out dParam2);
					_container.MoveText(dParam1, dParam2);
					break;
				case PdfPageOperator.MoveTextPositionSetLeading:
					PdfParserST.GetNumber(parameters[length - 2], out dParam1);
					PdfParserST.GetNumber(parameters[length - 1], out dParam2);
					_container.MoveTextAndSetLeading(dParam1, dParam2);
					break;
				case PdfPageOperator.SetTextMatrix:
					PdfParserST.GetNumber(parameters[length - 6], out dParam1);
					PdfParserST.GetNumber(parameters[length - 5], out dParam2);
					PdfParserST.GetNumber(parameters[length - 4], out dParam3);
					PdfParserST.GetNumber(parameters[length - 3], out dParam4);
					PdfParserST.GetNumber(parameters[length - 2], out dParam5);
					PdfParserST.GetNumber(parameters[length - 1], out dParam6);
					_container.SetTextMatrix(dParam1, dParam2, dParam3, dParam4, dParam5, dParam6);
					break;
				case PdfPageOperator.ShowText:
					// The operand must be a byte-string token; any other kind fails the cast and
					// no text is shown.
					AddContainer(_container.ShowText((PdfBytesToken)parameters[length - 1]));
					break;
				case PdfPageOperator.MoveToNextLine:
					_container.MoveToNextLine();
					break;
				case PdfPageOperator.MoveToNextLineShowText:
					AddContainer(_container.MoveToNextLineAndShowText((PdfBytesToken)parameters[length - 1]));
					break;
				case PdfPageOperator.MoveToNextLineShowTextSpacing:
					PdfParserST.GetNumber(parameters[length - 3], out dParam1);
					PdfParserST.GetNumber(parameters[length - 2], out dParam2);
					// The two numbers in front of the string are passed in their stream order,
					// followed by the string itself.
					AddContainer(_container.MoveToNextLineAndShowText((PdfBytesToken)parameters[length - 1], dParam1, dParam2));
					break;
				case PdfPageOperator.ShowTextArray:
					AddContainer(_container.ShowText((PdfArray)parameters[length - 1]));
					break;
				case PdfPageOperator.SetCharSpace:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetCharacterSpacing(dParam1);
					break;
				case PdfPageOperator.SetColorSpace:
					_container.SetFillColorSpace(GetColorSpace(parameters[length - 1] as PdfName));
					break;
				case PdfPageOperator.SetStrokeColorSpace:
					_container.SetStrokeColorSpace(GetColorSpace(parameters[length - 1] as PdfName));
					break;
				case PdfPageOperator.SetStrokeColor:
				case PdfPageOperator.SetStrokeColorSpecial:
					// The whole operand list goes to the current stroke color space, which decides
					// how many operands it uses; that color space must already be set, either
					// initially or by the stroke color space operator.
					_container.SetStrokeColor(_container.GraphicsState.StrokeColorSpace.GetColor(_contentResources, parameters));
					break;
				case PdfPageOperator.SetColor:
				case PdfPageOperator.SetColorSpecial:
					_container.SetFillColor(_container.GraphicsState.ColorSpace.GetColor(_contentResources, parameters));
					break;
				case PdfPageOperator.SetStrokeGrayColor:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetStrokeGray(dParam1);
					break;
				case PdfPageOperator.SetGrayColor:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetFillGray(dParam1);
					break;
				case PdfPageOperator.SetRgbColor:
					PdfParserST.GetNumber(parameters[length - 3], out dParam1);
					PdfParserST.GetNumber(parameters[length - 2], out dParam2);
					PdfParserST.GetNumber(parameters[length - 1], out dParam3);
					// Alpha is fixed at 1, and the three operands are passed as read, in red,
					// green, blue order.
					_container.SetFillRgbColor(PdfColor.FromArgb(1d, dParam1, dParam2, dParam3));
					break;
				case PdfPageOperator.SetRgbStrokeColor:
					PdfParserST.GetNumber(parameters[length - 3], out dParam1);
					PdfParserST.GetNumber(parameters[length - 2], out dParam2);
					PdfParserST.GetNumber(parameters[length - 1], out dParam3);
					_container.SetStrokeRgbColor(PdfColor.FromArgb(1d, dParam1, dParam2, dParam3));
					break;
				case PdfPageOperator.SetCmykColor:
					PdfParserST.GetNumber(parameters[length - 4], out dParam1);
					PdfParserST.GetNumber(parameters[length - 3], out dParam2);
					PdfParserST.GetNumber(parameters[length - 2], out dParam3);
					PdfParserST.GetNumber(parameters[length - 1], out dParam4);
					_container.SetFillCmykColor(PdfColor.FromCmyk(dParam1, dParam2, dParam3, dParam4));
					break;
				case PdfPageOperator.SetCmykStrokeColor:
					PdfParserST.GetNumber(parameters[length - 4], out dParam1);
					PdfParserST.GetNumber(parameters[length - 3], out dParam2);
					PdfParserST.GetNumber(parameters[length - 2], out dParam3);
					PdfParserST.GetNumber(parameters[length - 1], out dParam4);
					_container.SetStrokeCmykColor(PdfColor.FromCmyk(dParam1, dParam2, dParam3, dParam4));
					break;
				case PdfPageOperator.SetLineWidth:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetLineWidth(dParam1);
					break;
				case PdfPageOperator.SetLineCapStyle:
					// The cast requires an integer operand; a real such as 1.0 throws, and the
					// operator is dropped.
					_container.SetLineCap((int)parameters[length - 1]);
					break;
				case PdfPageOperator.SetLineJoinStyle:
					_container.SetLineJoin((int)parameters[length - 1]);
					break;
				case PdfPageOperator.SetMiterLimit:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetMiterLimit(dParam1);
					break;
				case PdfPageOperator.SetDashPattern:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					// The operands are the dash array followed by the phase: for "[3 2] 0 d" the
					// array is [3 2] and the phase is 0.
					_container.SetDashPattern((PdfArray)parameters[length - 2], dParam1);
					break;
				case PdfPageOperator.SetRenderingIntent:
					_container.SetRenderingIntent(parameters[length - 1] as string);
					break;
				case PdfPageOperator.SetFlat:
					PdfParserST.GetNumber(parameters[length - 1], out dParam1);
					_container.SetFlatness(dParam1);
					break;
				case PdfPageOperator.SetGraphicsStateParameters:
					_container.SetGraphicsState(GetExtGState((PdfName)parameters[length - 1]));
					break;
				case PdfPageOperator.SaveState:
					// Save and restore go to the container. Because AddContainer always reads the
					// current clipping container, a restore can also change where later output is
					// attached.
					_container.SaveState();
					break;
				case PdfPageOperator.RestoreState:
					_container.RestoreState();
					break;
				case PdfPageOperator.ConcatenateMatrix:
					PdfParserST.GetNumber(parameters[length - 6], out dParam1);
					PdfParserST.GetNumber(parameters[length - 5], out dParam2);
					PdfParserST.GetNumber(parameters[length - 4], out dParam3);
					PdfParserST.GetNumber(parameters[length - 3], out dParam4);
					PdfParserST.GetNumber(parameters[length - 2], out dParam5);
					PdfParserST.GetNumber(parameters[length - 1], out dParam6);
					_container.ConcatenateMatrix(dParam1, dParam2, dParam3, dParam4, dParam5, dParam6);
					break;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Adds the given container to the current clipping container.
	/// </summary>
	private void AddContainer(PdfGraphicsClippingBasedContainer container)
	{
		// Null results from painting calls are dropped here, so callers can pass them straight
		// through.
		if (container != null)
		{
			// Output goes to the clipping container current at this moment, so clips and state
			// restores made earlier decide the parent.
			_container.GraphicsState.ClippingContainer.Content.AddContainer(container);
		}
	}

	/// <summary>
	/// Reads the font specified with the given name from resources.
	/// </summary>
	/// <param name="fontName">
	/// The font name to get.
	/// </param>
	/// <returns>
	/// The font specified with the given name.
	/// </returns>
	private PdfFont GetFont(PdfName fontName)
	{
		return _contentResources.GetFont(fontName);
	}

	private PdfXObject GetXObject(PdfName xObjectName)
	{
		return _contentResources.GetXObject(xObjectName);
	}

	private PdfColorSpace GetColorSpace(PdfName colorSpaceName)
	{
		// Standard names are built directly and bypass the resource dictionary; other names are
		// looked up. A null name throws here, and inside ProcessOperation that drops the operator.
		if (PdfColorSpace.IsStandard(colorSpaceName.Value))
		{
			return PdfColorSpace.CreateStandard(_contentManager, colorSpaceName.Value);
		}

		return _contentResources.GetColorSpace(colorSpaceName);
	}

	private PdfExtGState GetExtGState(PdfName extGStateName)
	{
		return _contentResources.GetExtGState(extGStateName);
	}

	/// <summary>
	/// Runs when the inline-image start operator is reached. It advances the shared reader through
	/// three phases in order: the image dictionary, the raw data up to the EI marker, and the EI
	/// token itself. The main loop then resumes after that.
	/// </summary>
	private void BeginInlineImage()
	{
		PdfInlineImage image = new PdfInlineImage(_contentManager);
		byte[] data;

		// Re-enters Parse in inline mode, so the dictionary entries come back as a flat key/value
		// list ending at the next operator token.
		var inlineDictionaryParameters = Parse(PdfPageToken.Below, true);

		PdfDictionary inlineImageDict = new PdfDictionary(_contentManager);
		inlineImageDict.Parse(inlineDictionaryParameters);

		if (inlineImageDict.ContainsKey("ColorSpace"))
		{
			PdfName colorSpaceName = inlineImageDict.GetValue<PdfName>("ColorSpace", PdfConverters.PdfNameConverter);
			if (colorSpaceName != null)
			{
				// Replaces the color space name with the resolved color space object before
				// image.Parse reads the dictionary, so color spaces named in resources are usable
				// by the image.
				inlineImageDict["ColorSpace"] = GetColorSpace(colorSpaceName);
			}
		}

		image.Parse(inlineImageDict);
		_reader.ReadUntilText();
		// Position is taken only after ReadUntilText, so it marks the first byte of image data.
		long imageDataStart = _reader.Position;

		// The data length is not known, so the searcher scans forward from the data start for the
		// EI marker.
		PdfContentSearcher contentSearcher = new PdfContentSearcher(_reader.Stream, imageDataStart, "EI");
		data = _reader.Read(imageDataStart, contentSearcher);

		// Consumes the EI token so that the next Parse call in ParseContent starts after the
		// image.
		_reader.Read();

		// Decoding happens only when the dictionary names filters; otherwise the bytes are used as
		// read.
		if (inlineImageDict.HasFilter)
		{
			PdfName[] filterNames = FiltersManager.GetFilterNames(_contentManager, inlineImageDict);
			DecodeParameters[] filterParameters = FiltersManager.GetFilterParameters(_contentManager, inlineImageDict);

			data = FiltersManager.Decode(inlineImageDict, filterNames, data, filterParameters);
		}

		// Masks are painted with the current fill color. The as cast yields null for a fill brush
		// that is not solid, the Color access then throws, and ProcessOperation's catch drops the
		// image.
		PdfImage imageStream = image.ImageMask != null && image.ImageMask.Value ? image.CreateMask(data, (_container.GraphicsState.GetFillBrush() as PdfSolidBrush).Color) : image.CreateImage(data);

		AddContainer(_container.DrawImage(imageStream));
	}
	#endregion
}
