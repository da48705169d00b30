using System.Collections.Generic;
using System.Text;
using ComponentPro.Documents;

/// <summary>
/// A word of a text line: its characters from FirstIndex on; a word followed by a space holds
/// that space as its last character (EndsWithSpace).
/// </summary>
internal class c_le
{
	private readonly List<TextCharacter> characters = new List<TextCharacter>();

	public int FirstIndex { get; set; }

	public int Length
	{
		get { return characters.Count; }
	}

	public IList<TextCharacter> Characters
	{
		get { return characters; }
	}

	public bool EndsWithSpace
	{
		get { return characters.Count > 0 && characters[characters.Count - 1].Char == ' '; }
	}

	public void Add(TextCharacter character)
	{
		characters.Add(character);
	}

	/// <summary>The run of characters around the index shown with the same font and size.</summary>
	public c_lg c_98d814e5(int index)
	{
		TextCharacter at = c_3e6f5f75(index);
		if (at == null || at.Glyph == null)
		{
			return null;
		}
		c_lg fragment = new c_lg(at.Glyph.FontId, at.Glyph.FontSize);
		foreach (TextCharacter c in characters)
		{
			if (c.Glyph != null && c.Glyph.FontId == fragment.FontId && c.Glyph.FontSize == fragment.FontSize)
			{
				fragment.Characters.Add(c);
			}
		}
		return fragment;
	}

	public TextCharacter c_3e6f5f75(int index)
	{
		int i = index - FirstIndex;
		return i >= 0 && i < characters.Count ? characters[i] : null;
	}

	public override string ToString()
	{
		StringBuilder text = new StringBuilder();
		foreach (TextCharacter c in characters)
		{
			text.Append(c.Char);
		}
		return text.ToString();
	}
}
