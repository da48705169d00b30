namespace ComponentPro.Documents
{
	/// <summary>
	/// The character a text position stands at, as the caret sees it (its box and height).
	/// </summary>
	internal class TextPositionGlyph : TextCharacter
	{
		public TextPositionGlyph(c_tj glyph) : base(glyph)
		{
		}
	}
}
