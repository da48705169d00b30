/*
 * Converts parsed PDF elements, pages and link annotations into their viewer counterparts.
 * FlipElement walks images, forms and text glyphs to adjust their transforms, recursing into form
 * content. CreateViewPage sets a view page's crop box and turns the PDF rotation and size into a
 * transform scaled by 96/72 and a bounding rectangle. CreateAnnotation handles only links,
 * rebuilding their action or destination, with destination pages resolved through the provider's
 * GetViewPage.
 */
using System;
using ComponentPro.Documents;
using ComponentPro.Documents.Actions;
using ComponentPro.Documents.Annotations;
using ComponentPro.Documents.FormatProviders;
using ComponentPro.Drawing;
using ComponentPro.Documents.Navigation;

namespace ComponentPro.Documents.FormatProviders
{
    internal static class PdfImportHelper
    {
        /// <summary>
        /// Flips the Y coordinates of the element by a factor of -1.
        /// </summary>
        public static void FlipElement(c_ti element)
        {
            // The runtime type decides the handling, checked in the order c_xb, c_wz, c_xa. Any
            // other element is left unchanged.
            var glyph = element as c_xb;
            if (glyph != null)
            {
                FlipImage(glyph);
                return;
            }

            var form = element as c_wz;
            if (form != null)
            {
                FlipForm(form as c_wz);
                return;
            }

            var text = element as c_xa;

            if (text != null)
            {
                foreach (var item in text.get_Glyphs())
                {
                    FlipGlyph(item);
                }
            }
        }

        /// <summary>
        /// Creates the view page of the pdf page.
        /// </summary>
        public static PdfViewPage CreateViewPage(PdfViewDocument document, c_wo pdfPage)
        {
            var viewPage = new PdfViewPage(document);

            viewPage.CropBox = pdfPage.CropBox.c_6a8144d3();
            // A missing Rotate counts as 0. The remainder keeps its sign, so -90 stays -90 and 450
            // becomes 90; SetPageBounds later turns -90 into 270.
            var rotage = (pdfPage.Rotate == null) ? 0 : pdfPage.Rotate.get_Value() % 360;
            SetPageBounds(viewPage, viewPage.CropBox.Width, viewPage.CropBox.Height, rotage);
            return viewPage;
        }

        /// <summary>
        /// Processes a pdf annotation and turns it into a view annotation
        /// </summary>
        public static Annotation CreateAnnotation(c_rw pdfAnnotation, PdfFormatProvider provider)
        {
            Annotation result = null;
            // Only c_vv annotations yield a result. All others return null and get no Rect.
            if (pdfAnnotation is c_vv)
            {
                result = CreateLink((c_vv)pdfAnnotation, provider);
            }

            if (result != null)
                result.Rect = pdfAnnotation.get_Rect().c_6a8144d3();

            return result;
        }

        #region Private Methods

        /// <summary>
        /// Flips the Y coordinates of the image by a factor of -1.
        /// </summary>
        private static void FlipImage(c_xb image)
        {
            var originalMatrix = image.get_TransformMatrix();
            originalMatrix.c_2d7cad2d(1, -1, 0, 1);
            image.set_TransformMatrix(originalMatrix);
        }

        /// <summary>
        /// Flips the Y coordinates of the form element content by a factor of -1.
        /// </summary>
        private static void FlipForm(c_wz form)
        {
            foreach (var item in form.get_Content())
            {
                FlipElement(item);
            }
        }

        /// <summary>
        /// Flips the Y coordinates of the text element glyphs by a factor of -1.
        /// </summary>
        private static void FlipGlyph(c_tj glyph)
        {
            var matrix = glyph.TransformMatrix;
            matrix.c_20a02c5e(0, -glyph.Ascent / 1000);
            glyph.TransformMatrix = matrix;
        }

        /// <summary>
        /// Calculates the page bounding box based on the page dimensions and rotation.
        /// </summary>
        private static void SetPageBounds(PdfViewPage viewPage, double pageWidth, double pageHeight, int pageRotation)
        {
            // Rotations that are not multiples of 90 are treated as 0, and negative multiples get
            // 360 added. Every case reaching the switch is therefore 0, 90, 180 or 270.
            if (pageRotation % 90 != 0)
            {
                pageRotation = 0;
            }
            else if (pageRotation < 0)
            {
                pageRotation += 360;
            }

            var width = 0d;
            var height = 0d;
            var transformMatrix = c_b.Identity;

            switch (pageRotation)
            {
                case 0:
                    // Width and height are scaled by 96/72. A 612 by 792 crop box gives 816 by
                    // 1056, and 1056 is the vertical offset passed to c_20a02c5e.
                    width = pageWidth * (96.0 / 72.0);
                    height = pageHeight * (96.0 / 72.0);
                    transformMatrix.c_20a02c5e(0, height);
                    break;
                case 90:
                    // A quarter turn swaps the sides, so 612 by 792 becomes 1056 wide and 816
                    // high.
                    width = pageHeight * (96.0 / 72.0);
                    height = pageWidth * (96.0 / 72.0);
                    transformMatrix.c_3261c23e(90, 0, 0);
                    break;
                case 180: //rotated 180
                    width = pageWidth * (96.0 / 72.0);
                    height = pageHeight * (96.0 / 72.0);
                    transformMatrix.c_3261c23e(180, 0, 0);
                    // Width and height are computed before the translations, so the offsets use
                    // the scaled sizes.
                    transformMatrix.c_20a02c5e(width, 0);
                    break;
                case 270: //rotated 270
                    width = pageHeight * (96.0 / 72.0);
                    height = pageWidth * (96.0 / 72.0);
                    transformMatrix.c_3261c23e(270, 0, 0);
                    transformMatrix.c_20a02c5e(width, height);
                    break;
            }

            // Every rotation ends with c_2d7cad2d using 96/72 and -96/72, applied after the steps
            // for that rotation.
            transformMatrix.c_2d7cad2d(96.0 / 72.0, -96.0 / 72.0, 0, 0);

            // Size keeps the unscaled, unrotated crop box sides, and only the matrix carries
            // scaling and rotation. BoundingRect is that size mapped through the matrix by
            // c_hb.c_236212eb.
            viewPage.Size = new Size(pageWidth, pageHeight);
            viewPage.TransformMatrix = transformMatrix;
            viewPage.BoundingRect = c_hb.c_236212eb(new Rect(new Point(0, 0), viewPage.Size), viewPage.TransformMatrix);
        }

        private static UriAction CreateUriAction(c_vu pdfAction)
        {
            var uriAction = new UriAction();
            try
            {
                // Text that the Uri constructor rejects leaves the action's Uri at its default
                // instead of failing the import.
                uriAction.Uri = new Uri(pdfAction.get_Uri().ToString(), UriKind.RelativeOrAbsolute);
            }
            catch { }
            return uriAction;
        }

        private static GoToAction CreateGoToAction(c_vk pdfAction, PdfFormatProvider provider)
        {
            var goToAction = new GoToAction();
            goToAction.Destination = CreateDestination(pdfAction.get_Destination(), provider);
            return goToAction;
        }

        private static Actions.Action CreateAction(c_ro pdfAction, PdfFormatProvider provider)
        {
            // Only c_vu and c_vk actions are converted. Any other action type gives null, which
            // leaves the link's Action null.
            var uriAction = pdfAction as c_vu;
            if (uriAction != null)
            {
                return CreateUriAction(uriAction);
            }

            var containerAction = pdfAction as c_vk;
            if (containerAction != null)
            {
                return CreateGoToAction(containerAction, provider);
            }
            return null;
        }

        private static Destination CreateDestination(c_sg pdfDestination, PdfFormatProvider provider)
        {
            var destination = new Destination();
            // GetViewPage throws KeyNotFoundException if the destination names a page that
            // GetPages did not register.
            destination.Page = provider.GetViewPage(pdfDestination.Page);
            destination.Type = (c_ku)pdfDestination.Type;
            destination.Left = pdfDestination.Left;
            destination.Right = pdfDestination.Right;
            destination.Top = pdfDestination.Top;
            destination.Bottom = pdfDestination.Bottom;
            destination.Zoom = pdfDestination.Zoom;
            return destination;
        }

        private static Link CreateLink(c_vv pdfLink, PdfFormatProvider provider)
        {
            var link = new Link();
            // An action takes precedence, and the direct destination is used only when there is no
            // action. A link with neither keeps both unset.
            if (pdfLink.get_Action() != null)
            {
                link.Action = CreateAction(pdfLink.get_Action(), provider);
            }
            else if (pdfLink.get_Destination() != null)
            {
                link.Destination = CreateDestination(pdfLink.get_Destination(), provider);
            }
            return link;
        }
        #endregion
    }
}
