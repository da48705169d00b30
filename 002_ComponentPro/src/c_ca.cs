using System.Collections.Generic;
using ComponentPro.Drawing;
using ComponentPro.PdfInspector.LegacyProtectedStreamManager;

/// <summary>
/// Runs a Type 2 charstring of a CFF font: moves, lines and curves build the glyph's outline (in
/// font units, y up), subroutines are called through the font dictionary, hints are passed
/// over, and an extra first operand of the first stack-clearing operator is the glyph's width
/// (less the font's nominal width).
/// </summary>
internal class c_ca
{
	private readonly c_un topDict;

	private readonly List<double> stack = new List<double>();

	private readonly c_en geometry = new c_en();

	private c_em figure;

	private double x, y;

	private int stems;

	private bool widthRead;

	private bool ended;

	private int depth;

	public c_ca(c_un topDict)
	{
		this.topDict = topDict;
	}

	public c_o GlyphOutlines
	{
		get { return new c_o(geometry, 0); }
	}

	public int? Width { get; private set; }

	public void c_5730f05e(byte[] charString)
	{
		Run(charString);
	}

	private void Run(byte[] code)
	{
		if (++depth > 10)
		{
			throw new System.IO.InvalidDataException("Charstring subroutines nest too deep.");
		}
		c_nv reader = new c_nv(code, c_cd.CharStringByteEncodings);
		while (!reader.EndOfFile && !ended)
		{
			byte b = reader.c_8ae6c181(0);
			if (b == 28 || b >= 32)
			{
				double value;
				c_cl.c_dbee26a7(reader.c_1b54e59a(), out value);
				stack.Add(value);
				continue;
			}
			reader.c_19bbef13();
			int op = b == 12 ? 1200 + reader.c_19bbef13() : b;
			Operator(op, reader);
		}
		depth--;
	}

	private void Operator(int op, c_nv reader)
	{
		switch (op)
		{
			case 1: case 3: case 18: case 23: // hstem vstem hstemhm vstemhm
				TakeWidth(stack.Count % 2 == 1);
				stems += stack.Count / 2;
				stack.Clear();
				break;
			case 19: case 20: // hintmask cntrmask
				TakeWidth(stack.Count % 2 == 1);
				stems += stack.Count / 2;
				stack.Clear();
				reader.c_8ae6c17e((stems + 7) / 8, System.IO.SeekOrigin.Current);
				break;
			case 21: // rmoveto
				TakeWidth(stack.Count > 2);
				MoveTo(x + Arg(0), y + Arg(1));
				stack.Clear();
				break;
			case 22: // hmoveto
				TakeWidth(stack.Count > 1);
				MoveTo(x + Arg(0), y);
				stack.Clear();
				break;
			case 4: // vmoveto
				TakeWidth(stack.Count > 1);
				MoveTo(x, y + Arg(0));
				stack.Clear();
				break;
			case 5: // rlineto
				for (int i = 0; i + 1 < stack.Count; i += 2)
				{
					LineTo(x + stack[i], y + stack[i + 1]);
				}
				stack.Clear();
				break;
			case 6: case 7: // hlineto vlineto
				bool horizontal = op == 6;
				foreach (double d in stack)
				{
					if (horizontal) LineTo(x + d, y); else LineTo(x, y + d);
					horizontal = !horizontal;
				}
				stack.Clear();
				break;
			case 8: // rrcurveto
				for (int i = 0; i + 5 < stack.Count; i += 6)
				{
					Curve(stack[i], stack[i + 1], stack[i + 2], stack[i + 3], stack[i + 4], stack[i + 5]);
				}
				stack.Clear();
				break;
			case 24: // rcurveline
			{
				int i = 0;
				for (; i + 5 < stack.Count - 2; i += 6)
				{
					Curve(stack[i], stack[i + 1], stack[i + 2], stack[i + 3], stack[i + 4], stack[i + 5]);
				}
				if (i + 1 < stack.Count) LineTo(x + stack[i], y + stack[i + 1]);
				stack.Clear();
				break;
			}
			case 25: // rlinecurve
			{
				int i = 0;
				for (; i + 1 < stack.Count - 6; i += 2)
				{
					LineTo(x + stack[i], y + stack[i + 1]);
				}
				if (i + 5 < stack.Count) Curve(stack[i], stack[i + 1], stack[i + 2], stack[i + 3], stack[i + 4], stack[i + 5]);
				stack.Clear();
				break;
			}
			case 26: // vvcurveto
			{
				int i = 0;
				double dx1 = 0;
				if (stack.Count % 4 == 1) dx1 = stack[i++];
				for (; i + 3 < stack.Count; i += 4)
				{
					Curve(dx1, stack[i], stack[i + 1], stack[i + 2], 0, stack[i + 3]);
					dx1 = 0;
				}
				stack.Clear();
				break;
			}
			case 27: // hhcurveto
			{
				int i = 0;
				double dy1 = 0;
				if (stack.Count % 4 == 1) dy1 = stack[i++];
				for (; i + 3 < stack.Count; i += 4)
				{
					Curve(stack[i], dy1, stack[i + 1], stack[i + 2], stack[i + 3], 0);
					dy1 = 0;
				}
				stack.Clear();
				break;
			}
			case 30: case 31: // vhcurveto hvcurveto
			{
				bool startHorizontal = op == 31;
				int i = 0;
				while (i + 3 < stack.Count)
				{
					double last = stack.Count - i == 5 ? stack[i + 4] : 0;
					if (startHorizontal)
						Curve(stack[i], 0, stack[i + 1], stack[i + 2], last, stack[i + 3]);
					else
						Curve(0, stack[i], stack[i + 1], stack[i + 2], stack[i + 3], last);
					startHorizontal = !startHorizontal;
					i += 4;
				}
				stack.Clear();
				break;
			}
			case 10: // callsubr
				CallSubr(topDict.GetLocalSubr((int)Pop()));
				break;
			case 29: // callgsubr
				CallSubr(topDict.GetGlobalSubr((int)Pop()));
				break;
			case 11: // return
				break;
			case 14: // endchar
				TakeWidth(stack.Count == 1 || stack.Count == 5);
				if (stack.Count == 4)
				{
					Accent();
				}
				CloseFigure();
				stack.Clear();
				ended = true;
				break;
			case 1234: // hflex
				Curve(Arg(0), 0, Arg(1), Arg(2), Arg(3), 0);
				Curve(Arg(4), 0, Arg(5), -Arg(2), Arg(6), 0);
				stack.Clear();
				break;
			case 1235: // flex
				Curve(Arg(0), Arg(1), Arg(2), Arg(3), Arg(4), Arg(5));
				Curve(Arg(6), Arg(7), Arg(8), Arg(9), Arg(10), Arg(11));
				stack.Clear();
				break;
			case 1236: // hflex1
				Curve(Arg(0), Arg(1), Arg(2), Arg(3), Arg(4), 0);
				Curve(Arg(5), 0, Arg(6), Arg(7), Arg(8), -(Arg(1) + Arg(3) + Arg(7)));
				stack.Clear();
				break;
			case 1237: // flex1
			{
				double dx = Arg(0) + Arg(2) + Arg(4) + Arg(6) + Arg(8);
				double dy = Arg(1) + Arg(3) + Arg(5) + Arg(7) + Arg(9);
				Curve(Arg(0), Arg(1), Arg(2), Arg(3), Arg(4), Arg(5));
				if (System.Math.Abs(dx) > System.Math.Abs(dy))
					Curve(Arg(6), Arg(7), Arg(8), Arg(9), Arg(10), -dy);
				else
					Curve(Arg(6), Arg(7), Arg(8), Arg(9), -dx, Arg(10));
				stack.Clear();
				break;
			}
			default:
				// arithmetic, storage and other operators do not occur in the fonts PDFs embed
				stack.Clear();
				break;
		}
	}

	/// <summary>endchar with four operands (adx ady bchar achar): a base and an accent glyph by standard code.</summary>
	private void Accent()
	{
		string[] standard = c_iw.StandardEncoding.c_727903b3();
		double adx = stack[0], ady = stack[1];
		int baseCode = (int)stack[2], accentCode = (int)stack[3];
		Append(standard[baseCode & 255], 0, 0);
		Append(standard[accentCode & 255], adx, ady);
	}

	private void Append(string name, double dx, double dy)
	{
		if (name == null)
		{
			return;
		}
		c_cc glyph = topDict.CharString[topDict.GetGlyphId(name)];
		c_o outline = glyph.Oultlines.c_d24ac227();
		outline.c_65aaba64(new c_b(1, 0, 0, 1, dx, dy));
		geometry.get_Figures().AddRange(outline.Geometry.get_Figures());
	}

	private void CallSubr(byte[] code)
	{
		if (code != null)
		{
			Run(code);
		}
	}

	private void TakeWidth(bool hasWidth)
	{
		if (!widthRead)
		{
			widthRead = true;
			if (hasWidth && stack.Count > 0)
			{
				Width = (int)stack[0];
				stack.RemoveAt(0);
			}
		}
	}

	private double Arg(int index)
	{
		return index < stack.Count ? stack[index] : 0;
	}

	private double Pop()
	{
		double value = stack[stack.Count - 1];
		stack.RemoveAt(stack.Count - 1);
		return value;
	}

	private void MoveTo(double newX, double newY)
	{
		CloseFigure();
		x = newX;
		y = newY;
		figure = new c_em();
		figure.StartPoint = new Point(x, y);
		figure.IsFilled = true;
		geometry.get_Figures().Add(figure);
	}

	private void LineTo(double newX, double newY)
	{
		x = newX;
		y = newY;
		c_qo line = new c_qo();
		line.set_Point(new Point(x, y));
		Figure().Segments.Add(line);
	}

	private void Curve(double dx1, double dy1, double dx2, double dy2, double dx3, double dy3)
	{
		c_qn curve = new c_qn();
		curve.Point1 = new Point(x + dx1, y + dy1);
		curve.Point2 = new Point(x + dx1 + dx2, y + dy1 + dy2);
		x += dx1 + dx2 + dx3;
		y += dy1 + dy2 + dy3;
		curve.Point3 = new Point(x, y);
		Figure().Segments.Add(curve);
	}

	private c_em Figure()
	{
		if (figure == null)
		{
			MoveTo(x, y);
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
