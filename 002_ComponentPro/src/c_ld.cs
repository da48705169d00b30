using System.Collections.Generic;
using ComponentPro.Documents;
using ComponentPro.Drawing;

/// <summary>
/// Builds the text of a page from its content: glyphs in painting order, a new line where a
/// glyph does not sit on the current line's baseline band or goes back, a space where the gap
/// between two glyphs is wider than a fifth of the font size, words split after spaces.
/// </summary>
internal class c_ld
{
	private readonly TextDocument document;

	public c_ld(TextDocument document)
	{
		this.document = document;
	}

	public TextPage c_9ac2a2ff(PdfViewPage page)
	{
		page.LoadContent();
		PdfTextPage textPage = new PdfTextPage(document, page);
		List<c_tj> glyphs = new List<c_tj>();
		if (page.Content != null)
		{
			Collect(page.Content, glyphs);
		}
		List<List<c_tj>> lines = new List<List<c_tj>>();
		List<c_tj> current = null;
		c_tj previous = null;
		foreach (c_tj glyph in glyphs)
		{
			if (current == null || !SameLine(previous, glyph))
			{
				current = new List<c_tj>();
				lines.Add(current);
			}
			else if (glyph.ToUnicode != " " && previous.ToUnicode != " " && glyph.BoundingRect.Left - previous.BoundingRect.Right > previous.BoundingRect.Height * 0.2)
			{
				current.Add(Space(previous, glyph));
			}
			current.Add(glyph);
			previous = glyph;
		}
		int index = 0;
		foreach (List<c_tj> lineGlyphs in lines)
		{
			c_la line = new c_la();
			line.FirstIndex = index;
			c_le word = null;
			Rect bounds = Rect.Empty;
			foreach (c_tj glyph in lineGlyphs)
			{
				if (word == null)
				{
					word = new c_le();
					word.FirstIndex = line.LastIndex;
					line.Words.Add(word);
				}
				word.Add(new TextCharacter(glyph));
				if (glyph.ToUnicode == " ")
				{
					word = null;
				}
				if (bounds.IsEmpty)
				{
					bounds = glyph.BoundingRect;
				}
				else
				{
					bounds.Union(glyph.BoundingRect);
				}
			}
			line.c_f884fb7(bounds);
			textPage.AddLine(line);
			index = line.LastIndex + (line.LastWord != null && line.LastWord.EndsWithSpace ? 0 : 1);
		}
		textPage.Complete();
		return textPage;
	}

	private static void Collect(IEnumerable<c_ti> content, List<c_tj> glyphs)
	{
		foreach (c_ti element in content)
		{
			c_xa run = element as c_xa;
			if (run != null)
			{
				foreach (c_tj glyph in run.get_Glyphs())
				{
					if (string.IsNullOrEmpty(glyph.ToUnicode))
					{
						continue;
					}
					// a ligature ("fi") gives one character per letter, each a part of its box
					int count = glyph.ToUnicode.Length;
					for (int i = 0; i < count; i++)
					{
						c_tj part = count == 1 ? glyph : glyph.c_d24ac227();
						if (count > 1)
						{
							Rect box = glyph.BoundingRect;
							part.ToUnicode = glyph.ToUnicode[i].ToString();
							part.BoundingRect = new Rect(box.X + box.Width * i / count, box.Y, box.Width / count, box.Height);
						}
						glyphs.Add(part);
					}
				}
			}
			c_wz group = element as c_wz;
			if (group != null)
			{
				Collect(group.get_Content(), glyphs);
			}
		}
	}

	/// <summary>The glyph's centre lies within the previous glyph's height, and it does not go back.</summary>
	private static bool SameLine(c_tj previous, c_tj glyph)
	{
		Rect a = previous.BoundingRect;
		Rect b = glyph.BoundingRect;
		double centre = b.Top + b.Height / 2;
		return centre >= a.Top && centre <= a.Bottom && b.Left >= a.Left - a.Height * 0.2;
	}

	private static c_tj Space(c_tj previous, c_tj next)
	{
		c_tj space = previous.c_d24ac227();
		space.ToUnicode = " ";
		space.CharId = new c_kp(32);
		space.BoundingRect = new Rect(previous.BoundingRect.Right, previous.BoundingRect.Top, System.Math.Max(0, next.BoundingRect.Left - previous.BoundingRect.Right), previous.BoundingRect.Height);
		return space;
	}
}
