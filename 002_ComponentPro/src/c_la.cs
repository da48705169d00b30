using System.Collections.Generic;
using System.Text;
using ComponentPro.Drawing;

/// <summary>
/// A line of a page's text: its words, the index of its first character in the page's text,
/// and the rectangle it covers (view units).
/// </summary>
internal class c_la
{
	private readonly List<c_le> words = new List<c_le>();

	private Rect boundingRect = Rect.Empty;

	public int FirstIndex { get; set; }

	public int Length
	{
		get
		{
			int length = 0;
			foreach (c_le word in words)
			{
				length += word.Length;
			}
			return length;
		}
	}

	public int LastIndex
	{
		get { return FirstIndex + Length; }
	}

	public bool IsEmpty
	{
		get { return Length == 0; }
	}

	public Rect BoundingRect
	{
		get { return boundingRect; }
	}

	public IList<c_le> Words
	{
		get { return words; }
	}

	public c_le LastWord
	{
		get { return words.Count == 0 ? null : words[words.Count - 1]; }
	}

	public void c_f884fb7(Rect rect)
	{
		boundingRect = rect;
	}

	/// <summary>The word that holds the index (the last word for the line's end).</summary>
	public c_le c_f7d2ba65(int index)
	{
		foreach (c_le word in words)
		{
			if (index < word.FirstIndex + word.Length)
			{
				return word;
			}
		}
		return LastWord;
	}

	/// <summary>0 when the line holds the index (its end included), above 0 when the index is after it.</summary>
	public static int c_3f791ab7(c_la line, int index)
	{
		if (index < line.FirstIndex)
		{
			return -1;
		}
		return index > line.LastIndex ? 1 : 0;
	}

	public override string ToString()
	{
		StringBuilder text = new StringBuilder();
		foreach (c_le word in words)
		{
			text.Append(word.ToString());
		}
		return text.ToString();
	}
}
