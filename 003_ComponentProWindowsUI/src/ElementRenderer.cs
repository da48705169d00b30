/*
 * Draws a tree of PDF layout elements onto a GDI+ Graphics. Render dispatches on the element's
 * type, and canvases and clip paths recurse into their children. TransformationStack accumulates
 * the element matrices, and each Concat is paired with a Pop so the parent's transform is current
 * again once a child is done. Paths and images set the accumulated matrix on the Graphics only
 * while they draw and then restore the previous transform. A canvas clip is intersected with the
 * current clip and reset afterwards, and brushes come from one ColorManager cache that persists
 * across renders.
 */
namespace ComponentPro.Windows.UI
{
    using System.Drawing.Drawing2D;
    using ComponentPro.Documents;
    using ComponentPro.Drawing;

    partial class ElementRenderer
    {
        /// <summary>
        /// One brush cache for the life of this renderer, so a fill style seen again on a later
        /// page reuses its brush.
        /// </summary>
        private readonly ColorManager colorManger;
        private PdfViewerElement viewer;
        private const double epsilon = 0.01;

        public ElementRenderer(PdfViewerElement viewer)
        {
            this.viewer = viewer;
            this.transformationStack = new TransformationStack();
            this.colorManger = new ColorManager();
        }

        public TransformationStack TransformationStack
        {
            get { return transformationStack; }
        }

        private ElementsRenderer ElementsRenderer
        {
            get { return viewer.ElementsRenderer; }
        }

        /// <summary>
        /// Element types without a case are skipped without drawing.
        /// </summary>
        private void Render(LayoutElement element, System.Drawing.Graphics dc)
        {
            switch (element.Type)
            {
                case LayoutElementType.Canvas:
                    RenderCanvas((PdfCanvas)element, dc);
                    break;

                case LayoutElementType.Path:
                    RenderPath((PdfPath)element, dc);
                    break;

                case LayoutElementType.Image:
                    RenderImage((PdfImage)element, dc);
                    break;

                case LayoutElementType.ClipPath:
                    RenderClip((PdfClipPath)element, dc);
                    break;

                case LayoutElementType.Text:
                    RenderText((PdfText)element, dc);
                    break;

                default:

                    break;
            }
        }
        /// <summary>
        /// The canvas matrix is pushed first so its clip and all its children are placed in the
        /// canvas's coordinate space.
        /// </summary>
        private void RenderCanvas(PdfCanvas canvas, System.Drawing.Graphics dc)
        {
            TransformationStack.Concat(canvas.get_TransformMatrix());

            // The clip before the intersection is saved, so narrowing for this canvas does not
            // carry over to its siblings.
            System.Drawing.Region clip = dc.Clip;

            if (canvas.get_Clip() != null)
            {
                // The clip path is positioned by its own matrix combined with the accumulated
                // transform.
                Matrix3x2 m = canvas.get_Clip().get_TransformMatrix() * TransformationStack.CurrentTransform;
                dc.SetClip(ElementsRenderer.GetPath(canvas.get_Clip(), m), CombineMode.Intersect);
            }

            foreach (LayoutElement child in canvas.get_Children())
            {
                Render(child, dc);
            }

            // The clip is restored only when it was changed, matching the condition above.
            if (canvas.get_Clip() != null)
            {
                dc.Clip = clip;
            }


            // Pops the matrix pushed at the start of this method, so the stack depth matches what
            // the caller saw.
            TransformationStack.Pop();
        }


        /// <summary>
        /// Strokes and then fills one path under the accumulated transform, with a new
        /// RenderingContext for each path.
        /// </summary>
        private void RenderPath(PdfPath path, System.Drawing.Graphics dc)
        {
            TransformationStack.Concat(path.get_TransformMatrix());

            Matrix oldTransform = dc.Transform;

            Matrix newTransform = oldTransform.Clone();
            // Matrix.Multiply prepends by default, so the element's accumulated matrix is applied
            // before the Graphics' existing device transform.
            newTransform.Multiply(ElementsRenderer.GetMatrix(TransformationStack.CurrentTransform));
            dc.Transform = newTransform;

            RenderingContext context = new RenderingContext();
            GraphicsPath grp = ElementsRenderer.GetPath(path);

            if (path.get_Stroke() != null)
            {
                RenderPath(grp, colorManger.GetBrush(path.get_Stroke(), context), PenAlignment.Center, (float)path.get_StrokeThickness(), dc);
            }

            if (path.get_Fill() != null)
            {
                RenderFill(colorManger.GetBrush(path.get_Fill(), context), grp, dc);
            }

            TransformationStack.Pop();

            // Restores the Graphics transform so later siblings are not drawn under this path's
            // matrix.
            dc.Transform = oldTransform;
        }

        private void RenderClip(PdfClipPath clip, System.Drawing.Graphics dc)
        {
            foreach (LayoutElement child in clip.get_Children())
            {
                Render(child, dc);
            }
        }

        /// <summary>
        /// Draws one image through the document's format provider, making a new bitmap for each
        /// call and disposing it after the draw.
        /// </summary>
        private void RenderImage(PdfImage image, System.Drawing.Graphics dc)
        {
            ImageStructure imageStructure = viewer.Document.FormatProvider.GetImageStream(image);
            // Returns before Concat when there is nothing to draw, so no Pop is owed on this path.
            if ((imageStructure == null) || (imageStructure.Pixels == null))
                return;
            System.Drawing.Bitmap bmp = ElementsRenderer.CreateBitmap(imageStructure);
            Matrix oldTransform = dc.Transform;

            TransformationStack.Concat(image.get_TransformMatrix());
            Matrix newTransform = oldTransform.Clone();
            newTransform.Multiply(ElementsRenderer.GetMatrix(TransformationStack.CurrentTransform));
            dc.Transform = newTransform;

            // The bitmap is drawn into the unit square, so the image matrix alone sets its size
            // and placement on the page.
            dc.DrawImage(bmp, new System.Drawing.Rectangle(0, 0, 1, 1));
            dc.Transform = oldTransform;
            bmp.Dispose();
            TransformationStack.Pop();
        }

        /// <summary>
        /// Draws a solid stroke with no separate stroke brush.
        /// </summary>
        private static void RenderPath(System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Brush brush, PenAlignment alignment, float strokeWidth, System.Drawing.Graphics dc)
        {
            RenderPath(path, brush, alignment, strokeWidth, null, DashStyle.Solid, dc);
        }

        /// <summary>
        /// Antialiasing is switched on just for this draw and the previous smoothing mode is
        /// restored. A non-null strokeBrush replaces the brush the pen was built from.
        /// </summary>
        private static void RenderPath(System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Brush brush, PenAlignment alignment, float strokeWidth, System.Drawing.Brush strokeBrush, System.Drawing.Drawing2D.DashStyle dashStyle, System.Drawing.Graphics dc)
        {
            SmoothingMode oldMode = dc.SmoothingMode;
            dc.SmoothingMode = SmoothingMode.AntiAlias;

            using (System.Drawing.Pen p = new System.Drawing.Pen(brush))
            {
                p.Width = strokeWidth;
                p.Alignment = alignment;
                p.DashStyle = dashStyle;

                if (strokeBrush != null)
                {
                    p.Brush = strokeBrush;

                }
                dc.DrawPath(p, path);
            }

            dc.SmoothingMode = oldMode;
        }

        /// <summary>
        /// Fills with antialiasing and then restores the previous smoothing mode, as the stroke
        /// method does.
        /// </summary>
        private static void RenderFill(System.Drawing.Brush brush, System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Graphics dc)
        {
            SmoothingMode oldMode = dc.SmoothingMode;
            dc.SmoothingMode = SmoothingMode.AntiAlias;

            dc.FillPath(brush, path);

            dc.SmoothingMode = oldMode;
        }

        private readonly TransformationStack transformationStack;
    }
}
