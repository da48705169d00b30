using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;

using ComponentPro.Documents;
using ComponentPro.Documents.Actions;
using ComponentPro.Documents.Annotations;
using ComponentPro.Drawing;
using ComponentPro.Windows;
using ComponentPro.Windows.Paint;
using Point = System.Drawing.Point;

namespace ComponentPro.Windows.UI
{
	/// <summary>
	/// Represents PDF view page element that provides UI for <see cref="PdfViewPage"/>
	/// element.
	/// </summary>
	public partial class PdfViewPageElement : LightVisualElement, IVirtualizedElement<PdfViewPage>
	{
		/// <summary>
		/// Upper limit on the scaled page area, ActualWidth × ActualHeight × ScaleFactor². Pages
		/// above it are never cached as a bitmap; see PaintContent.
		/// </summary>
		private const int MaxCachedBytes = 14400000;

		#region Fields
		
		private PdfViewPage page;
		private Image pageImage;
		private PdfViewerElement pdfViewerElement;
		/// <summary>
		/// Each element owns three workers: one parses the page when its annotations are missing,
		/// one renders the cached bitmap, and one reads page content. All three are recreated on
		/// every Attach and torn down on Detach.
		/// </summary>
		private BackgroundWorker parsePageWorker;
		private BackgroundWorker renderPageWorker;
        private BackgroundWorker renderImplicitlyPageWorker;
		private PageCaret caretHelper;
		private Annotation annotation;
		/// <summary>
		/// Both sizes are set in MeasureOverride and read by DrawPageNumber, so a page must be
		/// measured before its thumbnail frame is painted.
		/// </summary>
		private SizeF sizeOfPageNumber = new SizeF(); 
		private SizeF elementSize;
		private bool useImageCache = true;
		/// <summary>
		/// When false, a missing bitmap is rendered synchronously inside PaintContent instead of on
		/// renderPageWorker.
		/// </summary>
		private bool renderAsync = true;
		#endregion
		
		#region Constructors
			
		/// <summary>
		/// Initializes a new instance of the <see cref="PdfViewPageElement"/> class.
		/// </summary>
		public PdfViewPageElement() : this(null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PdfViewPageElement"/> 
		/// class with the specified owner.
		/// </summary>
		/// <param name="owner">the owner of the current PDF view page element.</param>
		public PdfViewPageElement(PdfViewerElement owner) : this(null, owner)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PdfViewPageElement"/> 
		/// class with the specified PDF view page data item and owner.
		/// </summary>
		/// <param name="page">the PDF view page data item that belongs to owner.</param>
		/// <param name="owner">the owner of the current PDF view page element.</param>
		public PdfViewPageElement(PdfViewPage page, PdfViewerElement owner)
		{
			this.page = page;
			this.pdfViewerElement = owner;
			this.caretHelper = new PageCaret(this);
			// This renderer is used by the synchronous paint paths. The background render creates
			// its own.
			this.pageRenderer = new PageRenderer(this.pdfViewerElement);
			Attach(page, null);
			
			// Thumbnail pages drop the margin that normal pages use.
			if (owner != null && owner.isThumbnail)
				this.Margin = new Padding(0);
		}
		#endregion
		
		#region Methods
		
        /// <summary>
        /// Initializes the current instance.
        /// </summary>
        protected override void CreateChildElements()
        {
			base.CreateChildElements();
			
			this.DrawBorder = false;
			this.DrawFill = true;
			this.GradientStyle = GradientStyles.None;
			// Normal pages get 10 pixels above and below, which spaces them apart in the stack.
			this.Margin = new Padding(0, 10, 0, 10);
			this.BackColor = Color.White;
			
			this.ClipDrawing = true;
			// The element's size comes from MeasureOverride, not from the space the parent offers.
			this.StretchHorizontally = this.StretchVertically = false;
        }
        
		#region Properties
			
		/// <summary>
		/// Gets the owner of the PDF view page element.
		/// </summary>
		public PdfViewerElement PdfViewerElement
		{
			get { return pdfViewerElement; }
		}
		
		private PageRenderer pageRenderer;
		
		/// <summary>
		/// Gets the elements renderer of the owner.
		/// </summary>
		private PdfElementsRenderer ElementsRenderer
		{
			get { return this.pdfViewerElement.ElementsRenderer;}
		}

		/// <summary>
		/// Gets the PDF view page data item that belongs to element.
		/// </summary>
		public PdfViewPage Page
		{
			get { return this.Data; }
		}
		
		#endregion
		#region Overrides
		
		/// <summary>
		/// Paints a content of the PDF view page element.
		/// </summary>
		/// <param name="graphics">The graphics context on which element is painted.</param>
		protected override void PaintContent(IGraphics graphics)
		{
			if (this.page == null)
			{
			    base.PaintContent(graphics);
				return;
			}
			
			// Content not read yet. It is read in the background while only the base is painted
			// for now; the worker's completion invalidates, so the page repaints once content
			// exists. The IsBusy check keeps RunWorkerAsync from being called while a read is
			// still running.
			if (this.page.Content == null)
			{
			    if (!this.renderImplicitlyPageWorker.IsBusy)
			    {
			        this.renderImplicitlyPageWorker.RunWorkerAsync(this.page);
			    }
			    base.PaintContent(graphics);
			    return;
			}

			// Large pages are drawn straight onto the target on every paint instead of being
			// cached. For example, a 600 × 800 page at ScaleFactor 5 gives 12,000,000, under the
			// limit, so it is cached; at ScaleFactor 6 it gives 17,280,000 and is drawn directly.
			if (!useImageCache || this.page.ActualWidth * this.page.ActualHeight * this.PdfViewerElement.ScaleFactor * this.PdfViewerElement.ScaleFactor > MaxCachedBytes)
			{
                // RestoreState undoes the scale and translation, so the selection, annotation and
                // caret that follow are drawn in unscaled element coordinates.
                object state = graphics.SaveState();
                graphics.ScaleTransform(new SizeF(pdfViewerElement.ScaleFactor, pdfViewerElement.ScaleFactor));
                // Thumbnails are shifted by the padding so the page lands inside its frame.
                if (this.pdfViewerElement.isThumbnail)
                {
                    graphics.TranslateTransform(PdfViewerSettings.ThumbnailListPagePadding.Left, PdfViewerSettings.ThumbnailListPagePadding.Top);
                }
                this.pageRenderer.RenderPageObjects(page.Content, (Graphics) graphics.UnderlayGraphics, page.TransformMatrix);
                graphics.RestoreState(state);
			}
			else
			{
				if (this.pageImage == null)
				{
				    if (!this.renderAsync)
				    {
    					// The bitmap size truncates the scaled page size; for example, 612 × 792
    					// at 0.5 gives 306 × 396.
    					this.pageImage = new Bitmap(
    						(int)(this.page.ActualWidth * this.pdfViewerElement.ScaleFactor),
    						(int)(this.page.ActualHeight * this.pdfViewerElement.ScaleFactor));

    					using (Graphics g = Graphics.FromImage(pageImage))
    					{
    						g.ScaleTransform(pdfViewerElement.ScaleFactor, pdfViewerElement.ScaleFactor);
    						if (this.pdfViewerElement.isThumbnail)
        					{
    	    					graphics.TranslateTransform(PdfViewerSettings.ThumbnailListPagePadding.Left, PdfViewerSettings.ThumbnailListPagePadding.Top);
        					}
    						this.pageRenderer.RenderPageObjects(page.Content, g, page.TransformMatrix);
    					}
    					// Stored in the owner's cache so a later Synchronize for the same page can
    					// reuse it.
    					this.pdfViewerElement.SetPageImage(page, pageImage);
				    }
				    else
				    {
				        // A render is started only if none is running. Until it completes, no page
				        // content is drawn on this pass; the completion handler then invalidates.
				        if (this.renderPageWorker != null && !this.renderPageWorker.IsBusy)
				        {
				            this.renderPageWorker.RunWorkerAsync(this.page);
				        }
				    }
				}
				
				if (this.pageImage != null)
				{
					// In preview, the bitmap is offset by the padding so it sits inside the
					// thumbnail frame.
					if (this.pdfViewerElement.isThumbnail)
					{
						graphics.DrawBitmap(pageImage, PdfViewerSettings.ThumbnailListPagePadding.Left, PdfViewerSettings.ThumbnailListPagePadding.Top);
					}
					else
					{
						graphics.DrawBitmap(pageImage, 0, 0);
					}
				}
			}
			// The overlays are drawn after the page content, so they appear on top of it.
			DrawSelection(graphics);
			
			// paint annotation rectangle
			DrawAnnotation(graphics, this.annotation);
			
			// draw page number and page padding if preview is set to true
			if (this.pdfViewerElement.isThumbnail)
			{
			    DrawPageNumber(graphics);
			}
			
			this.caretHelper.Paint(graphics);
			base.PaintContent(graphics);
		}
		
		protected virtual void DrawAnnotation(IGraphics graphics, Annotation annot)
		{
		    if (annot == null) return;
		    // The bounding rectangle is in page units. Scaling by ScaleFactor maps it to element
		    // pixels before it is filled with AnnotationsColor.
		    Rect r = annot.BoundingRect;
		    r.Scale((double) this.pdfViewerElement.ScaleFactor, this.pdfViewerElement.ScaleFactor);
		    graphics.FillRectangle((Rectangle) r, this.pdfViewerElement.AnnotationsColor);
        }
		
		/// <summary>
		/// Draws the page number and the thumbnail frame of the page.
		/// </summary>
		/// <param name="graphics">The graphics context on which element is painted.</param>
		protected virtual void DrawPageNumber(IGraphics graphics)
		{
			string pageNumberStr = this.page.PageNo.ToString();

			// Uses the sizes from the last MeasureOverride. The page image fills the area inside
			// the padding, and the bottom band holds twice the bottom padding plus the number's
			// height.
			float pageWidth = elementSize.Width;
			float pageHeight = elementSize.Height;
			float pageImageWidth = pageWidth - PdfViewerSettings.ThumbnailListPagePadding.Horizontal;
			float pageImageHeight = pageHeight - PdfViewerSettings.ThumbnailListPagePadding.Top - PdfViewerSettings.ThumbnailListPagePadding.Bottom * 2 - sizeOfPageNumber.Height;

			Font font = Control.DefaultFont;
			RectangleF drawingRect = new RectangleF(
										(int) ((pageWidth - sizeOfPageNumber.Width) / 2),
										pageHeight - sizeOfPageNumber.Height - PdfViewerSettings.ThumbnailListPagePadding.Bottom + 2,
										sizeOfPageNumber.Width,
										sizeOfPageNumber.Height);
			// Fills the left, right, top and bottom padding bands with the list background,
			// painting over anything drawn into them earlier in PaintContent.
			graphics.FillRectangle(
									new RectangleF(0, 0, PdfViewerSettings.ThumbnailListPagePadding.Left, pageHeight),
									PdfViewerSettings.ThumbnailListBackColor);
			graphics.FillRectangle(
									new RectangleF(pageWidth - PdfViewerSettings.ThumbnailListPagePadding.Right, 0, 
													PdfViewerSettings.ThumbnailListPagePadding.Right, pageHeight),
									PdfViewerSettings.ThumbnailListBackColor);
			graphics.FillRectangle(
									new RectangleF(PdfViewerSettings.ThumbnailListPagePadding.Left, 0, 
													pageWidth - PdfViewerSettings.ThumbnailListPagePadding.Horizontal,
													PdfViewerSettings.ThumbnailListPagePadding.Top),
									PdfViewerSettings.ThumbnailListBackColor);
			graphics.FillRectangle(
									new RectangleF(PdfViewerSettings.ThumbnailListPagePadding.Left, 
													pageHeight - sizeOfPageNumber.Height - PdfViewerSettings.ThumbnailListPagePadding.Bottom * 2, 
													pageWidth - PdfViewerSettings.ThumbnailListPagePadding.Horizontal, 
													(PdfViewerSettings.ThumbnailListPagePadding.Bottom * 2 + sizeOfPageNumber.Height)),
									PdfViewerSettings.ThumbnailListBackColor);

			// A one-pixel frame just outside the page image area.
			graphics.DrawRectangle(
									new RectangleF(
												PdfViewerSettings.ThumbnailListPagePadding.Left - 1, PdfViewerSettings.ThumbnailListPagePadding.Top - 1,
												(pageWidth - PdfViewerSettings.ThumbnailListPagePadding.Horizontal) + 2, pageImageHeight + 2),
									PdfViewerSettings.ThumbnailListPageBorderColor,
									PenAlignment.Center,
									1f);

			Point startPoint = new Point(PdfViewerSettings.ThumbnailListPagePadding.Left,
											(int) (pageHeight - (PdfViewerSettings.ThumbnailListPagePadding.Bottom * 2) - sizeOfPageNumber.Height));
			Point endPoint = new Point((int) (pageWidth - PdfViewerSettings.ThumbnailListPagePadding.Right),
											startPoint.Y);
			Point endVLinePoint = new Point(endPoint.X,
											PdfViewerSettings.ThumbnailListPagePadding.Top);

			// Three offset lines along the bottom and right edges, from dark to light gray and 1
			// to 4 pixels out, form a drop shadow.
			graphics.DrawLine(Color.FromArgb(255, 123, 123, 123), startPoint.X + 1, startPoint.Y + 2, endPoint.X + 2, endPoint.Y + 2);
			graphics.DrawLine(Color.FromArgb(255, 123, 123, 123), endPoint.X + 2, endPoint.Y + 1, endVLinePoint.X + 2, endVLinePoint.Y + 1);

			graphics.DrawLine(Color.FromArgb(255, 214, 214, 214), startPoint.X + 2, startPoint.Y + 3, endPoint.X + 3, endPoint.Y + 3);
			graphics.DrawLine(Color.FromArgb(255, 214, 214, 214), endPoint.X + 3, endPoint.Y + 2, endVLinePoint.X + 3, endVLinePoint.Y + 2);

			graphics.DrawLine(Color.FromArgb(255, 237, 237, 237), startPoint.X + 3, startPoint.Y + 4, endPoint.X + 4, endPoint.Y + 4);
			graphics.DrawLine(Color.FromArgb(255, 237, 237, 237), endPoint.X + 4, endPoint.Y + 3, endVLinePoint.X + 4, endVLinePoint.Y + 3);
			// The page number is drawn below the frame, horizontally centered by drawingRect.
			graphics.DrawString(pageNumberStr, drawingRect, font, Color.Black, ContentAlignment.BottomCenter, StringFormat.GenericDefault, Orientation.Horizontal, false);
		}
		
        /// <summary>
        /// Calculates the instance's desired size.
        /// </summary>
        /// <param name="availableSize">The available size that parent can give to the child.</param>
        /// <returns>Returns the instance's desired size.</returns>
        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            base.MeasureOverride(availableSize);
            // In preview, a 612 × 792 page at ScaleFactor 0.2 becomes 122 × 158 after truncation.
            // The width then gains the horizontal padding; the height gains Top + 2 × Bottom
            // padding plus the number's height.
            if (this.pdfViewerElement.isThumbnail)
			{
			    Font font = Control.DefaultFont;
			    Primitives.TextParams textParams = CreateTextParams();
			    textParams.text = this.page.PageNo.ToString();
				this.sizeOfPageNumber = base.GetTextSize(textParams);
				this.elementSize = new SizeF(
					(int)(this.page.ActualWidth * this.PdfViewerElement.ScaleFactor) + PdfViewerSettings.ThumbnailListPagePadding.Horizontal, 
					(int)(this.page.ActualHeight * this.PdfViewerElement.ScaleFactor) + PdfViewerSettings.ThumbnailListPagePadding.Top + (PdfViewerSettings.ThumbnailListPagePadding.Bottom * 2) + (this.sizeOfPageNumber.Height));
			}
			else
			{
				this.elementSize = new SizeF((int)(this.page.ActualWidth * this.PdfViewerElement.ScaleFactor),
								(int)(this.page.ActualHeight * this.PdfViewerElement.ScaleFactor));
			}
			return elementSize;
        }
        
		#endregion
		#region IVirtualizedElement
		
		/// <summary>
		/// Binds the specified data item to the current element.
		/// </summary>
		/// <param name="data">The data item to bind.</param>
		/// <param name="context">The context object.</param>
		public void Attach(PdfViewPage data, object context)
		{
			// Rebinding first detaches, which destroys the old workers and drops their pending
			// results; fresh workers are then created before the new page is set.
			if (this.page != null) Detach();
			WorkerInit();
			page = data;

			if (page == null)
				return;

			// The page is parsed in the background only when its annotations have not been read
			// yet.
			if (page.Annotations == null)
			{
				this.parsePageWorker.RunWorkerAsync(page);
			}

			UpdateCaret();
			// Wiring dereferences the owner's Document, so binding a non-null page requires a
			// document to be set.
			WireEvents();
			OnAttached();

			// Picks up a bitmap already cached for this page, if there is one.
			Synchronize();
		}
		
		/// <summary>
		/// Gets the data item bound to the element.
		/// </summary>
		public PdfViewPage Data
		{
			get { return page; }
		}

		/// <summary>
		/// Disconnects the element from data item.
		/// </summary>
		public void Detach()
		{
			page = null;
			// Only this element's reference is dropped; the owner's cache is left untouched.
			pageImage = null;
			annotation = null;

			UnwireEvents();
			this.caretHelper.Hide();

			// The workers lose their completion handlers before disposal, so a render still
			// running for the old page cannot assign its image to this element.
			WorkerDestroy();
			OnDetached();
		}

		/// <summary>
		/// Gets whether the element is compatible with the data item being attached.
		/// </summary>
		/// <param name="data">The data item to be attached.</param>
		/// <param name="context">The context object.</param>
		/// <returns>Returns true if the element is compatible with the data item being attached, 
		/// false otherwise.</returns>
		/// <remarks>
		/// The default implementation returns true since any PDF view page element is compatible 
		/// with <see cref="PdfViewPage"/>.
		/// </remarks>
		public virtual bool IsCompatible(PdfViewPage data, object context)
		{
			return true;
		}

		/// <summary>
		/// Applies the changes made to the state of the data item bound to the element.
		/// </summary>
		public void Synchronize()
		{
			// On a cache miss, the render worker is replaced. The old one loses its handlers, so a
			// render started for an earlier page cannot deliver its result here, and the next
			// paint starts a fresh render.
			pageImage = this.pdfViewerElement.GetPageImage(page);
			if (pageImage == null)
			{
				this.renderPageWorker.DoWork -= new DoWorkEventHandler(OnRenderPage);
				this.renderPageWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRenderPageWorkerCompleted);
				this.renderPageWorker.Dispose();
				this.renderPageWorker = null;
				this.renderPageWorker = new BackgroundWorker();
				this.renderPageWorker.WorkerSupportsCancellation = true;
				this.renderPageWorker.DoWork += new DoWorkEventHandler(OnRenderPage);
				this.renderPageWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRenderPageWorkerCompleted);
			}

			OnSynchronized();
		}
		#endregion
		
		#region Event Handlers
			
		private void OnParseFileForOcr(object sender, DoWorkEventArgs e)
		{
			(sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnParseFileForOcr);
			PdfViewPage ownerPage = e.Argument as PdfViewPage;
			ownerPage.LoadAnnotations();
		}
		
		private void OnRenderPage(object sender, DoWorkEventArgs e)
		{
			// Runs on a worker thread. Only a PdfViewPage argument is rendered.
			PdfViewPage ownerPage = e.Argument as PdfViewPage;
			if (ownerPage == null) return;
			Bitmap image = 	new Bitmap((int) (ownerPage.ActualWidth * pdfViewerElement.ScaleFactor), (int) (ownerPage.ActualHeight * pdfViewerElement.ScaleFactor));
			using (Graphics g = Graphics.FromImage(image))
			{
				g.ScaleTransform(pdfViewerElement.ScaleFactor, pdfViewerElement.ScaleFactor);
				// A new renderer keeps this thread from sharing the element's renderer with the
				// paint path.
				new PageRenderer(this.PdfViewerElement).RenderPageObjects(ownerPage.Content, g, ownerPage.TransformMatrix);
			}
			e.Result = image;
		}
		
		private void OnReadContent(object sender, DoWorkEventArgs e)
		{
			PdfViewPage ownerPage = e.Argument as PdfViewPage;
			if (ownerPage != null)
				ownerPage.LoadContent();
		}
		
		private void OnParseFileForOcrCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			(sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnParseFileForOcrCompleted);
		}
		
		private void OnRenderPageWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Completion can arrive after the owner or this element has been disposed; in that
			// case the result is dropped.
			if (this.pdfViewerElement.IsDisposed || this.pdfViewerElement.IsDisposing || this.IsDisposed || this.IsDisposing)
			{
				return;
			}
			if (e.Error != null || e.Cancelled)
			{
				return;
			}
			this.pageImage = e.Result as Bitmap;
			// The result is cached under whichever page is bound at completion time.
			this.pdfViewerElement.SetPageImage(page, this.pageImage);
			this.Invalidate();
		}
		
		private void OnReadContentWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.pdfViewerElement.IsDisposed || this.pdfViewerElement.IsDisposing || this.IsDisposed || this.IsDisposing)
			{
				return;
			}
			this.Invalidate();
		}
		
		private void OnPageCaretPositionChanged(object sender, EventArgs e)
		{
            UpdateCaret();
        }
		
		/// <summary>
		/// Called when the mouse capture is lost.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">An <see cref="AnnotationEventArgs"/> that contains the event data.</param>
		private void OnPageAnnotationLostMouseCapture(object sender, AnnotationEventArgs e)
		{
			// Every page element subscribes to the same handler, so each one ignores events for
			// other pages.
			if (e.Page != this.page) return;
			this.annotation = null;
			this.Invalidate();
		}
		
		/// <summary>
		/// Called when the mouse left button is raised.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">An <see cref="AnnotationEventArgs"/> that contains the event data.</param>
		private void OnPageAnnotationMouseLeftButtonUp(object sender, AnnotationEventArgs e)
		{
			if (e.Page != this.page) return;
			this.annotation = null;
			this.Invalidate();

			// The document gets the event first. If it sets Handled, no link is followed.
			e.Page.Document.OnAnnotationMouseLeftButtonUp(sender, e);

			if (e.Handled) return;
			Link link = e.Annotation as Link;

			if (link == null)
				return;

			if (link.Action != null)
			{
				UriAction action = link.Action as UriAction;

				if (action != null)
				{
					Uri uri;
					// Only absolute http, https and mailto URIs are passed to Process.Start. Other
					// schemes and relative URIs are ignored.
					if (Uri.TryCreate(action.Uri.ToString(), UriKind.Absolute, out uri) &&
						(uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
					{
						Process.Start(action.Uri.ToString());
					}
				}
			}

			if (link.Destination != null)
			{
				// The vertical target is the destination page's offset plus its top scaled by
				// ScaleFactor; for example, offset 2000, top 100 and scale 1.5 give 2150.
				this.pdfViewerElement.ScrollTo(new double?(link.Destination.GetLeft()), new double?(this.pdfViewerElement.GetPageVerticalOffset(link.Destination.Page) + (link.Destination.GetTop() * this.pdfViewerElement.ScaleFactor)));
			}
		}
		
		/// <summary>
		/// Called when the mouse left button is pressed down.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">An <see cref="AnnotationEventArgs"/> that contains the event data.</param>
		private void OnPageAnnotationMouseLeftButtonDown(object sender, AnnotationEventArgs e)
		{
			if (e.Page != this.page) return;
			// The pressed annotation stays highlighted until button up or loss of capture clears
			// it.
			this.annotation = e.Annotation;
			this.Invalidate();
		}
		
		internal void ShowCaret()
		{
			this.caretHelper.Show();
		}
		
		internal void HideCaret()
		{
			this.caretHelper.Hide();
		}

		/// <summary>
		/// Updates caret position.
		/// </summary>
		public void UpdateCaret()
		{
        	this.UpdateCaret(this.PdfViewerElement.Document.CaretPosition);
		}
		
		private void UpdateCaret(TextPosition position)
		{
        	// The caret shows only in text-selection mode, with an empty selection, on the page
        	// that holds the caret position. In every other case it is hidden.
        	if (this.PdfViewerElement.Mode != PdfDocumentViewerMode.TextSelection || 
        		((this.PdfViewerElement.Document != null && !this.PdfViewerElement.Document.Selection.IsEmpty) ||
        		(position.TextPage.Page != this.page)))
        	{
        		this.caretHelper.Hide();
        		return;
        	}
        	
        	this.caretHelper.Show();
        	this.caretHelper.UpdatePosition(position);
            this.Invalidate();
		}
		
		#endregion
		
		#region Virtual Methods
			
		/// <summary>
		/// Called after the element has been attached to a data item.
		/// </summary>
		protected virtual void OnAttached()
		{
		}
			
		/// <summary>
		/// Called after the element has been detached from its data item.
		/// </summary>
		protected virtual void OnDetached()
		{
		}
		
		/// <summary>
		/// Called after the element has been synchronized with its data item.
		/// </summary>
		protected virtual void OnSynchronized()
		{
		}

		#endregion
		
		#endregion
		
		#region Private Methods
		/// <summary>
		/// Subscribes to the annotation and caret events of the owner.
		/// </summary>
		protected virtual void WireEvents()
		{
            AnnotationsHandler handler = (AnnotationsHandler) this.pdfViewerElement.GetHandler("AnnotationsHandler");
            handler.AnnotationMouseLeftButtonDown += new EventHandler<AnnotationEventArgs>(this.OnPageAnnotationMouseLeftButtonDown);
			handler.AnnotationMouseLeftButtonUp += new EventHandler<AnnotationEventArgs>(this.OnPageAnnotationMouseLeftButtonUp);
			handler.AnnotationLostMouseCapture += new EventHandler<AnnotationEventArgs>(this.OnPageAnnotationLostMouseCapture);

            // Document must be set here; it is dereferenced without a check.
            this.PdfViewerElement.Document.CaretPosition.PositionChanged += new EventHandler(this.OnPageCaretPositionChanged);
		}
		
		/// <summary>
		/// Unsubscribes from the annotation and caret events of the owner.
		/// </summary>
		protected virtual void UnwireEvents()
		{
            AnnotationsHandler handler = (AnnotationsHandler) this.pdfViewerElement.GetHandler("AnnotationsHandler");
            handler.AnnotationMouseLeftButtonDown -= new EventHandler<AnnotationEventArgs>(this.OnPageAnnotationMouseLeftButtonDown);
			handler.AnnotationMouseLeftButtonUp -= new EventHandler<AnnotationEventArgs>(this.OnPageAnnotationMouseLeftButtonUp);
			handler.AnnotationLostMouseCapture -= new EventHandler<AnnotationEventArgs>(this.OnPageAnnotationLostMouseCapture);

            // Document may already be null at detach time, in which case the caret unsubscription
            // is skipped.
            if (this.PdfViewerElement.Document != null)
            {
                this.PdfViewerElement.Document.CaretPosition.PositionChanged -= new EventHandler(this.OnPageCaretPositionChanged);
            }
		}
		
		private void WorkerInit()
		{
			// New workers are created on every Attach. WorkerDestroy removes these same handlers
			// before disposing them.
			this.renderPageWorker = new BackgroundWorker();
			this.renderPageWorker.WorkerSupportsCancellation = true;
			this.renderPageWorker.DoWork += new DoWorkEventHandler(OnRenderPage);
			this.renderPageWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRenderPageWorkerCompleted);

			this.parsePageWorker = new BackgroundWorker();
			this.parsePageWorker.WorkerSupportsCancellation = true;
			this.parsePageWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnParseFileForOcrCompleted);
			this.parsePageWorker.DoWork += new DoWorkEventHandler(OnParseFileForOcr);

            this.renderImplicitlyPageWorker = new BackgroundWorker();
			this.renderImplicitlyPageWorker.WorkerSupportsCancellation = true;
			this.renderImplicitlyPageWorker.DoWork += new DoWorkEventHandler(OnReadContent);
			this.renderImplicitlyPageWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnReadContentWorkerCompleted);
		}
		
		private void WorkerDestroy()
		{
			if (this.parsePageWorker != null)
			{
				this.parsePageWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnParseFileForOcrCompleted);
				this.parsePageWorker.DoWork -= new DoWorkEventHandler(OnParseFileForOcr);
				this.parsePageWorker.Dispose();
				this.parsePageWorker = null;
			}

			if (this.renderImplicitlyPageWorker != null)
			{
			    this.renderImplicitlyPageWorker.DoWork -= new DoWorkEventHandler(OnReadContent);
			    this.renderImplicitlyPageWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnReadContentWorkerCompleted);
			    this.renderImplicitlyPageWorker.Dispose();
			    this.renderImplicitlyPageWorker = null;
			}
			
			if (this.renderPageWorker != null)
			{
				this.renderPageWorker.DoWork -= new DoWorkEventHandler(OnRenderPage);
				this.renderPageWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRenderPageWorkerCompleted);
				this.renderPageWorker.Dispose();
				this.renderPageWorker = null;
			}
		}
		#endregion Private Methods
	}

	/// <summary>
	/// Represents the event data for the PDF view page element.
	/// </summary>
	public class PdfViewPageElementEventArgs : EventArgs
	{
		private PdfViewPageElement pageElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="PdfViewPageElementEventArgs"/> class
		/// with the specified PDF view page element.
		/// </summary>
		/// <param name="page">The PDF view page element to use.</param>
		public PdfViewPageElementEventArgs(PdfViewPageElement page)	
		{	
			this.pageElement = page;
		}
		
		/// <summary>
		/// Gets the PDF view page element for the event.
		/// </summary>
		public PdfViewPageElement PageElement
		{
			get { return this.pageElement; }
		}
    }
}
