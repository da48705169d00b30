/*
 * Turns a PDF stream into a PdfViewDocument, with page content and annotations loaded on demand.
 * Import builds a c_ip over the provider and stream. GetPages then creates one view page per PDF
 * page and records each pairing in two parallel arrays and a dictionary. LoadContent and
 * LoadAnnotations find the PDF page through the view page's 1-based PageNo, and GetViewPage maps
 * back the other way for link destinations, so all of them need GetPages to have run. Only the
 * AllAtOnce reading mode loads every page's content during import.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ComponentPro.Documents.FormatProviders
{
    /// <summary>
    /// Provides methods to import/export PDF documents.
    /// </summary>
    public class PdfFormatProvider
    {
        /// <summary>
        /// GetPages fills this map. GetViewPage reads it through the indexer, which throws
        /// KeyNotFoundException for a page that was never registered.
        /// </summary>
        private readonly Dictionary<c_wo, PdfViewPage> viewPagesByPdfPage;
        private readonly Stream stream;
        private readonly FormatProviderSettings settings;
        private c_ip contentManager;
        private c_wo[] pdfPageArray;
        private PdfViewPage[] viewPageArray;
        private PdfViewDocument document;

        /// <summary>
        /// Creates a pdf format provider instance for the source stream
        /// </summary>
        public PdfFormatProvider(Stream stream, FormatProviderSettings settings)
        {
            this.stream = stream;
            // Rewinds to the start before any parsing. A stream that cannot seek throws
            // NotSupportedException here.
            this.stream.Seek(0, SeekOrigin.Begin);
            this.settings = settings;
            this.document = null;
            this.viewPagesByPdfPage = new Dictionary<c_wo, PdfViewPage>();
        }

        #region Members

        /// <summary>
        /// Creates a pdf viewer document from the source document
        /// </summary>
        public PdfViewDocument Import()
        {
            // The first successful import is cached, so later calls return the same document
            // without reading the stream again.
            if (document != null)
                return document;

            try
            {

                contentManager = new c_ip(this, stream);
                document = new PdfViewDocument(this);
                document.Pages = new Collections.PagesCollection(GetPages(document));
                return document;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the image stream of the source image
        /// </summary>
        internal c_kq GetImageStream(c_xb sourceImage)
        {
            if (sourceImage.get_StencilColor() != null)
            {
                // A stencil color sends the request to the resource manager's stencil path with
                // that color. Without one, the plain image stream is fetched by key.
                return GetStencilImageStream(sourceImage.get_ImageSourceKey(), sourceImage.get_StencilColor().Value);
            }

            return GetImageStream(sourceImage.get_ImageSourceKey());
        }

        internal PdfViewPage GetViewPage(c_wo pdfPage)
        {
            return viewPagesByPdfPage[pdfPage];
        }

        internal void LoadContent(PdfViewPage viewPage)
        {
            // Content runs once per page. If it is already set, it was loaded earlier, either
            // during an AllAtOnce import or by a previous call.
            if (viewPage.Content != null)
                return;

            var pdfPage = GetPdfPage(viewPage);
            var form = new c_wz();
            form.set_Clip(c_en.c_6e1768f9(viewPage.CropBox));
            form.set_Content(GetContent(pdfPage));

            c_b transformMatrix = c_b.Identity;
            var crop = viewPage.CropBox;
            // Shifts by the negative crop origin so that the crop box corner lands at 0,0 of the
            // form. A crop box at 36, 36 translates by -36, -36.
            transformMatrix.c_20a02c5e(-crop.X, -viewPage.CropBox.Y);
            form.set_TransformMatrix(transformMatrix);

            viewPage.Content = new c_ks();
            viewPage.Content.c_feeb8e1d(form);
            viewPage.c_2bb04278();
        }

        internal void LoadAnnotations(PdfViewPage viewPage)
        {
            if (viewPage.Annotations != null)
                return;

            var pdfPage = GetPdfPage(viewPage);
            viewPage.Annotations = GetAnnotations(pdfPage);
            viewPage.c_2bb04278();
        }

        internal byte[] Export(PdfViewDocument viewDocument)
        {
            return null;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Processes the annotations of a pdf page
        /// </summary>
        private c_kr GetAnnotations(c_wo page)
        {
            var result = new c_kr();

            if (page.Annots != null)
            {
                var count = page.Annots.get_Count();
                for (var j = 0; j < count; j++)
                {
                    // Entries that come back null from c_d94be03d are skipped, as are annotations
                    // that CreateAnnotation does not turn into a result.
                    var annotation = page.Annots.c_d94be03d<c_rw>(j, c_hk.get_AnnotConverter());
                    if (annotation == null)
                        continue;

                    //this might return nulls
                    var annotat = PdfImportHelper.CreateAnnotation(annotation, this);

                    if (annotat != null)
                        result.Add(annotat);
                    
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the page element content from the pdf page
        /// </summary>
        private c_ks GetContent(c_wo pdfPage)
        {
            c_ks contentElements = new c_ks();
            if (pdfPage.Contents == null)
                return contentElements;
            c_in d = new c_in(contentManager, pdfPage.Contents.get_Data(), pdfPage.Clip, pdfPage.Resources);

            // Each element is flipped through PdfImportHelper before it is stored. It must be
            // castable to c_gw, or the cast throws InvalidCastException.
            foreach (c_ti item in d.c_7670712d())
            {
                PdfImportHelper.FlipElement(item);
                contentElements.Add((c_gw)item);
            }

            return contentElements;
        }

        /// <summary>
        /// Gets the view pages from the document
        /// </summary>
        private IList<PdfViewPage> GetPages(PdfViewDocument viewDocument)
        {
            if (viewPageArray == null)
            {
                PdfViewPage viewPage;
                var pageNo = 0;
                var pdfPages = contentManager.c_22b503b3();
                // With no pages an empty list comes back and nothing is cached, so a later call
                // tries again.
                if (pdfPages == null)
                    return new List<PdfViewPage>();

                var pageCount = pdfPages.Count;
                viewPageArray = new PdfViewPage[pageCount];
                pdfPageArray = new c_wo[pageCount];
                foreach (var pdfPage in pdfPages)
                {
                    pageNo++;

                    viewPage = PdfImportHelper.CreateViewPage(viewDocument, pdfPage);
                    viewPage.PageNo = pageNo;
                    // The PDF page is recorded before LoadContent runs, because LoadContent finds
                    // it through GetPdfPage at PageNo - 1.
                    pdfPageArray[pageNo - 1] = pdfPage;
                    viewPageArray[pageNo - 1] = viewPage;
                    this.viewPagesByPdfPage[pdfPage] = viewPage;
                    if (settings.ReadingMode == ReadingMode.AllAtOnce)
                        LoadContent(viewPage);
                }
            }

            return viewPageArray;
        }

        /// <summary>
        /// Gets the pdf page from the view page
        /// </summary>
        private c_wo GetPdfPage(PdfViewPage viewPage)
        {
            // PageNo is 1-based. A PageNo outside the array range throws IndexOutOfRangeException.
            return this.pdfPageArray[viewPage.PageNo - 1];
        }

        #endregion

        #region Private Methods - c_ip

        private c_kq GetImageStream(c_gx imageKey)
        {
            return this.contentManager.ResourceManager.c_650726ee(imageKey);
        }

        private c_kq GetStencilImageStream(c_gx imageKey, c_cx stencilColor)
        {
            return this.contentManager.ResourceManager.c_a234564c(imageKey, stencilColor);
        }
        #endregion

    }
}
