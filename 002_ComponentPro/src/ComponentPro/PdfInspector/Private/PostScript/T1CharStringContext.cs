using System.Collections.Generic;
using ComponentPro.Drawing;
using ComponentPro.PdfInspector.Private.PostScript.Parser;
using PdfInspector__7_2_40_234.Cff;

namespace ComponentPro.PdfInspector.Private.PostScript
{
	/// <summary>
	/// An operator of a charstring; the helpers draw relative to the current point.
	/// </summary>
	internal abstract class T1Operator
	{
		public abstract void Execute(T1CharStringContext context);

		/// <summary>A width operand stands before the arguments when more than argumentCount are given.</summary>
		protected static void SetWidth(T1CharStringContext context, int argumentCount)
		{
			if (context.Width.HasValue)
			{
				return;
			}
			// Once Width holds a value, later operators leave the operands alone. When no extra
			// operand is given, the width is 0.
			context.Width = context.Operands.Count > argumentCount ? context.Operands.Shift() : 0;
		}

		protected static void MoveTo(T1CharStringContext context, int dx, int dy)
		{
			context.MoveTo(context.CurrentPoint.X + dx, context.CurrentPoint.Y + dy);
		}

		protected static void Proceed(T1CharStringContext context, int dx, int dy)
		{
			context.LineTo(context.CurrentPoint.X + dx, context.CurrentPoint.Y + dy);
		}

		protected static void Proceed_H(T1CharStringContext context, int dx)
		{
			Proceed(context, dx, 0);
		}

		protected static void Proceed_V(T1CharStringContext context, int dy)
		{
			Proceed(context, 0, dy);
		}

		/// <summary>A curve: each point relative to the one before it.</summary>
		protected static void Proceed(T1CharStringContext context, int dx1, int dy1, int dx2, int dy2, int dx3, int dy3)
		{
			Point p0 = context.CurrentPoint;
			Point p1 = new Point(p0.X + dx1, p0.Y + dy1);
			Point p2 = new Point(p1.X + dx2, p1.Y + dy2);
			Point p3 = new Point(p2.X + dx3, p2.Y + dy3);
			context.CurveTo(p1, p2, p3);
		}
	}

	/// <summary>
	/// Runs the charstrings of a font (Type 1, or Type 2 of a CFF font): reads the operands, calls
	/// the operators, follows subroutines (local and global; Type 1 flex and hint replacement
	/// through its other-subroutine calls), and builds the glyph's outline in font units (y up)
	/// and its width.
	/// </summary>
	internal class T1CharStringContext
	{
		private readonly IT1Font font;

		private readonly Dictionary<int, T1Operator> operators = new Dictionary<int, T1Operator>();

		private Operands operands = new Operands();

		private Operands postScriptStack = new Operands();

		private c_en geometry;

		private c_em figure;

		private Point currentPoint;

		private int? width;

		private int stems;

		private bool ended;

		private int depth;

		private List<Point> flexPoints;

		private c_o glyphOutlines;

		/// <summary>
		/// A code is a single byte, or 1200 plus the next byte after escape 12 (1206 is seac, 1207
		/// sbw, 1233 setcurrentpoint). The four stem codes share one instance.
		/// </summary>
		public T1CharStringContext(IT1Font font)
		{
			this.font = font;
			THStem stem = new THStem();
			operators[1] = stem;
			operators[3] = stem;
			operators[18] = stem;
			operators[23] = stem;
			operators[4] = new TVMoveTo();
			operators[5] = new TRLineTo();
			operators[6] = new THLineTo();
			operators[7] = new TVLineTo();
			operators[8] = new TRRCurveTo();
			operators[11] = new TReturn();
			operators[13] = new THSBW();
			operators[14] = new TEndChar();
			operators[21] = new TRMoveTo();
			operators[22] = new THMoveTo();
			operators[24] = new TRCurveLine();
			operators[25] = new TRLineCurve();
			operators[26] = new TVVCurveTo();
			operators[27] = new THHCurveTo();
			operators[30] = new TVHCurveTo();
			operators[31] = new THVCurveTo();
			operators[1206] = new TSeac();
			operators[1207] = new TSbW();
			operators[1233] = new TSetCurrentPoint();
		}

		public Operands Operands
		{
			get { return operands; }
		}

		public Operands PostScriptStack
		{
			get { return postScriptStack; }
		}

		/// <summary>The width operand (without a nominal width added); none when the charstring gives none.</summary>
		public int? Width
		{
			get { return width; }
			set { width = value; }
		}

		public Point CurrentPoint
		{
			get { return currentPoint; }
			set { currentPoint = value; }
		}

		/// <summary>The outline the last charstring drew.</summary>
		public c_o GlyphOutlines
		{
			get { return glyphOutlines; }
		}

		/// <summary>
		/// Runs a charstring; GlyphOutlines and Width then hold its outline and width operand. It
		/// may run while another is running (an accented glyph draws its parts): the outer one's
		/// state is kept aside meanwhile and comes back after.
		/// </summary>
		public void Execute(byte[] charString)
		{
			// A geometry exists only while a charstring runs, so a non-null one means this call is
			// nested.
			bool nested = geometry != null;
			// All per-run state is set aside, so an inner glyph's width, stems or end cannot leak
			// into the outer one.
			object[] outer = { operands, postScriptStack, geometry, figure, currentPoint, width, stems, ended, depth, flexPoints };
			operands = new Operands();
			postScriptStack = new Operands();
			geometry = new c_en();
			figure = null;
			currentPoint = new Point(0, 0);
			width = null;
			stems = 0;
			ended = false;
			depth = 0;
			flexPoints = null;
			Run(charString);
			CloseFigure();
			glyphOutlines = new c_o(geometry, UnitsPerEm());
			// A null geometry marks the context idle again for the nesting test above.
			geometry = null;
			if (nested)
			{
				operands = (Operands)outer[0];
				postScriptStack = (Operands)outer[1];
				geometry = (c_en)outer[2];
				figure = (c_em)outer[3];
				currentPoint = (Point)outer[4];
				width = (int?)outer[5];
				stems = (int)outer[6];
				ended = (bool)outer[7];
				depth = (int)outer[8];
				flexPoints = (List<Point>)outer[9];
			}
		}

		/// <summary>Draws the base glyph, and the accent glyph moved by (adx, ady), both by standard code name.</summary>
		public void ComposeAccented(string accentName, string baseName, int adx, int ady)
		{
			// The base is drawn first, then the accent, both into the current geometry. Setting
			// ended stops the rest of the charstring.
			Append(baseName, 0, 0);
			Append(accentName, adx, ady);
			ended = true;
		}

		internal void MoveTo(double x, double y)
		{
			// During flex, moves only collect points; other subroutine 0 turns them into two
			// curves.
			if (flexPoints != null)
			{
				currentPoint = new Point(x, y);
				flexPoints.Add(currentPoint);
				return;
			}
			// Each move closes the previous figure and starts a new filled one.
			CloseFigure();
			currentPoint = new Point(x, y);
			figure = new c_em();
			figure.StartPoint = currentPoint;
			figure.IsFilled = true;
			geometry.get_Figures().Add(figure);
		}

		internal void LineTo(double x, double y)
		{
			currentPoint = new Point(x, y);
			c_qo line = new c_qo();
			line.set_Point(currentPoint);
			// Drawing with no figure open starts one at the current point.
			Figure().Segments.Add(line);
		}

		internal void CurveTo(Point p1, Point p2, Point p3)
		{
			c_qn curve = new c_qn();
			curve.Point1 = p1;
			curve.Point2 = p2;
			curve.Point3 = p3;
			Figure().Segments.Add(curve);
			currentPoint = p3;
		}

		private void Run(byte[] code)
		{
			// A null charstring or subroutine draws nothing, and subroutine nesting stops past 10
			// levels. depth is decremented on every exit.
			if (code == null || ++depth > 10)
			{
				depth--;
				return;
			}
			T1CParser parser = new T1CParser(code, T1COperator.CharStringByteEncodings);
			while (!parser.EndOfFile && !ended)
			{
				byte b = parser.PeekByte(0);
				// Bytes 28 and 32..255 begin an operand. Every other byte is an operator, with 12
				// escaping to a second byte.
				if (b == 28 || b >= 32)
				{
					operands.Push(parser.ParseOperand());
					continue;
				}
				parser.ReadByte();
				int op = b == 12 ? 1200 + parser.ReadByte() : b;
				// return ends only the current subroutine; the caller resumes after its callsubr.
				if (op == 11)
				{
					operators[11].Execute(this);
					break;
				}
				Operator(op, parser);
			}
			depth--;
		}

		private void Operator(int op, T1CParser parser)
		{
			T1Operator known;
			switch (op)
			{
				case 1: case 3: case 18: case 23:
					int count;
					((THStem)operators[op]).Execute(this, out count);
					stems += count;
					return;
				case 19: case 20: // hintmask, cntrmask: stems given before them are vertical stems
					// Operand pairs still on the stack are stems implied before the mask. With no
					// width yet, an odd count means the first operand is the width: 5 operands
					// give (5 - 1) / 2 = 2 stems.
					stems += (operands.Count - (width.HasValue || operands.Count % 2 == 0 ? 0 : 1)) / 2;
					// The mask has one bit per stem, rounded up to whole bytes, so 9 stems need 2
					// bytes.
					byte[] mask = new byte[(stems + 7) / 8];
					for (int i = 0; i < mask.Length && !parser.EndOfFile; i++)
					{
						mask[i] = parser.ReadByte();
					}
					new THintMask().Execute(this, mask);
					return;
				case 9: // closepath
					CloseFigure();
					operands.Clear();
					return;
				case 10: // callsubr
				{
					int index = operands.Pop();
					// CFF fonts take local subrs as stored, while Type 1 subrs go through
					// DecrptySubr. Any other font runs nothing.
					ICffCharStringSource cff = font as ICffCharStringSource;
					T1PostScriptFont type1 = font as T1PostScriptFont;
					Run(cff != null ? cff.GetLocalSubr(index) : type1 != null ? type1.DecrptySubr(index) : null);
					return;
				}
				case 29: // callgsubr
				{
					ICffCharStringSource cff = font as ICffCharStringSource;
					int index = operands.Pop();
					Run(cff == null ? null : cff.GetGlobalSubr(index));
					return;
				}
				case 14: // endchar; with four operands (Type 2) an accented character
					// endchar carries a width only when it has 1 or 5 operands.
					SetWidthFor(1, 5);
					if (operands.Count == 4)
					{
						int accent = operands.Pop(), baseCode = operands.Pop(), ady = operands.Pop(), adx = operands.Pop();
						// Operands are popped in reverse of push order (adx, ady, base, accent).
						// The codes index the standard encoding, and & 255 keeps each index within
						// 0..255.
						ComposeAccented(T1StandardEncodingExtensions.StandardEncoding[accent & 255], T1StandardEncodingExtensions.StandardEncoding[baseCode & 255], adx, ady);
					}
					operators[14].Execute(this);
					operands.Clear();
					ended = true;
					return;
				case 1212: // div
				{
					int b = operands.Pop(), a = operands.Pop();
					// Division by zero gives 0 instead of throwing. Integer division truncates, so
					// -7 / 2 gives -3.
					operands.Push(b == 0 ? 0 : a / b);
					return;
				}
				case 1216: // callothersubr: flex (0, 1, 2) and hint replacement (3)
				{
					int number = operands.Pop();
					int n = operands.Pop();
					List<int> args = new List<int>();
					for (int i = 0; i < n; i++)
					{
						// Inserting at the front restores push order: pushed 1 2 3 gives args [1,
						// 2, 3].
						args.Insert(0, operands.Pop());
					}
					OtherSubr(number, args);
					return;
				}
				case 1217: // pop
					// Moves a result that OtherSubr left on the PostScript stack back onto the
					// operands.
					operands.Push(postScriptStack.Pop());
					return;
				case 1234: case 1235: case 1236: case 1237:
					Flex(op);
					return;
			}
			if (operators.TryGetValue(op, out known))
			{
				known.Execute(this);
			}
			else
			{
				operands.Clear();
			}
		}

		private void SetWidthFor(int oddCount, int otherCount)
		{
			if (!width.HasValue && (operands.Count == oddCount || operands.Count == otherCount))
			{
				width = operands.Shift();
			}
		}

		private void OtherSubr(int number, List<int> args)
		{
			switch (number)
			{
				case 1:
					// 1 starts collecting flex points. 2 adds nothing because each move already
					// records its point, and 0 ends the collection.
					flexPoints = new List<Point>();
					break;
				case 2:
					break;
				case 0:
					List<Point> points = flexPoints ?? new List<Point>();
					flexPoints = null;
					// The reference point comes first, then six points for the two curves. With
					// fewer than seven points nothing is drawn.
					if (points.Count >= 7)
					{
						CurveTo(points[1], points[2], points[3]);
						CurveTo(points[4], points[5], points[6]);
					}
					// Y is pushed before X, so the next two pops return X and then Y.
					postScriptStack.Push((int)currentPoint.Y);
					postScriptStack.Push((int)currentPoint.X);
					break;
				default:
					// hint replacement (3) and others give their arguments back
					for (int i = args.Count - 1; i >= 0; i--)
					{
						postScriptStack.Push(args[i]);
					}
					if (number == 3)
					{
						// For 3 only the value 3 remains, and the next pop returns it.
						postScriptStack.Clear();
						postScriptStack.Push(3);
					}
					break;
			}
		}

		/// <summary>The Type 2 flex operators: two curves each.</summary>
		private void Flex(int op)
		{
			int[] a = operands.PopAll();
			// Missing operands read as 0.
			System.Func<int, int> arg = i => i < a.Length ? a[i] : 0;
			Point p = currentPoint;
			switch (op)
			{
				case 1234: // hflex
					Curve(arg(0), 0, arg(1), arg(2), arg(3), 0);
					// hflex returns to the starting y by negating dy2 in the second curve.
					Curve(arg(4), 0, arg(5), -arg(2), arg(6), 0);
					break;
				case 1235: // flex
					Curve(arg(0), arg(1), arg(2), arg(3), arg(4), arg(5));
					Curve(arg(6), arg(7), arg(8), arg(9), arg(10), arg(11));
					break;
				case 1236: // hflex1
					Curve(arg(0), arg(1), arg(2), arg(3), arg(4), 0);
					// hflex1 ends on the starting y because the last dy cancels dy1 + dy2 + dy5.
					Curve(arg(5), 0, arg(6), arg(7), arg(8), -(arg(1) + arg(3) + arg(7)));
					break;
				default: // flex1
					int dx = arg(0) + arg(2) + arg(4) + arg(6) + arg(8);
					int dy = arg(1) + arg(3) + arg(5) + arg(7) + arg(9);
					Curve(arg(0), arg(1), arg(2), arg(3), arg(4), arg(5));
					// The last point moves along the axis with the larger total change and returns
					// to the start on the other. For example, totals dx 50 and dy 10 give dx6 =
					// arg(10) and dy6 = -10.
					if (System.Math.Abs(dx) > System.Math.Abs(dy))
						Curve(arg(6), arg(7), arg(8), arg(9), arg(10), -dy);
					else
						Curve(arg(6), arg(7), arg(8), arg(9), -dx, arg(10));
					break;
			}
		}

		private void Curve(int dx1, int dy1, int dx2, int dy2, int dx3, int dy3)
		{
			Point p1 = new Point(currentPoint.X + dx1, currentPoint.Y + dy1);
			Point p2 = new Point(p1.X + dx2, p1.Y + dy2);
			CurveTo(p1, p2, new Point(p2.X + dx3, p2.Y + dy3));
		}

		private void Append(string name, int dx, int dy)
		{
			T1Glyph part = name == null ? null : font.GetGlyph(name);
			// Unknown names and glyphs without an outline are skipped, so the other part is still
			// drawn.
			if (part == null || part.Oultlines == null)
			{
				return;
			}
			c_o outline = part.Oultlines.c_d24ac227();
			// Shifts the part by (dx, dy) before its figures join the geometry.
			outline.c_65aaba64(new c_b(1, 0, 0, 1, dx, dy));
			geometry.get_Figures().AddRange(outline.Geometry.get_Figures());
		}

		/// <summary>Font units to the em, from the font's matrix (1000 without one).</summary>
		private double UnitsPerEm()
		{
			CffFontDict cff = font as CffFontDict;
			T1PostScriptFont type1 = font as T1PostScriptFont;
			double scale = cff != null ? cff.FontMatrix.M11 : type1 != null && type1.FontMatrix != null ? type1.FontMatrix.ToMatrix().M11 : 0.001;
			// A matrix value of 0.001 gives 1000 units per em, and 0.0005 gives 2000. A zero value
			// falls back to 1000.
			return scale == 0 ? 1000 : 1 / System.Math.Abs(scale);
		}

		private c_em Figure()
		{
			if (figure == null)
			{
				MoveTo(currentPoint.X, currentPoint.Y);
			}
			return figure;
		}

		private void CloseFigure()
		{
			if (figure != null)
			{
				figure.IsClosed = true;
				figure = null;
			}
		}
	}
}
