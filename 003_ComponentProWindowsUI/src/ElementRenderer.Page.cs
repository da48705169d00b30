namespace ComponentPro.Windows.UI
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// The matrices of the elements being drawn: each pushed matrix is taken through the one
    /// below it, so the top maps the innermost element's space to the page's view.
    /// </summary>
    class TransformationStack
    {
        private readonly Stack<Matrix3x2> stack = new Stack<Matrix3x2>();

        public Matrix3x2 CurrentTransform
        {
            get { return stack.Count == 0 ? Matrix3x2.Identity : stack.Peek(); }
        }

        public void Concat(Matrix3x2 matrix)
        {
            stack.Push(matrix * CurrentTransform);
        }

        public void Pop()
        {
            stack.Pop();
        }
    }

    partial class ElementRenderer
    {
        private Font textFont;

        /// <summary>
        /// Draws a page's content through the page's matrix (PDF space to the page's view, 96 dpi,
        /// y down) on the graphics.
        /// </summary>
        public void RenderPageObjects(c_ks content, Graphics dc, Matrix3x2 pageMatrix)
        {
            if (content == null)
                return;
            TransformationStack.Concat(pageMatrix);
            foreach (c_ti element in content)
            {
                LayoutElement layoutElement = element as LayoutElement;
                if (layoutElement != null)
                    Render(layoutElement, dc);
            }
            TransformationStack.Pop();
        }

        /// <summary>
        /// Draws each glyph of the run that is filled or stroked: its outline from the font when
        /// the font has one, else its text in a sans-serif face fitted to the glyph's box.
        /// </summary>
        private void RenderText(PdfText text, Graphics dc)
        {
            TransformationStack.Concat(text.get_TransformMatrix());
            Matrix oldTransform = dc.Transform;
            Matrix newTransform = oldTransform.Clone();
            newTransform.Multiply(ElementsRenderer.GetMatrix(TransformationStack.CurrentTransform));
            dc.Transform = newTransform;
            SmoothingMode oldMode = dc.SmoothingMode;
            dc.SmoothingMode = SmoothingMode.AntiAlias;

            RenderingContext context = new RenderingContext();
            foreach (c_tj glyph in text.get_Glyphs())
            {
                if (!(glyph.IsFilled && glyph.Fill != null) && !(glyph.IsStroked && glyph.Stroke != null))
                    continue;
                if (glyph.Outlines != null)
                    RenderGlyphOutline(glyph, context, dc);
                else
                    RenderGlyphText(glyph, context, dc);
            }

            dc.SmoothingMode = oldMode;
            dc.Transform = oldTransform;
            TransformationStack.Pop();
        }

        /// <summary>
        /// The outline stands on the baseline from the glyph's origin, y down, Size units to the
        /// em; the glyph's matrix takes its box (one em high, the baseline at its foot) to the
        /// text's space.
        /// </summary>
        private void RenderGlyphOutline(c_tj glyph, RenderingContext context, Graphics dc)
        {
            c_o outline = glyph.Outlines;
            if (outline.Size <= 0)
                return;
            Matrix3x2 toBox = new Matrix3x2(1 / outline.Size, 0, 0, 1 / outline.Size, 0, 1);
            using (GraphicsPath path = ElementsRenderer.GetPath(outline.Geometry, outline.Geometry.get_TransformMatrix() * toBox * glyph.TransformMatrix))
            {
                if (glyph.IsFilled && glyph.Fill != null)
                    dc.FillPath(colorManger.GetBrush(glyph.Fill, context), path);
                if (glyph.IsStroked && glyph.Stroke != null)
                {
                    using (Pen pen = new Pen(colorManger.GetBrush(glyph.Stroke, context), (float)glyph.StrokeThickness))
                        dc.DrawPath(pen, path);
                }
            }
        }

        private void RenderGlyphText(c_tj glyph, RenderingContext context, Graphics dc)
        {
            if (string.IsNullOrEmpty(glyph.ToUnicode) || char.IsWhiteSpace(glyph.ToUnicode, 0))
                return;
            if (textFont == null)
                textFont = new Font(FontFamily.GenericSansSerif, 100, GraphicsUnit.Pixel);
            FontFamily family = textFont.FontFamily;
            float ascent = 100f * family.GetCellAscent(FontStyle.Regular) / family.GetEmHeight(FontStyle.Regular);
            SizeF measured = dc.MeasureString(glyph.ToUnicode, textFont, PointF.Empty, StringFormat.GenericTypographic);
            float scaleX = measured.Width > 0 ? (float)(glyph.Width * 100) / measured.Width : 1;

            // 100 units to the em, the baseline at the foot of the glyph's box
            Matrix oldTransform = dc.Transform;
            Matrix boxTransform = oldTransform.Clone();
            boxTransform.Multiply(ElementsRenderer.GetMatrix(glyph.TransformMatrix));
            boxTransform.Scale(scaleX / 100, 1f / 100);
            dc.Transform = boxTransform;
            dc.DrawString(glyph.ToUnicode, textFont, colorManger.GetBrush(glyph.IsFilled && glyph.Fill != null ? glyph.Fill : glyph.Stroke, context), 0, 100 - ascent, StringFormat.GenericTypographic);
            dc.Transform = oldTransform;
        }
    }
}
