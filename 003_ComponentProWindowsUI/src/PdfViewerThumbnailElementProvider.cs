namespace ComponentPro.Windows.UI
{
    using System.Drawing;
    using ComponentPro.Documents;

    /// <summary>
    /// Supplies page elements and their sizes to the virtualized page list.
    /// </summary>
    class PdfViewerThumbnailElementProvider : BaseVirtualizedElementProvider<PdfViewPage>
    {
        private PdfViewerElement viewer;

        public PdfViewerThumbnailElementProvider(PdfViewerElement viewer)
        {
            this.viewer = viewer;
        }

        /// <summary>
        /// Creates the PDF viewer page element.
        /// </summary>
        /// <param name="page">The <see cref="PdfViewPage"/> to create an element for.</param>
        /// <param name="root">The object that will contain the element</param>
        /// <returns>A new <see cref="IVirtualizedElement{T}"/> instance.</returns>
        public override IVirtualizedElement<PdfViewPage> CreateElement(PdfViewPage page, object root)
        {
            return viewer.CreatePageElement(page, root);
        }

        /// <summary>
        /// Gets the element size.
        /// </summary>
        /// <param name="item">The <see cref="PdfViewPage"/> to measure</param>
        /// <returns>A <see cref="SizeF"/> object representing the element size.</returns>
        public override System.Drawing.SizeF GetElementSize(PdfViewPage item)
        {
            // In list mode, each page adds horizontal padding, top padding, twice the bottom
            // padding and 14 px. A 200 by 300 page at scale 0.5 with padding 5 on every side gives
            // 110 by 150 + 5 + 10 + 14 = 179.
            if (this.viewer.isThumbnail)
            {
                return new SizeF((float)item.ActualWidth * this.viewer.ScaleFactor +
                        PdfViewerSettings.ThumbnailListPagePadding.Horizontal,
                        (float)item.ActualHeight * this.viewer.ScaleFactor +
                        PdfViewerSettings.ThumbnailListPagePadding.Top +
                        PdfViewerSettings.ThumbnailListPagePadding.Bottom * 2 +
                        14f);
            }
            else
            {
                return new SizeF((float)item.ActualWidth * this.viewer.ScaleFactor,
                                (float)item.ActualHeight * this.viewer.ScaleFactor);
            }
        }
    }
}
