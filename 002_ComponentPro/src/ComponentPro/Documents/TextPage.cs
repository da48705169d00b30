/*
 * Collects the c_la objects of one PdfViewPage and answers lookups on them. Callers add each c_la
 * with AddLine and then call Complete, which sets Length and LastIndex or, for a page with no
 * c_la, stores one placeholder. Index lookups go from FindLineByIndex to the c_la, then its c_le,
 * then a c_lg or TextCharacter; FindLineAt maps a point to a c_la instead.
 */
using System.Collections.Generic;
using System.Linq;
using ComponentPro.Drawing;
using System.Text;
using System;

namespace ComponentPro.Documents
{
	internal class TextPage
	{
		private const double Tolerance = 0.00001;
		private const double Margin = 15.0;
		private readonly TextDocument parent;
		private readonly PdfViewPage page;
		private readonly List<c_la> lines;
		private int length;
		private int lastIndex;
		/// <summary>
		/// Shared by all pages and created on the first Complete that finds c_la objects.
		/// </summary>
		private static Func<c_la, int> lineLengthSelector;
		public TextPage(TextDocument parent, PdfViewPage page)
		{
			this.parent = parent;
			this.page = page;
			this.lines = new List<c_la>();
		}
		public PdfViewPage Page
		{
			get
			{
				return this.page;
			}
		}
		public TextDocument Parent
		{
			get
			{
				return this.parent;
			}
		}
		public IEnumerable<c_la> Lines
		{
			get
			{
				return this.lines;
			}
		}
		public int LinesCount
		{
			get
			{
				return this.lines.Count;
			}
		}
		public int Length
		{
			get
			{
				return this.length;
			}
			private set
			{
				this.length = value;
			}
		}
		public int LastIndex
		{
			get
			{
				return this.lastIndex;
			}
			private set
			{
				this.lastIndex = value;
			}
		}
		public c_la LastLine
		{
			get
			{
				return this.lines.LastOrDefault();
			}
		}
		public static bool operator <(TextPage left, TextPage right)
		{
			return left.Page.PageNo < right.Page.PageNo;
		}
		public static bool operator >(TextPage left, TextPage right)
		{
			return left.Page.PageNo > right.Page.PageNo;
		}
		public void Complete()
		{
			if (this.LinesCount > 0)
			{
				IEnumerable<c_la> lines = this.Lines;
				if (lineLengthSelector == null)
				{
					lineLengthSelector = new Func<c_la, int>(TextPage.GetLineLength);
				}
				// Length is the sum of every c_la Length; LastIndex is copied from the last c_la
				// in the list.
				this.Length = lines.Sum(lineLengthSelector);
				this.LastIndex = this.lines.Last().LastIndex;
			}
			else
			{
				// With no c_la added, Length and LastIndex stay 0 and a c_la built on a zero-size
				// Rect is stored, so LastLine and GetText still find one entry.
				c_la item = new c_la();
				item.c_f884fb7(new Rect(0.0, 0.0, 0.0, 0.0));
				this.lines.Add(item);
			}
		}
		public void AddLine(c_la line)
		{
			// A c_la whose IsEmpty is true is dropped and never reaches the list.
			if (!line.IsEmpty)
			{
				this.lines.Add(line);
			}
		}
		public int IndexOfLine(c_la line)
		{
			return this.lines.IndexOf(line);
		}
		public c_la GetLine(int lineIndex)
		{
			return this.lines[lineIndex];
		}
		public c_la FindLineByIndex(int index)
		{
			return this.lines.c_9cb6e3f9(index, new c_er<c_la, int>(c_la.c_3f791ab7));
		}
		public c_le GetLetter(int index)
		{
			c_la pageLine = this.FindLineByIndex(index);
			if (pageLine == null)
			{
				// No c_la for the index gives null, which GetFragment and GetCharacter pass on.
				return null;
			}
			return pageLine.c_f7d2ba65(index);
		}
		public c_lg GetFragment(int index)
		{
			c_le textPageLetter = this.GetLetter(index);
			if (textPageLetter == null)
			{
				return null;
			}
			return textPageLetter.c_98d814e5(index);
		}
		public TextCharacter GetCharacter(int index)
		{
			c_le textPageLetter = this.GetLetter(index);
			if (textPageLetter == null)
			{
				return null;
			}
			return textPageLetter.c_3e6f5f75(index);
		}
		public c_la FindLineAt(Point point)
		{
			double num = 1.7976931348623157E+308;
			double num2 = 1.7976931348623157E+308;
			c_la pageLine = null;
			foreach (c_la current in this.lines)
			{
				if (!current.IsEmpty)
				{
					Rect boundingRect = current.BoundingRect;
					if (boundingRect.Contains(point))
					{
						double num3 = TextPage.GetHorizontalDistance(boundingRect, point);
						double num4 = TextPage.GetVerticalDistance(boundingRect, point);
						// First pass: among c_la whose BoundingRect contains the point, the
						// nearest top or bottom edge wins, e.g. Top 10, Bottom 20, Y 12 scores 2;
						// scores within 0.00001 of each other fall back to the nearer left or
						// right edge.
						if (num4 < num2)
						{
							num2 = num4;
							num = num3;
							pageLine = current;
						}
						else if (System.Math.Abs(num2 - num4) < 0.00001 && num3 < num)
						{
							num2 = num4;
							num = num3;
							pageLine = current;
						}
					}
				}
			}
			// The second pass runs only when no BoundingRect contains the point.
			if (pageLine != null)
			{
				return pageLine;
			}
			foreach (c_la current2 in this.lines)
			{
				if (!current2.IsEmpty)
				{
					Rect boundingRect = current2.BoundingRect;
					// Each rect grows by 15 on every side, e.g. X 100, Y 200, W 50, H 10 becomes
					// 85, 185, 80, 40, and is scored by distance to the point c_a0be4d8c returns;
					// null comes back if no grown rect contains the point.
					Rect expandedRect = new Rect(boundingRect.X - 15.0, current2.BoundingRect.Y - 15.0, current2.BoundingRect.Width + 30.0, current2.BoundingRect.Height + 30.0);
					if (expandedRect.Contains(point))
					{
						double num3 = TextPage.GetHorizontalCenterDistance(expandedRect, point);
						double num4 = TextPage.GetVerticalCenterDistance(expandedRect, point);
						if (num4 < num2)
						{
							num2 = num4;
							pageLine = current2;
						}
						else if (System.Math.Abs(num2 - num4) < 0.00001 && num3 < num)
						{
							num2 = num4;
							num = num3;
							pageLine = current2;
						}
					}
				}
			}
			return pageLine;
		}
		public string GetText(string lineSeparator)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int num = this.lines.Count - 1;
			for (int i = 0; i <= num; i++)
			{
				stringBuilder.Append(this.lines[i].ToString());
				// The separator goes only between c_la entries, never after the last.
				if (i != num)
				{
					stringBuilder.Append(lineSeparator);
				}
			}
			return stringBuilder.ToString();
		}
		private static double GetHorizontalDistance(Rect rect, Point point)
		{
			// Distance to the nearer vertical edge, e.g. Left 100, Right 150, X 110 gives min(10,
			// 40) = 10.
			return System.Math.Min(System.Math.Abs(rect.Left - point.X), System.Math.Abs(rect.Right - point.X));
		}
		private static double GetVerticalDistance(Rect rect, Point point)
		{
			return System.Math.Min(System.Math.Abs(rect.Top - point.Y), System.Math.Abs(rect.Bottom - point.Y));
		}
		private static double GetHorizontalCenterDistance(Rect rect, Point point)
		{
			return System.Math.Abs(rect.c_a0be4d8c().X - point.X);
		}
		private static double GetVerticalCenterDistance(Rect rect, Point point)
		{
			return System.Math.Abs(rect.c_a0be4d8c().Y - point.Y);
		}
		private static int GetLineLength(c_la line)
		{
			return line.Length;
		}
	}
}
