namespace PdfInspector__7_2_40_234.Cff
{
	/// <summary>
	/// A CFF font as the charstring context sees it: besides its glyphs by name, the local and
	/// global subroutines its charstrings call.
	/// </summary>
	internal interface ICffCharStringSource : ComponentPro.PdfInspector.Private.PostScript.IT1Font
	{
		byte[] GetLocalSubr(int index);

		byte[] GetGlobalSubr(int index);
	}
}
