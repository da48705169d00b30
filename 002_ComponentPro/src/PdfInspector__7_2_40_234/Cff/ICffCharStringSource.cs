namespace PdfInspector__7_2_40_234.Cff
{
	/// <summary>
	/// What a charstring calls on while it runs: the local and global subroutines, and the glyph
	/// of a standard code for an accented character (endchar with four operands).
	/// </summary>
	internal interface ICffCharStringSource
	{
		byte[] GetLocalSubr(int index);

		byte[] GetGlobalSubr(int index);

		ushort GetGlyphId(ushort sid);
	}
}
