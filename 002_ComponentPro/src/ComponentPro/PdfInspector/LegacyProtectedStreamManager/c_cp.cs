/*
 * Reads one component record of a composite glyph from c_lh: flags, glyph index, two arguments
 * whose width depends on a flag, then up to four scale values, all stored as a c_b built from a
 * 2×2 matrix and offsets. Every field shares the reader's position, so the reads must stay in
 * exactly this order; a skipped or extra read misaligns everything read after it.
 */
using ComponentPro.Drawing;
using System;

namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    internal class c_cp
    {
        // Arg1and2AreWords (0x0001)
        internal const int a = 0;
        // ArgsAreXYValues  (0x0002)
        internal const int b = 1;
        // RoundXYToGrid    (0x0004)
        internal const int c = 2;
        // WeHaveAScale     (0x0008)
        internal const int d = 3;
        // MoreComponents   (0x0020)
        internal const int e = 5;
        // WeHaveAnXAndYScale   (0x0040)
        internal const int f = 6;
        // WeHaveATwoByTwo      (0x0080)
        internal const int g = 7;
        // WeHaveInstructions   (0x0100)
        internal const int h = 8;
        // UseMyMetrics         (0x0200)
        internal const int i = 9;
        // OverlapCompound      (0x0400)
        internal const int j = 10;

        private ushort flags;
        private ushort glyphIndex;
        private c_b   transform;

        public ushort Flags
        {
            get { return flags; }
            private set { flags = value; }
        }

        public ushort GlyphIndex
        {
            get { return glyphIndex; }
            private set { glyphIndex = value; }
        }

        public c_b Transform
        {
            get { return transform; }
            private set { transform = value; }
        }

        internal bool c_4fb4f9d(byte f)
        {
            return c_eq.c_134fbefe(Flags, f);
        }

        public void c_19bbef13(c_lh reader)
        {
            Flags          = reader.c_3d465abd();
            GlyphIndex     = reader.c_3d465abd();
            
            int dx, dy;

            dx = dy = 0;
            // With flag a set, the arguments are read with c_d07fce10 or skipped with c_3d465abd;
            // otherwise c_a7c6a539 is used. When flag b is clear, the arguments are still consumed
            // to keep the reader aligned, but dx and dy stay 0.
            if (c_4fb4f9d(a))
            {
                if (c_4fb4f9d(b))
                {
                    dx = reader.c_d07fce10();
                    dy = reader.c_d07fce10();
                }
                else
                {
                    reader.c_3d465abd();
                    reader.c_3d465abd();
                }
            }
            else
            {
                if (c_4fb4f9d(b))
                {
                    dx = reader.c_a7c6a539();
                    dy = reader.c_a7c6a539();
                }
                else
                {
                    reader.c_a7c6a539();
                    reader.c_a7c6a539();
                }
            }

            // The matrix starts as identity. Flags d, f and g are tested in that order and only
            // the first one set is read, giving one, two or four values.
            float m11, m12, m21, m22;
            m11 = m22 = 1;
            m12 = m21 = 0;

            if (c_4fb4f9d(d)) {
                m11 = m22 = reader.c_1275ca56();
            }
            else if (c_4fb4f9d(f)) {
                m11 = reader.c_1275ca56();
                m22 = reader.c_1275ca56();
            }
            else if (c_4fb4f9d(g)) {
                m11 = reader.c_1275ca56();
                m12 = reader.c_1275ca56();
                m21 = reader.c_1275ca56();
                m22 = reader.c_1275ca56();
            }

            Transform = new c_b(m11, m12, m21, m22, dx, dy);
        }
    }
}
