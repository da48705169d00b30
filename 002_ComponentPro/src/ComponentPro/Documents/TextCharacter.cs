/*
 * Wraps one c_tj and reports its first ToUnicode character, its bounding rectangle and its height,
 * falling back to '\0', Rect.Empty and 0 when the wrapped c_tj is null.
 */
using ComponentPro.Drawing;

namespace ComponentPro.Documents
{
	internal class TextCharacter
	{
		private readonly c_tj glyph;
		public TextCharacter(c_tj glyph)
		{
			this.glyph = glyph;
		}
		public char Char
		{
			get
			{
				if (glyph == null)
				{
					return '\0';
				}
				// Only the first ToUnicode character is kept, so a c_tj whose ToUnicode holds
				// several characters yields just one.
				return glyph.ToUnicode[0];
			}
		}
		public c_tj Glyph
		{
			get
			{
				return glyph;
			}
		}
		public Rect BoundingRect
		{
			get
			{
				if (glyph == null)
				{
					return Rect.Empty;
				}
				return glyph.BoundingRect;
			}
		}
		public override string ToString()
		{
			return Char.ToString();
		}
		public double Height
		{
			get
			{
				if (glyph == null)
				{
					return 0.0;
				}
				return glyph.BoundingRect.Height;
			}
		}
	}
}
