using System.Collections.Generic;
using ComponentPro.Documents;

/// <summary>
/// Characters of a word shown with one font (FontId) and size.
/// </summary>
internal class c_lg
{
	private readonly List<TextCharacter> characters = new List<TextCharacter>();

	public c_lg(int fontId, double fontSize)
	{
		FontId = fontId;
		FontSize = fontSize;
	}

	public int FontId { get; private set; }

	public double FontSize { get; private set; }

	public IList<TextCharacter> Characters
	{
		get { return characters; }
	}
}
