/*
 * Implements the charstring path and hint operators, the operand reader that feeds them, and a
 * routine that drops located segments from a byte buffer. Each operator class reads numbers from
 * the shared Operands of a T1CharStringContext and turns them into relative moves, lines and
 * curves through base-class helpers. It then clears the operands so the next operator starts
 * empty. Width and side-bearing operators set context.Width and CurrentPoint. T1CParser peeks a
 * byte and delegates to the encoding table it was given, and T1CCipher locates four segments and
 * returns the buffer without their bytes.
 */
using System;
using System.Collections.Generic;
using ComponentPro.PdfInspector.Private.PostScript.Parser;
using ComponentPro.Drawing;
using ComponentPro.PdfInspector.Private;

namespace ComponentPro.PdfInspector.Private.PostScript
{
    /// <summary>
    /// With an odd count, the first operand is the starting dy of the first curve only. Each group
    /// of four then makes a curve ending with no y change, so a b c d e give one curve (b, a, c, d,
    /// e, 0). Fewer than four leftovers are dropped by Clear.
    /// </summary>
    class THHCurveTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            int dy1 = 0;
            if ((operands.Count % 2) != 0)
                dy1 = operands.Shift();
            while (operands.Count / 4 > 0)
            {
                int dx1 = operands.Shift();
                int dx2 = operands.Shift();
                int dy2 = operands.Shift();
                int dx3 = operands.Shift();
                Proceed(context, dx1, dy1, dx2, dy2, dx3, 0);
                dy1 = 0;
            }
            operands.Clear();
        }
    }

    /// <summary>
    /// Consumes stem hint operands; its only lasting effect on the context is through Width.
    /// </summary>
    class THStem : T1Operator
    {
        /// <summary>
        /// Acts only while Width is unset. An odd operand count means the first operand is the
        /// width (5 operands give the width and leave two stem pairs), while an even count sets the
        /// width to 0.
        /// </summary>
        private static void SetWidth(T1CharStringContext context)
        {
            if (context.Width.HasValue)
                return;
            if (context.Operands.Count % 2 == 1)
            {
                context.Width = context.Operands.Shift();
                return;
            }
            context.Width = 0;
        }

        public override void Execute(T1CharStringContext context)
        {
            SetWidth(context);
            context.Operands.Clear();
        }
        /// <summary>
        /// count is taken before SetWidth may remove the width, and integer division gives the same
        /// answer either way: 5 or 4 operands both give 2 stems.
        /// </summary>
        internal void Execute(T1CharStringContext context, out int count)
        {
            count = context.Operands.Count / 2;
            this.Execute(context);
        }
    }

    /// <summary>
    /// Handles operands exactly as THStem does; the mask does not change the result.
    /// </summary>
    class THintMask : THStem
    {
        public void Execute(T1CharStringContext context, byte[] mask)
        {
            this.Execute(context);
        }
    }

    /// <summary>
    /// Lines alternate horizontal and vertical. An even count pairs as (dx, dy), while an odd count
    /// takes one horizontal first and then pairs as (dy, dx). For example, a b c give H a, V b, H
    /// c.
    /// </summary>
    class THLineTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            if ((operands.Count % 2) == 0)
                while (operands.Count > 0)
                {
                    int dx = operands.Shift();
                    int dy = operands.Shift();
                    Proceed_H(context, dx);
                    Proceed_V(context, dy);
                }
            else
            {
                int d = operands.Shift();
                Proceed_H(context, d);
                while (operands.Count > 0)
                {
                    int dy = operands.Shift();
                    int dx = operands.Shift();
                    Proceed_V(context, dy);
                    Proceed_H(context, dx);
                }
            }
            operands.Clear();
        }
    }

    /// <summary>
    /// Base SetWidth is told one operand is expected before dx is taken, and the point moves only
    /// horizontally.
    /// </summary>
    class THMoveTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            SetWidth(context, 1);
            int dx = context.Operands.Shift();
            MoveTo(context, dx, 0);
            context.Operands.Clear();
        }        
    }

    /// <summary>
    /// Needs at least two operands, and fewer just clears them. The first two popped values become
    /// the width and the x side bearing. The width is set even if one was already set, and the
    /// current point becomes (sbx, 0).
    /// </summary>
    class THSBW : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            if (operands.Count < 2)
            {
                operands.Clear();
                return;
            }
            int wx = operands.Pop();
            int sbx = operands.Pop();
            operands.Clear();
            context.Width = wx;
            context.CurrentPoint = new Point(sbx, 0);
        }
    }

    /// <summary>
    /// Curves alternate between starting horizontally and starting vertically. When the count mod 8
    /// is 0 or 1, operands go in groups of eight making two curves, and a single leftover becomes
    /// the last curve's final dy. Otherwise the first four make a curve, and a fifth only if
    /// exactly five exist becomes its final dx. For example, 13 operands give four, then eight with
    /// the last one as the final dx.
    /// </summary>
    class THVCurveTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            if ((operands.Count % 8) == 0 || (operands.Count % 8) == 1)
                while (operands.Count / 8 > 0)
                {
                    int dx1 = operands.Shift();
                    int dx2 = operands.Shift();
                    int dy2 = operands.Shift();
                    int dy3 = operands.Shift();
                    int dy4 = operands.Shift();
                    int dx5 = operands.Shift();
                    int dy5 = operands.Shift();
                    int dx6 = operands.Shift();
                    int d = operands.Count == 1 ? operands.Shift() : 0;
                    Proceed(context, dx1, 0, dx2, dy2, 0, dy3);
                    Proceed(context, 0, dy4, dx5, dy5, dx6, d);
                }
            else
            {
                int dx1 = operands.Shift();
                int dx2 = operands.Shift();
                int dy2 = operands.Shift();
                int dy3 = operands.Shift();
                int d = operands.Count == 1 ? operands.Shift() : 0;
                Proceed(context, dx1, 0, dx2, dy2, d, dy3);
                while (operands.Count / 8 > 0)
                {
                    int dy4 = operands.Shift();
                    int dx5 = operands.Shift();
                    int dy5 = operands.Shift();
                    int dx6 = operands.Shift();
                    int dx7 = operands.Shift();
                    int dx8 = operands.Shift();
                    int dy8 = operands.Shift();
                    int dy9 = operands.Shift();
                    d = operands.Count == 1 ? operands.Shift() : 0;
                    Proceed(context, 0, dy4, dx5, dy5, dx6, 0);
                    Proceed(context, dx7, 0, dx8, dy8, d, dy9);
                }
            }
            operands.Clear();
        }
    }

    /// <summary>
    /// Moves whatever PopAll takes from PostScriptStack onto the operands, leaving those values for
    /// the next operator.
    /// </summary>
    class TReturn : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            context.Operands.PushAll(context.PostScriptStack.PopAll());
        }
    }

    /// <summary>
    /// Groups of six form curves, and the two that remain form a line. C# evaluates the arguments
    /// left to right, so the first shifted value is dx.
    /// </summary>
    class TRCurveLine : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            while (operands.Count / 6 > 0)
            {
                int dx1 = operands.Shift();
                int dy1 = operands.Shift();
                int dx2 = operands.Shift();
                int dy2 = operands.Shift();
                int dx3 = operands.Shift();
                int dy3 = operands.Shift();
                Proceed(context, dx1, dy1, dx2, dy2, dx3, dy3);
            }
            Proceed(context, operands.Shift(), operands.Shift());
            operands.Clear();
        }
    }

    /// <summary>
    /// Leaves the context unchanged, including any operands still present.
    /// </summary>
    class TEndChar : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
        }
    }

    /// <summary>
    /// Pairs become lines while more than six operands remain, and the last six form the curve. For
    /// example, 10 operands give two lines followed by one curve.
    /// </summary>
    class TRLineCurve : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            while (operands.Count > 6)
                Proceed(context, operands.Shift(), operands.Shift());
            int dx1 = operands.Shift();
            int dy1 = operands.Shift();
            int dx2 = operands.Shift();
            int dy2 = operands.Shift();
            int dx3 = operands.Shift();
            int dy3 = operands.Shift();
            Proceed(context, dx1, dy1, dx2, dy2, dx3, dy3);
            operands.Clear();
        }
    }

    /// <summary>
    /// Each (dx, dy) pair becomes a line, and an odd leftover is dropped.
    /// </summary>
    class TRLineTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            while (operands.Count / 2 > 0)
            {
                int dx = operands.Shift();
                int dy = operands.Shift();
                Proceed(context, dx, dy);
            }
            context.Operands.Clear();
        }
    }

    /// <summary>
    /// Base SetWidth is told two operands are expected before dx and dy are taken.
    /// </summary>
    class TRMoveTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            SetWidth(context, 2);
            int dx = context.Operands.Shift();
            int dy = context.Operands.Shift();
            MoveTo(context, dx, dy);
            context.Operands.Clear();
        }
    }

    /// <summary>
    /// Each group of six becomes a curve, and up to five leftover operands are dropped.
    /// </summary>
    class TRRCurveTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            while (operands.Count / 6 > 0)
            {
                int dx1 = operands.Shift();
                int dy1 = operands.Shift();
                int dx2 = operands.Shift();
                int dy2 = operands.Shift();
                int dx3 = operands.Shift();
                int dy3 = operands.Shift();
                Proceed(context, dx1, dy1, dx2, dy2, dx3, dy3);
            }
            operands.Clear();
        }
    }

    /// <summary>
    /// Needs at least four operands. After the first popped value is dropped, the next three become
    /// the width, the y side bearing and the x side bearing, and the current point becomes (sbx,
    /// sby).
    /// </summary>
    class TSbW : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            if (operands.Count < 4)
            {
                operands.Clear();
                return;
            }
            operands.Pop();
            int wx = operands.Pop();
            int sby = operands.Pop();
            int sbx = operands.Pop();
            operands.Clear();
            context.Width = wx;
            context.CurrentPoint = new Point(sbx, sby);
        }
    }

    /// <summary>
    /// Needs five operands, popped in turn as accent code, base code, ady, adx and one dropped
    /// value. Codes outside 0–255 return without composing. Otherwise both codes are named through
    /// StandardEncoding and handed with the offset to ComposeAccented.
    /// </summary>
    class TSeac : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            if (operands.Count < 5)
            {
                operands.Clear();
                return;
            }
            int accentCode = operands.Pop();
            int baseCode = operands.Pop();
            int ady = operands.Pop();
            int adx = operands.Pop();
            operands.Pop();
            if (accentCode < 0 || accentCode > 255 || baseCode < 0 || baseCode > 255)
            {
                operands.Clear();
                return;
            }
            string accentName = T1StandardEncodingExtensions.StandardEncoding[accentCode];
            string baseName = T1StandardEncodingExtensions.StandardEncoding[baseCode];
            context.ComposeAccented(accentName, baseName, adx, ady);
            operands.Clear();
        }
    }

    /// <summary>
    /// Sets an absolute current point from the last two popped values, dy first. With fewer than
    /// two operands it just clears them.
    /// </summary>
    class TSetCurrentPoint : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            if (operands.Count < 2)
            {
                operands.Clear();
                return;
            }
            int dy = operands.Pop();
            int dx = operands.Pop();
            operands.Clear();
            context.CurrentPoint = new Point(dx, dy);
        }
    }

    /// <summary>
    /// Mirrors THVCurveTo, with the first curve starting vertically. In the groups-of-eight path, a
    /// single leftover becomes the last curve's final dx. In the other path, the fifth operand, or
    /// the one after the last group, becomes the final dy.
    /// </summary>
    class TVHCurveTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            if ((operands.Count % 8) == 0 || (operands.Count % 8) == 1)
                while (operands.Count / 8 > 0)
                {
                    int dy1 = operands.Shift();
                    int dx2 = operands.Shift();
                    int dy2 = operands.Shift();
                    int dx3 = operands.Shift();
                    int dx4 = operands.Shift();
                    int dx5 = operands.Shift();
                    int dy5 = operands.Shift();
                    int dy6 = operands.Shift();
                    int d = operands.Count == 1 ? operands.Shift() : 0;
                    Proceed(context, 0, dy1, dx2, dy2, dx3, 0);
                    Proceed(context, dx4, 0, dx5, dy5, d, dy6);
                }
            else
            {
                int dy1 = operands.Shift();
                int dx2 = operands.Shift();
                int dy2 = operands.Shift();
                int dx3 = operands.Shift();
                int d = (operands.Count == 1) ? operands.Shift() : 0;
                Proceed(context, 0, dy1, dx2, dy2, dx3, d);
                while (operands.Count / 8 > 0)
                {
                    int dx4 = operands.Shift();
                    int dx5 = operands.Shift();
                    int dy5 = operands.Shift();
                    int dy6 = operands.Shift();
                    int dy7 = operands.Shift();
                    int dx8 = operands.Shift();
                    int dy8 = operands.Shift();
                    int dx9 = operands.Shift();
                    d = operands.Count == 1 ? operands.Shift() : 0;
                    Proceed(context, dx4, 0, dx5, dy5, 0, dy6);
                    Proceed(context, 0, dy7, dx8, dy8, dx9, d);
                }
            }
            operands.Clear();
        }
    }

    /// <summary>
    /// Like THLineTo but starting vertically: an even count pairs as (dy, dx), and an odd count
    /// takes one vertical first and then pairs as (dx, dy).
    /// </summary>
    class TVLineTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            if ((operands.Count % 2) == 0)
                while (operands.Count > 0)
                {
                    int dy = operands.Shift();
                    int dx = operands.Shift();
                    Proceed_V(context, dy);
                    Proceed_H(context, dx);
                }
            else
            {
                int d = operands.Shift();
                Proceed_V(context, d);
                while (operands.Count > 0)
                {
                    int dx = operands.Shift();
                    int dy = operands.Shift();
                    Proceed_H(context, dx);
                    Proceed_V(context, dy);
                }
            }
            operands.Clear();
        }
    }

    /// <summary>
    /// Base SetWidth is told one operand is expected before dy is taken, and the point moves only
    /// vertically.
    /// </summary>
    class TVMoveTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            SetWidth(context, 1);
            int dy = context.Operands.Shift();
            MoveTo(context, 0, dy);
            context.Operands.Clear();
        }
    }

    /// <summary>
    /// An odd count puts a starting dx on the first curve only. The next four always form a curve,
    /// and each further group of four makes a curve with no x change at either end. For example, 9
    /// operands give the first curve with the leading dx plus one more curve.
    /// </summary>
    class TVVCurveTo : T1Operator
    {
        public override void Execute(T1CharStringContext context)
        {
            Operands operands = context.Operands;
            int dx1 = 0;
            if ((operands.Count % 2) != 0)
                dx1 = operands.Shift();
            int dy1 = operands.Shift();
            int dx2 = operands.Shift();
            int dy2 = operands.Shift();
            int dy3 = operands.Shift();
            Proceed(context, dx1, dy1, dx2, dy2, 0, dy3);
            while (operands.Count / 4 > 0)
            {
                dy1 = operands.Shift();
                dx2 = operands.Shift();
                dy2 = operands.Shift();
                dy3 = operands.Shift();
                Proceed(context, 0, dy1, dx2, dy2, 0, dy3);
            }
            operands.Clear();
        }
    }

    /// <summary>
    /// Reads operands from a byte array using the encoding table it is given, so the same reader
    /// serves both dictionary and charstring data.
    /// </summary>
    class T1CParser : T1BinaryReader
    {
        private readonly T1CByteEncodings m_Encodings;

        public T1CParser(byte[] data, T1CByteEncodings encodings) : base(data)
        {
            this.m_Encodings = encodings;
        }

        /// <summary>
        /// Only peeks the lead byte, because every encoding's Parse reads it itself, either as a
        /// skipped marker or as part of the value. The byte must fall in a range of the table,
        /// since FindByteEncoding returns null otherwise.
        /// </summary>
        public object ParseOperand()
        {
            byte b = PeekByte(0);
            T1COperator encoding = this.m_Encodings.FindByteEncoding(b);
            return encoding.Parse(this);
        }
    }

    /// <summary>
    /// Locates four segments in a buffer and returns a new array without their bytes. m_Position is
    /// shared between ReadByte and the segment setup in OrderSegments.
    /// </summary>
    class T1CCipher
    {
        private byte[] m_Buffer;
        private CipherSegment[] m_Segments;
        private long m_Position;

        public T1CCipher()
        {
        }

        /// <summary>
        /// Before c_19bbef13 is handed this object, m_Position is set to the segment's offset, so
        /// any ReadByte or ReadUInt32 it makes starts there. Each next segment starts at offset +
        /// HeaderLength + NextHeaderOffset. The fourth is created from the buffer length minus 2
        /// and 2.
        /// </summary>
        public void OrderSegments()
        {
            long offset = 0;
            m_Segments = new CipherSegment[4];
            for (int i = 0; i < 3; i++)
            {
                m_Position = offset;
                CipherSegment segment = new CipherSegment(offset, 6);
                segment.c_19bbef13(this);
                m_Segments[i] = segment;
                offset += segment.HeaderLength + segment.NextHeaderOffset;
            }
            m_Segments[3] = new CipherSegment(m_Buffer.Length - 2, 2);
        }

        /// <summary>
        /// BitConverter follows the machine byte order, so on little-endian hosts the first byte
        /// read is the lowest.
        /// </summary>
        public uint ReadUInt32()
        {
            byte[] buffer = new byte[4];
            Read(buffer, buffer.Length);
            return BitConverter.ToUInt32(buffer, 0);
        }

        /// <summary>
        /// Advances m_Position; reading past the end throws IndexOutOfRangeException, which Read
        /// turns into false.
        /// </summary>
        public byte ReadByte()
        {
            return m_Buffer[m_Position++];
        }

        /// <summary>
        /// The buffer is set first because OrderSegments reads through it. Each byte index is then
        /// tested against all four segments, and the kept bytes keep their order; the result is
        /// empty when every byte lies in a segment.
        /// </summary>
        public byte[] DecryptEmbeddedHexa(byte[] buffer)
        {
            this.m_Buffer = buffer;
            OrderSegments();
            List<byte> bytes = new List<byte>(buffer.Length);
            for (int i = 0; i < this.m_Buffer.Length; i++)
            {
                if (!IsCipherByte(i))
                    bytes.Add(this.m_Buffer[i]);
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Stops at the first position past the end and returns false, leaving the rest of buffer
        /// as it was (zeros for the fresh array in ReadUInt32).
        /// </summary>
        private bool Read(byte[] buffer, int count)
        {
            for (int i = 0; i < count; i++)
            {
                try
                {
                    buffer[i] = ReadByte();
                }
                catch (IndexOutOfRangeException) { return false; }
            }
            return true;
        }

        /// <summary>
        /// True as soon as any segment's c_33ecf96a accepts pos.
        /// </summary>
        private bool IsCipherByte(long pos)
        {
            foreach (CipherSegment segment in this.m_Segments)
            {
                if (segment.c_33ecf96a(pos))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Three chained segments plus the trailing one make up the four entries of m_Segments.
        /// </summary>
        private const int SEGMENT_COUNT = 3;
        // contains header.
        private const int HEADER_SEGMENT_COUNT = 4;
    }
}
