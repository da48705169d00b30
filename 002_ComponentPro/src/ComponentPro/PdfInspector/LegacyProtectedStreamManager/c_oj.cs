using System;
using System.Linq;
using ComponentPro.Drawing;

namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// Represents a type 2 font.
    /// </summary>
    internal class c_oj : c_k
    {
        private c_oh font;

        public c_oj(byte[] data)
        {
            this.c_97690b88(data);
        }

        /// <summary>
        /// Style and metric properties are not available for this font and always throw.
        /// </summary>
        public override string FontFamily
        {
            get { throw new NotSupportedException(); }
        }

        public override bool IsBold
        {
            get { throw new NotSupportedException(); }
        }

        public override bool IsItalic
        {
            get { throw new NotSupportedException(); }
        }

        public override short Ascender
        {
            get { throw new NotSupportedException(); }
        }

        public override short Descender
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the font associated with the current font object. 
        /// </summary>
        public c_oh Font
        {
            get { return font; }
            private set { font = value; }
        }

        public string c_84809a9b(ushort gid)
        {
            return Font.GetGlyphName(gid);
        }

        /// <summary>
        /// Loads the current font from the specified uncompressed binary data.
        /// </summary>
        /// <param name="buffer">Uncompressed font binary data.</param>
        private void c_97690b88(byte[] buffer)
        {
            // Data that passes the first-byte test in c_uq is converted before the table is
            // parsed.
            buffer = c_uq.c_6cc398fb(buffer);

            var table = new c_eh();
            table.c_5730f05e(buffer);

            // Only the first font in the table is used. With none, Font stays null and the members
            // below throw NullReferenceException.
            Font = (from f in table.Fonts.Values
                    select f).FirstOrDefault();
        }

        /// <summary>
        /// Gets the width of the specified glyph.
        /// </summary>
        public override void c_a1173785(c_n graphicsState)
        {
            // The glyph width is divided by 1000, so a width of 500 becomes 0.5.
            graphicsState.AdvancedWidth = Font.GetAdvancedWidth((ComponentPro.PdfInspector.Private.Glyph)graphicsState) * Font.FontMatrix.ToMatrix().M11;
        }

        public override void c_edf0f790(c_n graphicsState, double scale)
        {
            Font.LoadOutlines((ComponentPro.PdfInspector.Private.Glyph)graphicsState, scale);
        }
    }
}
