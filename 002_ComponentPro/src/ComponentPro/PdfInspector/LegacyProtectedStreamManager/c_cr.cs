using System;

namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// TrueType glyph shape.
    /// </summary>
    internal class c_cr
    {
        private ushort glyphId;
        private c_cq form;

        public c_cr(ushort glyphID)
        {
            GlyphId = glyphID;
            // Without a form argument the glyph takes c_cq.a.
            Form = c_cq.a;
        }

        public c_cr(ushort glyphID, c_cq form)
        {
            GlyphId = glyphID;
            Form    = form;
        }

        /// <summary>
        /// Gets the lookup order of the glyph in the currently loaded <see cref="c_eh"/> object.
        /// </summary>
        public ushort GlyphId
        {
            get { return glyphId; }
            private set { glyphId = value; }
        }

        /// <summary>
        /// Gets contextual form of the glyph.
        /// </summary>
        public c_cq Form
        {
            get { return form; }
            private set { form = value; }
        }

        public override string ToString()
        {
            // Produces the glyph id, then the form in parentheses, then a semicolon, as
            // "id(form);".
            return String.Format("{0}({1});", GlyphId, Form);
        }
    }
}
