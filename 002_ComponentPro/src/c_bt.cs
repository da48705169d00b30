/// <summary>
/// The encoding of a CFF font (CffEncoding): the glyph name a code stands for.
/// </summary>
internal interface c_bt
{
	string c_84809a9b(c_br file, ushort code);
}
