/*
 * Lays out a thumbnail strip, a splitter and the main PDF viewer from left to right, and keeps the
 * strip and the viewer on the same page. The viewer's load, unload and scroll events refill the
 * strip or scroll it to the viewer's current page. A mouse-down on a thumbnail sends the viewer to
 * that page, and ignoreChange stops the scroll handler from echoing the move back. The splitter
 * can be dragged, or double-clicked to collapse or expand the strip, and ThumbVisible hides it
 * entirely. thumbListWidth is the width used for layout and beforeHiddenWidth is the width to
 * restore.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentPro.Windows.UI;
using System.Collections.Generic;
using ComponentPro.Documents;
using ComponentPro.Windows;
using ComponentPro.Windows.Localization;

namespace ComponentPro.Windows.UI
{
   /// <summary>
   /// Represents the element containing the thumbnail panel, the splitter and the viewer.
   /// </summary>
   class PdfViewerThumbsSpliter : LightVisualElement
   {
      #region Fields

      private const int MinThumbnailWidth = 40;
      private const int DefaultThumbnailWidth = 200;

      private bool isResizing;
      private int beforeHiddenWidth;
      private bool isThumbHidden;
      private PdfViewerElement thumbElement;
      private readonly PdfViewerElement pnlViewer;
      private SplitterElement thumbSplitter;
      private ThumbHeaderElement pnlThumb;
      private bool ignoreChange;
      private float defaultScaleFactor = 0.15f;
      private int thumbListWidth = DefaultThumbnailWidth;

      #endregion // Fields

      #region CreateChildElements

      // Creates the default child elements.
      protected override void CreateChildElements()
      {
         base.CreateChildElements();

         thumbElement = new PdfViewerElement(null, true);
         pnlThumb = new ThumbHeaderElement(thumbElement);

         thumbSplitter = new SplitterElement();
         DrawBorder = true;
         DrawFill = true;
      }

      #endregion // CreateChildElements

      #region Constructors

      // Initializes a new instance of the PdfViewerThumbsSpliter class.
      public PdfViewerThumbsSpliter(PdfViewerElement viewer)
      {
         // pnlThumb and thumbSplitter are added below, so CreateChildElements must already have
         // created them by this point.
         pnlViewer = viewer;
         pnlViewer.DocumentLoaded += new EventHandler(OnPdfViewer_DocumentLoaded);
         pnlViewer.DocumentUnloaded += new EventHandler(OnPdfViewer_DocumentUnloaded);
         pnlViewer.Scroller.ScrollerUpdated += new EventHandler(Scroller_ScrollerUpdated);

         Children.Add(pnlThumb);
         Children.Add(thumbSplitter);
         Children.Add(viewer);

         // The two-way binding ties this element's back color to the viewer's, so setting either
         // one changes both.
         this.BindProperty(BackColorProperty, viewer, BackColorProperty, PropertyBindingOptions.TwoWay);

         this.BindProperty(BorderColorProperty, viewer, BorderColorProperty, PropertyBindingOptions.TwoWay);
         // The thumbnail header's left border follows this element's border color.
         this.pnlThumb.HeaderElement.BindProperty(BorderLeftColorProperty, this, BorderColorProperty,
            PropertyBindingOptions.TwoWay);
         
      }

      #endregion // Constructors

      #region Properties

      public float DefaultScaleFactor
      {
         get { return defaultScaleFactor; }
         set { defaultScaleFactor = value; }
      }

      public bool IsThumbHidden
      {
         get { return isThumbHidden; }

      }

      public ComponentPro.Windows.UI.PdfViewerElement ThumbnailList
      {
         get { return thumbElement; }

      }

      #endregion // Properties

      #region Pdf document viewer
      /// <summary>
      /// Called when user hits the page click
      /// </summary>
      /// <param name="sender">sender.</param>
      /// <param name="e">arguments</param>
      protected override void OnBubbleEvent(ProElement sender, RoutedEventArgs e)
      {
         base.OnBubbleEvent(sender, e);
         if (e.RoutedEvent != MouseDownEvent)
            return;
         // Clicks are ignored while the strip is collapsed or hidden, and when the pointer is over
         // the main viewer.
         if (IsThumbHidden || pnlViewer.ContainsMouse)
            return;
         MouseEventArgs mouseArgs = (MouseEventArgs)(e.OriginalEventArgs);

         int pageNo = 1;
         bool found = false;
         // Every page's pressed flag is cleared, and only the pages under the pointer are marked.
         // If several pages match, the last one sets pageNo.
         foreach (PdfViewPageElement pageEle in thumbElement.ViewElement.Children)
         {
            pageEle.IsMouseDown = false;
            if (pageEle.HitTest(new Point(mouseArgs.X, mouseArgs.Y)))
            {
               pageNo = pageEle.Page.PageNo;
               pageEle.IsMouseDown = true;
               found = true;
            }
         }
         if (!found)
            return;
         // GoToPage scrolls the viewer and raises ScrollerUpdated. The flag keeps
         // Scroller_ScrollerUpdated from driving the thumbnails while the click is in progress.
         ignoreChange = true;
         pnlViewer.GoToPage(pageNo);
         ignoreChange = false;

      }




      private void Scroller_ScrollerUpdated(object sender, EventArgs e)
      {
         if (ignoreChange)
            return;
         // The strip follows the viewer only when the viewer has a current page.
         if (pnlViewer != null && pnlViewer.CurrentPage != null)
            thumbElement.GoToPage(pnlViewer.CurrentPage.PageNo);
      }

      private void OnPdfViewer_DocumentLoaded(
          object sender, EventArgs e)
      {
         OnDocumentLoadedCore();
      }

      private void OnPdfViewer_DocumentUnloaded(
          object sender, EventArgs e)
      {
         // Returns the strip to an empty state: no images, scroll at 0, no items and no document.
         thumbElement.ClearPageImages();
         thumbElement.Scroller.Traverser.Reset();
         thumbElement.Scroller.Scrollbar.Value = 0;
         thumbElement.Items = new List<PdfViewPage>();
         thumbElement.Document = null;
      }

      protected virtual void OnDocumentLoadedCore()
      {
         thumbElement.ClearPageImages();
         thumbElement.Scroller.Traverser.Reset();
         thumbElement.Scroller.Scrollbar.Value = 0;
         thumbElement.Items = new List<PdfViewPage>();
         thumbElement.Document = pnlViewer.Document;
         // Reuses the viewer's own page items, one for each page in the document. This assumes
         // that viewer.Items holds at least Pages.Count entries.
         for (int i = 0; i < pnlViewer.Document.Pages.Count; i++)
         {
            thumbElement.Items.Add(pnlViewer.Items[i]);
         }
         thumbElement.InvalidateMeasure(true);
         // The strip's scale ends at DefaultScaleFactor, which is 0.15 unless it has been changed.
         thumbElement.ScaleFactor = 1.0f;
         thumbElement.ScaleFactor = DefaultScaleFactor;
      }

      #endregion // Pdf document viewer

      #region Spliter with Pdf viewer

      public virtual int ThumbnailWidth
      {
         // Returns the restore width, not the width in use. Before any set, collapse or drag, it
         // returns 0 while the layout uses 200.
         get { return beforeHiddenWidth; }
         set
         {
            beforeHiddenWidth = value;

            // While the strip is hidden, only the restore width changes. For example, after a
            // collapse to 40, setting 250 keeps the layout at 40 until the strip is expanded.
            if (isThumbHidden)
               return;
            thumbListWidth = value;
            InvalidateMeasure(true);
         }
      }

      protected override System.Drawing.SizeF MeasureOverride(System.Drawing.SizeF base_size)
      {
         // The strip takes thumbListWidth, and the viewer gets whatever remains after the
         // splitter's desired width. For example, 800 wide with a 200 strip and a 5-wide splitter
         // leaves 595. The full available size is reported back.
         pnlThumb.Measure(new SizeF(thumbListWidth, base_size.Height));
         thumbSplitter.Measure(new SizeF(base_size.Width - thumbListWidth, base_size.Height));
         pnlViewer.Measure(new SizeF(base_size.Width - thumbListWidth - thumbSplitter.DesiredSize.Width, base_size.Height));
         return base_size;
      }
      protected override System.Drawing.SizeF ArrangeOverride(System.Drawing.SizeF base_size)
      {
         pnlThumb.Arrange(new RectangleF(0, 0, thumbListWidth, base_size.Height));
         // The splitter rectangle starts at the strip's right edge and spans the rest of the
         // width. The viewer is placed after the splitter's desired width, for example at x=205
         // with a 200 strip and a 5-wide splitter.
         thumbSplitter.Arrange(new RectangleF(thumbListWidth, 0, base_size.Width - thumbListWidth,
            base_size.Height));
         pnlViewer.Arrange(new RectangleF(thumbListWidth + thumbSplitter.DesiredSize.Width, 0,
             base_size.Width - thumbListWidth - thumbSplitter.DesiredSize.Width,
             base_size.Height));
         return base_size;

      }

      protected override void DisposeManagedResources()
      {
         // Removal works with a new delegate because delegates compare equal when they have the
         // same target and method.
         pnlViewer.DocumentLoaded -= new EventHandler(OnPdfViewer_DocumentLoaded);
         base.DisposeManagedResources();
      }
      #endregion // Spliter with Pdf viewer

      #region Mouse events
      /// <summary>
      /// Returns true only when the element at the point is a SplitterElement. It returns false
      /// when there is no element tree or no element at that point.
      /// </summary>
      bool isMouseInSplitPosition(Point location)
      {

         if (this.ElementTree == null) return false;

         ComponentPro.Windows.ProElement elem = this.ElementTree.GetElementAtPoint(
             new Point(location.X, location.Y));

         if (elem == null)
            return false;

         if (!(elem is SplitterElement))
            return false;
         return true;
      }

      protected override void OnDoubleClick(EventArgs e)
      {
         base.OnDoubleClick(e);
         // The EventArgs are cast to MouseEventArgs to read the click location.
         if (!isMouseInSplitPosition(((MouseEventArgs)e).Location))
            return;
         // A double-click on the splitter toggles the strip: it restores the saved width when
         // collapsed, and collapses when expanded.
         if (isThumbHidden)
            ExpandThumbnailList(true);
         else
            CollapseThumbnailList();
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
         base.OnMouseDown(e);
         if (isMouseInSplitPosition(e.Location))
            BeginResize(thumbSplitter.ControlBoundingRectangle.X - e.X);
      }

      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove(e);
         if (isResizing && (e.Button & MouseButtons.Left) != 0)
         {
            // Dragging from the collapsed state clears the hidden flag, so the strip can reopen.
            if (isThumbHidden)
               isThumbHidden = false;
            Rectangle thumbBounds = thumbElement.BoundingRectangle;
            // The new width is the old width plus how far the pointer is past the strip's right
            // edge. With a right edge of 200 and the pointer at 180, the width becomes 180.
            int delta = e.X - thumbBounds.Right;
            thumbListWidth = thumbElement.BoundingRectangle.Width + delta;
            beforeHiddenWidth = thumbListWidth;
            // Below 40 the strip collapses, and the small dragged width is stored as the restore
            // width. For example, dragging to 30 leaves a 40-wide strip and a restore width of 30.
            // Otherwise the strip is expanded at the dragged width.
            if (thumbListWidth < MinThumbnailWidth)
               CollapseThumbnailList();
            else
               ExpandThumbnailList(false);
            InvalidateArrange();
            return;
         }

         // When no drag is in progress, the cursor shows VSplit only over the splitter.
         if (isMouseInSplitPosition(e.Location))
            this.ElementTree.Control.Cursor = Cursors.VSplit;
         else
            this.ElementTree.Control.Cursor = Cursors.Default;
      }

      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);
         // Any mouse-up ends the drag and releases capture, whichever button was pressed.
         isResizing = false;
         Capture = false;
      }
      #endregion // Mouse events

      #region Adjusting
      // Starts resizing the thumbnail list with the splitter.
      public virtual void BeginResize(int offset)
      {
         // Capture and isResizing are set together here and cleared together in OnMouseUp.
         Capture = true;
         isResizing = true;
      }

      // Shows the thumbnail list content.
      public virtual void ExpandThumbnailList(bool restoreWidth)
      {
         pnlThumb.ShowThumbnails();
         isThumbHidden = false;
         // When restoreWidth is false, which is the drag path, the width already set by
         // OnMouseMove is kept.
         if (restoreWidth)
            thumbListWidth = beforeHiddenWidth;
         InvalidateMeasure(true);
      }

      // Shrinks the thumbnail list to its minimum width.
      public virtual void CollapseThumbnailList()
      {
         // The strip stays 40 wide with its thumbnails hidden, unlike ThumbVisible false, which
         // takes it to 0 and hides the splitter.
         beforeHiddenWidth = thumbListWidth;
         thumbListWidth = MinThumbnailWidth;
         pnlThumb.HideThumbnails();
         isThumbHidden = true;
         InvalidateMeasure(true);
      }

      public bool ThumbVisible
      {
         get { return pnlThumb.Visibility == ElementVisibility.Visible; }
         set
         {
            bool visible = pnlThumb.Visibility == ElementVisibility.Visible;
            // Assigning the current value does nothing and raises no notification.
            if (visible == value)
               return;

            pnlThumb.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed;
            if (!value)
            {
               beforeHiddenWidth = thumbListWidth;
               // Hiding takes the strip to width 0 and collapses the splitter, so the viewer fills
               // the element.
               thumbListWidth = 0;
               pnlThumb.HideThumbnails();
               isThumbHidden = true;
               thumbSplitter.Visibility = ElementVisibility.Collapsed;
            }
            else
            {
               pnlThumb.ShowThumbnails();
               isThumbHidden = false;
               // Showing restores the width saved before hiding and brings the splitter back.
               thumbListWidth = beforeHiddenWidth;
               thumbSplitter.Visibility = ElementVisibility.Visible;
            }
            InvalidateMeasure(true);
            OnNotifyPropertyChanged("ThumbVisible");
         }
      }

      public void SetThumbVisible(bool visible)
      {
         // Equivalent to assigning ThumbVisible, including the no-op when the value does not
         // change.
         ThumbVisible = visible;
      }

      public void UnsetThumbVisible()
      {
         ThumbVisible = false;
      }

      #endregion // Adjusting
   }
}
