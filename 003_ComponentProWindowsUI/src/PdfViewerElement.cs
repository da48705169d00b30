using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using ComponentPro.Windows;
using ComponentPro.Windows.Platform;
using ComponentPro.Documents;
using ComponentPro.Documents.Annotations;
using ComponentPro.Documents.Collections;
using ComponentPro.Documents.FormatProviders;
using ComponentPro.Drawing;
using System.Collections;
using ComponentPro.Documents.Navigation;
using System.Windows.Forms;
using ComponentPro.Drawing.Printing;
using System.Drawing.Printing;
using ComponentPro.Windows.UI;
using Point = System.Drawing.Point;

namespace ComponentPro.Windows.UI
{
	/// <summary>
	/// Represents a virtualized element that displays PDF documents.
	/// </summary>
	public class PdfViewerElement : VirtualizedScrollPanel<PdfViewPage, PdfViewPageElement>, IMouseHandlersController, IPrintable
	{
		#region Fields

		/// <summary>
		/// ParentElement control.
		/// </summary>
		private Control parentElement;

		/// <summary>
		/// The scale factor.
		/// </summary>
		private float scaleFactor = 1.0F;
		
		/// <summary>
		/// The annotations border color.
		/// </summary>
		private Color annotationsColor = Color.FromArgb(128, Color.DarkGray);

		/// <summary>
		/// The selection color.
		/// </summary>
		private Color selectionColor = Color.FromArgb(128, 43, 109, 189);

		/// <summary>
		/// The document.
		/// </summary>
		private PdfViewDocument document;

		/// <summary>
		/// Represent PdfComponentElementRenderer.
		/// </summary>
		internal PdfComponentElementRenderer pdfComponentElementRenderer;

		/// <summary>
		/// Represents the mouse controller.
		/// </summary>
		private MouseHandlersController mouseController;

		/// <summary>
		/// The worker.
		/// </summary>
		private BackgroundWorker worker;

		private PdfDocumentViewerMode mode = PdfDocumentViewerMode.Pan;

		/// <summary>
		/// The reading mode.
		/// </summary>
		private ReadingMode readingMode;

		/// <summary>
		/// The point.
		/// </summary>
		private Point point;

		/// <summary>
		/// The scroll position timer.
		/// </summary>
		private Timer scrollPositionTimer;

		/// <summary>
		/// A list containing images for pages to avoid repeated rendering.
		/// </summary>
		private Dictionary<PdfViewPage, Image> pageBuffer = new Dictionary<PdfViewPage, Image>();

		#region caching images
		private Dictionary<PdfViewPage, long> pageBufferIndex = new Dictionary<PdfViewPage, long>();
		private long bufferLock;
		#endregion caching images
		/// <summary>
		/// The context menu.
		/// </summary>
		private ContextMenu contextMenu;

		/// <summary>
		/// The data stream.
		/// </summary>
		internal Stream stream;

        internal bool isThumbnail;
		#endregion

		#region Events
		/// <summary>
		/// Occurs when the document <see cref="Document">Document</see> property has change.
		/// </summary>
		public event EventHandler DocumentLoaded;

		/// <summary>
		/// Occurs after the document <see cref="Document">Document</see> property is unloaded.
		/// </summary>
		public event EventHandler DocumentUnloaded;

		/// <summary>
		/// Occurs when an annotation has been clicked.
		/// </summary>
		public event EventHandler<AnnotationEventArgs> AnnotationClicked;

		/// <summary>
		/// Occurs when the <see cref="ScaleFactor"/> has changed.
		/// </summary>
		public event EventHandler ScaleFactorChanged;

		/// <summary>
		/// Occurs when the caret position has changed.
		/// </summary>
		public event EventHandler CaretPositionChanged;

		/// <summary>
		/// Occurs when the selection has changed.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Occurs when a page is creating and allows customizing page element.
		/// </summary>
		public event PdfViewPageElementEventHandler PageElementCreating;

		/// <summary>
		/// Occurs when the viewer mode has changed.
		/// </summary>
		public event EventHandler ViewerModeChanged;

		/// <summary>
		/// Raises the <see cref="DocumentLoaded"/> event.
		/// </summary>
		protected virtual void OnDocumentLoaded()
		{
			if (DocumentLoaded != null)
				DocumentLoaded(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="DocumentUnloaded"/> event.
		/// </summary>
		protected virtual void OnDocumentUnloaded()
		{
			if (DocumentUnloaded != null)
				DocumentUnloaded(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="AnnotationClicked"/> event.
		/// </summary>
		/// <param name="e">The <see cref="AnnotationEventArgs"/> instance containing the event data.</param>
		protected virtual void OnAnnotationClicked(AnnotationEventArgs e)
		{
			if (AnnotationClicked != null)
				AnnotationClicked(this, e);
		}

		/// <summary>
		/// Raises the <see cref="ScaleFactorChanged"/> event.
		/// </summary>
		protected virtual void OnScaleFactorChanged()
		{
			if(ScaleFactorChanged != null)
				ScaleFactorChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="CaretPositionChanged"/> event.
		/// </summary>
		protected virtual void OnCaretPositionChanged()
		{
			if (CaretPositionChanged != null)
				CaretPositionChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="SelectionChanged"/> event.
		/// </summary>
		protected virtual void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises the <see cref="PageElementCreating"/> event.
		/// </summary>
		protected virtual void OnPageElementCreating(PdfViewPageElementEventArgs e)
		{
            // Thumbnail pages get a transparent, non-focusable button, and their mouse input goes
            // to the parent instead. This is added before PageElementCreating is raised, so
            // subscribers see the finished element and can still change it.
            if (isThumbnail)
            {
                var link = new ProButtonElement();
                link.BorderElement.BackgroundShape = null;
                link.BorderElement.ForeColor = Color.Transparent;
                link.ButtonFillElement.Visibility = ElementVisibility.Collapsed;
                link.CanFocus = false;
                e.PageElement.Children.Add(link);
                e.PageElement.ShouldHandleMouseInput = false;
                e.PageElement.NotifyParentOnMouseInput = true;
            }
            if (PageElementCreating != null)
                PageElementCreating(this, e);
		}

		/// <summary>
		/// Raises the <see cref="ViewerModeChanged"/> event.
		/// </summary>
		protected virtual void OnViewerModeChanged()
		{
			if (ViewerModeChanged != null)
				ViewerModeChanged(this, EventArgs.Empty);
		}
		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="PdfViewerElement"/> class.
		/// </summary>
		public PdfViewerElement(Control parentControl, bool thumbnail)
		{
			this.parentElement = parentControl;

			Items = new List<PdfViewPage>();
			Scroller.ScrollMode = ItemScrollerScrollModes.ScrollPage;
			// The same spacing is added between pages in GetPageVerticalOffset.
			ItemSpacing = 20;
			FitItemsToSize = false;

			pdfComponentElementRenderer = new PdfComponentElementRenderer();
			mouseController = new MouseHandlersController(this);
			contextMenu = new PdfViewerContextMenu(this);

			// Middle-button panning: every 30 ms the view scrolls by the cursor's distance from
			// the anchor point, so the speed grows the farther the pointer moves from it.
			scrollPositionTimer = new Timer();
			scrollPositionTimer.Interval = 30;
            scrollPositionTimer.Tick += (g, h) => 
            {
                Point pos = this.ElementTree.Control.PointToClient(Cursor.Position);
                this.Scroll(pos.X - point.X, pos.Y - point.Y);
            };
            isThumbnail = thumbnail;

            if (isThumbnail)
            {
                BackColor = PdfViewerSettings.ThumbnailListBackColor;
                BorderColor = PdfViewerSettings.ThumbnailListPageBorderColor;
            }
		}

		#endregion

		/// <summary>
		/// Creates the view element.
		/// </summary>
        /// <returns>Element to use to host elements.</returns>
		protected override VirtualizedStackContainer<PdfViewPage> CreateViewElement()
		{
			return new PdfVirtualizedStackContainer();
		}

		/// <summary>
		/// Creates the element provider.
		/// </summary>
        /// <returns>Element provider.</returns>
		protected override IVirtualizedElementProvider<PdfViewPage> CreateElementProvider()
		{
			return new PdfVirtualizedElementProvider(this);
		}

		/// <summary>
		/// Creates the child elements.
		/// </summary>
		protected override void CreateChildElements()
		{
			base.CreateChildElements();

			DrawFill = true;
			GradientStyle = GradientStyles.None;
            BackColor = PdfViewerSettings.ViewerBackColor;
			BorderColor = PdfViewerSettings.ViewerBackColor;
			BorderGradientStyle = GradientStyles.None;
			DrawBorder = true;
			this.Padding = new System.Windows.Forms.Padding(1);
		}

        #region Properties

		/// <summary>
		/// Gets or sets the context menu.
		/// </summary>
		/// <value>The context menu.</value>
		public ContextMenu ContextMenu
		{
			get { return contextMenu; }
			set { contextMenu = value; }
		}

		/// <summary>
		/// Gets or sets the annotations border color.
		/// </summary>
		/// <value>The annotations border color.</value>
		public Color AnnotationsColor
		{
			get { return annotationsColor; }
			set {
				if (annotationsColor != value) {
					annotationsColor = value;
					OnNotifyPropertyChanged("AnnotationsColor");
				}
			}
		}

		/// <summary>
		/// Gets or sets the selection color.
		/// </summary>
		/// <value>The selection color.</value>
		public Color SelectionColor
		{
			get { return selectionColor; }
			set {
				if (selectionColor != value) {
					selectionColor = value;
					OnNotifyPropertyChanged("SelectionColor");
				}
			}
		}

		/// <summary>
		/// Gets the mouse controller.
		/// </summary>
		/// <value>The mouse controller.</value>
		internal MouseHandlersController MouseController
		{
			get { return mouseController; }
		}

		/// <summary>
		/// Gets or sets the scale factor.
		/// </summary>
		/// <value>The scale factor.</value>
		public float ScaleFactor
		{
			get { return scaleFactor; }
			set
			{
				// The scale is held to the range 0.01 to 62. Setting 100 stores 62, and setting 0
				// stores 0.01.
				value = Math.Min(62.0F, Math.Max(0.01F, value));
				if (scaleFactor != value)
				{
					scaleFactor = value;
					// The scroll range and layout are updated before the pages are invalidated.
					// InvalidatePages also empties the image cache, whose renders were made at the
					// old scale.
					Scroller.UpdateScrollRange();
					InvalidateMeasure(true);
					InvalidatePages();
					OnNotifyPropertyChanged("ScaleFactor");
					OnScaleFactorChanged();
				}
			}
		}

		/// <summary>
		/// Gets the document.
		/// </summary>
		/// <value>The document.</value>
		public PdfViewDocument Document
		{
			get { return document; }
			internal set { document = value; }
		}

		/// <summary>
		/// Gets or sets the reading mode.
		/// </summary>
		/// <value>The reading mode.</value>
		public ReadingMode ReadingMode
		{
			get { return readingMode; }
			set {
				if (readingMode != value) {
					readingMode = value;
					OnNotifyPropertyChanged("ReadingMode");
				}
			}
		}

		/// <summary>
		/// Gets the elements renderer.
		/// </summary>
		/// <value>The elements renderer.</value>
		internal PdfComponentElementRenderer ElementsRenderer
		{
			get { return pdfComponentElementRenderer; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Gets the focused page.
		/// </summary>
		/// <returns>The page element.</returns>
		public PdfViewPageElement GetFocusedPage()
		{
			// This needs a loaded document with a caret page. GetElement may return null when that
			// page has no live element.
			PdfViewPage focusedPage = Document.CaretPosition.TextPage.Page;
			return GetElement(focusedPage);
		}

		/// <summary>
		/// Gets the page element.
		/// </summary>
		/// <param name="page">The page.</param>
		/// <returns>The page element.</returns>
		public PdfViewPageElement GetPageElement(PdfViewPage page)
		{
			return GetElement(page);
		}

        #region Loading

		public void LoadDocument(string path)
        {
			if (stream != null && worker.IsBusy)
				worker.CancelAsync();

			stream = File.OpenRead(path);
			LoadDocument(stream);
		}

		/// <summary>
		/// Loades the document.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public void LoadDocument(Stream stream)
		{
			this.stream = stream;
			// The viewer stays disabled until the completion handler calls StopWaiting.
			StartWaiting();
			UpdateLayout();

			if (worker != null)
			{
				if (worker.IsBusy)
					worker.CancelAsync();

				worker.Dispose();
			}
			// A fresh worker is created for each load. The stream is passed as the work argument,
			// and handlers are attached before the worker starts.
			worker = new BackgroundWorker();
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			worker.RunWorkerAsync(stream);
		}
		
		/// <summary>
		/// Gets the page vertical offset.
		/// </summary>
		/// <param name="page">The page.</param>
		/// <returns>The offset.</returns>
		public int GetPageVerticalOffset(PdfViewPage page)
		{
			float height = 0.0F;
			foreach (PdfViewPage p in document.Pages)
			{
				if (p == page)
					return (int)height;
				// The offset is the sum of the heights of all earlier pages plus ItemSpacing after
				// each one. With 800-unit pages and spacing 20, the third page starts at 1640. A
				// page that is not found gives 0, the same as the first page.
				height += ViewElement.ElementProvider.GetElementSize(p).Height + ItemSpacing;
			}
			return 0;
		}
		#endregion

		/// <summary>
		/// Shows the context menu at the specified location.
		/// </summary>
		/// <param name="location">The location.</param>
		public void ShowMenu(Point location)
		{
			if (contextMenu != null && parentElement != null)
				contextMenu.Show(parentElement, new Point(location.X, location.Y));
		}

		/// <summary>
		/// Invalidates the target page.
		/// </summary>
		/// <param name="page">The page.</param>
		public void InvalidatePage(PdfViewPage page)
		{
			PdfViewPageElement elem = GetElement(page);
			if(elem != null)
				elem.Synchronize();
		}

		/// <summary>
		/// Invalidates the pages.
		/// </summary>
		public void InvalidatePages()
		{
			// The cache is emptied before the visible elements resynchronize, so none of them is
			// paired with an image rendered for the previous scale.
			ClearPageImages();
			foreach (PdfViewPageElement elem in this.ViewElement.Children)
				elem.Synchronize();
		}

		/// <summary>
		/// Brings selected text into view.
		/// </summary>
		public void BringIntoView(TextPosition textPosition)
		{
			Point position = new Point(GetViewPointFromTextPosition(textPosition).X, GetViewPointFromTextPosition(textPosition).Y);
			Rectangle viewBounds = new Rectangle(this.GetScrollOffset(), ViewElement.Size);
            

			// When the point is outside the view, a point past the right edge is scrolled until it
			// sits at the right edge. A point inside the horizontal range keeps the current X. A
			// point above or below the view is scrolled to the top. A Y already inside the view is
			// kept.
			if (!viewBounds.Contains(position))
			{
				if(position.X > viewBounds.Right)
					position.X -= viewBounds.Width;
				else if(position.X >= viewBounds.Left)
					position.X = viewBounds.X;
				
				if(position.Y >= viewBounds.Top && position.Y <= viewBounds.Bottom)
					position.Y = viewBounds.Top;

				ScrollTo(position.X, position.Y);
			}
		}

		/// <summary>
		/// Gets the View point from text position.
		/// </summary>
		/// <returns>The point.</returns>
		public Point GetViewPointFromTextPosition(TextPosition position)
		{
			Point result;
			if (position == null || position.TextPage == null || position.TextPage.Page == null)
				return Point.Empty;

			// The location is in page units. It is scaled first, and the page offset, which is
			// already in view units, is added afterwards.
			Point location = (Point)position.Location;
			location.X = (int)(location.X * ScaleFactor);
			location.Y = (int)(location.Y * ScaleFactor);
			location.Y += GetPageVerticalOffset(position.Page);
			result = new Point(location.X, location.Y);
			return result;
		}

		/// <summary>
		/// Copies the selected text.
		/// </summary>
		public void Copy()
		{
			if (document == null || document.Selection.IsEmpty)
				return;

			if (document == null || document.Selection.IsEmpty)
				return;

            StartWaiting();
            document.Selection.GetSelectedTextAsync(text =>
            {
                // The text callback can run off the UI thread. Clipboard access must happen on the
                // UI thread, so it is marshalled through Invoke.
                this.ElementTree.Control.Invoke(new MethodInvoker(() => { Clipboard.SetText(text); StopWaiting(); }));
            });
		}	

		/// <summary>
		/// Selects the specified text line.
		/// </summary>
		public void Select(TextPosition startPosition, TextPosition endPosition)
		{
			if (document == null)
				return;

			document.Selection.SetSelection(startPosition, endPosition);
			BringIntoView(startPosition);
		}

		/// <summary>
		/// Selects the result.
		/// </summary>
		/// <param name="result">The result.</param>
		public void Select(SearchResult result)
		{
			document.Selection.SetSelection(result.Range.StartPosition, result.Range.EndPosition);
			BringIntoView(result.Range.StartPosition);
		}

		/// <summary>
		/// Selects all text.
		/// </summary>
		public void SelectAll()
		{
			if (document == null)
				return;
			document.Selection.SelectAll();
		}

		/// <summary>
		/// Deselects all text.
		/// </summary>
		public void DeselectAll()
		{
			if (document == null)
				return;
			document.Selection.Clear();
		}

		/// <summary>
		/// Gets the selected text.
		/// </summary>
		/// <returns>The text.</returns>
		public string GetSelectedText()
		{
			if (document == null)
				return string.Empty;
			return document.Selection.GetSelectedText();
		}

		/// <summary>
		/// Gets the selected text asynchronously.
		/// </summary>
		/// <param name="callback">The callback receiving the text.</param>
		public void GetSelectedTextAsync(Action<string> callback)
		{
			if (document == null)
				return;
			document.Selection.GetSelectedTextAsync(callback);
		}

		/// <summary>
		/// Finds the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns>The cursor if match found, or null if no match was found.</returns>
		public SearchResult Find(string text)
		{
			return Find(text, TextSearchOptions.Default);
		}

		/// <summary>
		/// Finds the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="options">The options.</param>
		/// <returns>The cursor if match found, or null if no match was found.</returns>
		public SearchResult Find(string text, TextSearchOptions options)
		{
			if (document == null)
				return SearchResult.NotFound;
			return document.TextSearch.FindNext(new string[] { text }, options);
		}

		/// <summary>
		/// Finds the previous match of the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns>The result.</returns>
		public SearchResult FindPrevious(string text)
		{
			return FindPrevious(text, TextSearchOptions.Default);
		}

		/// <summary>
		/// Finds the previous match of the specified text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="options">The options.</param>
		/// <returns>The result.</returns>
		public SearchResult FindPrevious(string text, TextSearchOptions options)
		{
			if (document == null)
				return SearchResult.NotFound;
			return document.TextSearch.FindPrevious(new string[] { text }, options);
		}

		/// <summary>
		/// Starts the waiting.
		/// </summary>
		public void StartWaiting()
		{
            this.Enabled = false;
		}

		/// <summary>
		/// Stops the waiting.
		/// </summary>
		public void StopWaiting()
		{
            this.Enabled = true;
		}

        #endregion

		#region Handle Inputs

        protected override void OnPanGesture(PanGestureEventArgs args)
        {
            base.OnPanGesture(args);

            if (args.IsBegin)
            {
                if (ViewElement.ControlBoundingRectangle.Contains(args.Location))
                {
                    MouseController.HandleMouseDown(false, false, args.Location, MouseControllerKey.Touch);
                    args.Handled = true;
                    return;
                }
            }
            else if (args.IsEnd)
            {
                MouseController.HandleMouseUp(MouseControllerKey.Touch);
                args.Handled = true;
                return;
            }
            else if(!(args.IsBegin || args.IsEnd))
            {
                MouseController.HandleMouseMove(args.Location);
                args.Handled = true;
            }
        }

        protected override void OnZoomGesture(ZoomGestureEventArgs args)
        {
            base.OnZoomGesture(args);

            float sF = this.ScaleFactor * (float)args.ZoomFactor;
            // The new offset is taken from the old scale before ScaleFactor is assigned, which
            // keeps the same part of the document in view. For example, Value 1000 zoomed from 1.0
            // to 1.5 gives 1500. If ScaleFactor clamps the new value, the ratio used here can
            // differ from the one actually applied.
            int delta = (int)((VScrollBar.Value) * (sF / this.ScaleFactor));
            this.ScaleFactor = sF;
            // Maximum - LargeChange + 1 is the highest value at which a full page of content is
            // still shown. Results are held between 0 and that value.
            delta = Math.Max(0, Math.Min(this.VScrollBar.Maximum - this.VScrollBar.LargeChange + 1, delta));
            this.VScrollBar.Value = delta;
            args.Handled = true;
        }

        /// <summary>
		/// Processes the mouse down.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public virtual bool ProcessMouseDown(MouseEventArgs e, bool shift, bool control)
		{
			if (document == null)
				return false;
			if (e.Button == MouseButtons.Right)
			{
				ShowMenu(e.Location);
				return false;
			}
			if (e.Button == MouseButtons.Middle)
			{
				// Capture keeps mouse events arriving here while the pointer is outside the
				// element, until the middle button is released.
				Capture = true;
				point = e.Location;
				this.ElementTree.Control.Cursor = Cursors.NoMove2D;
				scrollPositionTimer.Start();
			}
			if (e.Button == MouseButtons.Left)
			{
				Rectangle pageArea = this.ViewElement.ControlBoundingRectangle;
				if (pageArea.Contains(e.Location))
				{
					if (e.Clicks <= 1)
						MouseController.HandleMouseDown(control, shift, e.Location, MouseControllerKey.Mouse);
					else
						MouseController.HandleMouseDoubleClick(control, shift, e.Location, e.Clicks - 1, MouseControllerKey.Mouse);

					if (ViewElement.ControlBoundingRectangle.Contains(e.Location))
						this.ElementTree.Control.Cursor = MouseController.CalculateCursor(e.Location);
					else
						this.ElementTree.Control.Cursor = Cursors.Default;
				}
			}
			return false;
		}

		/// <summary>
		/// Processes the mouse move.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public virtual bool ProcessMouseMove(MouseEventArgs e, bool shift, bool control)
		{
			// While the middle button is held, movement is handled only by the timer, not by the
			// mouse handlers.
			if (e.Button == MouseButtons.Middle || document == null)
				return false;

			MouseController.HandleMouseMove(e.Location);
			if (ViewElement.ControlBoundingRectangle.Contains(e.Location) || Capture)
				this.ElementTree.Control.Cursor = MouseController.CalculateCursor(e.Location);
			else
				ElementTree.Control.Cursor = Cursors.Default;

			return false;
		}

		/// <summary>
		/// Processes the mouse up.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public virtual bool ProcessMouseUp(MouseEventArgs e, bool shift, bool control)
		{
			if (document == null)
				return false;
			if (e.Button == MouseButtons.Middle)
			{
				Capture = false;
				scrollPositionTimer.Stop();
			}
			if (e.Button == MouseButtons.Left)
				MouseController.HandleMouseUp(MouseControllerKey.Mouse);

			if (ViewElement.ControlBoundingRectangle.Contains(e.Location))
				ElementTree.Control.Cursor = MouseController.CalculateCursor(e.Location);
			else
				ElementTree.Control.Cursor = Cursors.Default;

			return false;
		}

		/// <summary>
		/// Processes the mouse wheel.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public virtual bool ProcessMouseWheel(MouseEventArgs e, bool shift, bool control)
		{
			if (document == null)
				return false;
			float sF = this.scaleFactor;
			if(control)
			{
				if (e.Delta > 0)
					sF *= 1.1F;
				else
					sF *= 0.9F;
				// Computed before ScaleFactor changes, for the same reason as the zoom gesture.
				// Each notch scales by 1.1 or 0.9, and the two are not inverses: 1.0 goes to 1.1
				// and then back to 0.99.
				int delta = (int)(VScrollBar.Value * (sF / this.ScaleFactor));
				ScaleFactor = sF;
				delta = Math.Max(0, Math.Min(this.VScrollBar.Maximum - this.VScrollBar.LargeChange + 1, delta));
				this.VScrollBar.Value = delta;
			}
			else
			{
				// Only the sign of Delta counts, so every wheel event moves 30 units whatever its
				// magnitude. Positive Delta scrolls up.
				int delta =  VScrollBar.Value + Math.Sign(e.Delta) * -30;
				delta = Math.Max(0, Math.Min(this.VScrollBar.Maximum - this.VScrollBar.LargeChange + 1, delta));
				this.VScrollBar.Value = delta;
			}
			return false;
		}

		/// <summary>
		/// Processes the key down.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
		/// <returns></returns>
		public virtual bool ProcessKeyDown(KeyEventArgs e)
		{
			if (document == null)
				return false;
			if (e.KeyCode == Keys.Down)
			{
				// The arrow keys move the caret only in TextSelection mode. In other modes they
				// scroll by 20 units.
				if (this.Mode == PdfDocumentViewerMode.TextSelection)
					this.Document.CaretPosition.MoveLineDown();
				else
					this.Scroll(0, 20);
				Invalidate();
			}
			if (e.KeyCode == Keys.Up)
			{
				if (this.Mode == PdfDocumentViewerMode.TextSelection)
					this.Document.CaretPosition.MoveLineUp();
				else
					this.Scroll(0, -20);
				Invalidate();
			}

			if(e.KeyCode == Keys.Left)
			{
				if (this.Mode == PdfDocumentViewerMode.TextSelection)
				{
					if (e.Control)
						this.Document.CaretPosition.MoveToPreviousWord();
					else
						this.Document.CaretPosition.MoveToPreviousPosition();
				}
				else
					this.Scroll(-20, 0);
				Invalidate();
			}
			if(e.KeyCode == Keys.Right)
			{
				if (this.Mode == PdfDocumentViewerMode.TextSelection)
				{
					if (e.Control)
						this.Document.CaretPosition.MoveToNextWord();
					else
						this.Document.CaretPosition.MoveToNextPosition();
				}
				else
					this.Scroll(20, 0);
				Invalidate();
			}
			// Home and End always move the caret, whatever the mode.
			if (e.KeyCode == Keys.Home)
			{
				if (e.Control)
					this.Document.CaretPosition.MoveToStartOfDocument();
				else
					this.Document.CaretPosition.MoveToLineStart();
			}
			if(e.KeyCode == Keys.End)
			{
				if (e.Control)
					this.Document.CaretPosition.MoveToEndOfDocument();
				else
					this.Document.CaretPosition.MoveToLineEnd();
			}
            if (e.KeyCode == Keys.PageDown)
			{
                PageDown();
			}
            if (e.KeyCode == Keys.PageUp)
			{
                PageUp();
            }
			if (e.KeyCode == Keys.A && e.Control) 
			{
				this.SelectAll();
			}
			if (e.KeyCode == Keys.C && e.Control) 
			{
				this.Copy();
			}
			return false;
		}

		/// <summary>
		/// Processes the capture lost.
		/// </summary>
		public virtual bool ProcessCaptureLost()
		{
			MouseController.HandleLoseCapture();
			return false;
		}
		#endregion

		#region Overriden Methods
		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();
			pdfComponentElementRenderer.ClearStock();
		}
				

		protected override bool UpdateOnMeasure(SizeF availableSize)
		{
			// The horizontal range follows the widest item. The value is clamped down when content
			// shrinks, so it never lies past the new last position.
			HScrollBar.Maximum = Scroller.MaxItemWidth;
			HScrollBar.Value = Math.Max(0, Math.Min(HScrollBar.Value, HScrollBar.Maximum - HScrollBar.LargeChange + 1));

			return base.UpdateOnMeasure(availableSize);
		}
		#endregion

		/// <summary>
		/// Unwires the document events.
		/// </summary>
		protected virtual void UnwireDocumentEvents()
		{
			if (document == null)
				return;
			document.Selection.SelectionChanged -= Selection_SelectionChanged;
			document.CaretPosition.PositionChanged -= CaretPosition_PositionChanged;
			document.AnnotationClicked -= document_AnnotationClicked;
		}

		/// <summary>
		/// Wires the document events.
		/// </summary>
		protected virtual void WireDocumentEvents()
		{
			if (document == null)
				return;
			// Every handler added here must be removed in UnwireDocumentEvents on the same
			// document object, or the old document keeps raising events into this viewer.
			document.Selection.SelectionChanged += new EventHandler(Selection_SelectionChanged);
			document.CaretPosition.PositionChanged += new EventHandler(CaretPosition_PositionChanged);
			document.AnnotationClicked += new EventHandler<AnnotationEventArgs>(document_AnnotationClicked);
		}

		void document_AnnotationClicked(object sender, AnnotationEventArgs e)
		{
			OnAnnotationClicked(e);
		}

		void CaretPosition_PositionChanged(object sender, EventArgs e)
		{
			// The caret is scrolled into view before subscribers hear of the change.
			this.BringIntoView(document.CaretPosition);
			OnCaretPositionChanged();
		}

		void Selection_SelectionChanged(object sender, EventArgs e)
		{
			this.Invalidate();
			OnSelectionChanged();
		}

		#region callbacks
		/// <summary>
		/// Handles the DoWork event of the worker control. Loads the document to avoid
		/// blocking UI thread.
		/// </summary>
		void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			if (((BackgroundWorker)sender).CancellationPending)
			{
				e.Cancel = true;
			}
			else
			{
				((BackgroundWorker)sender).DoWork -= new DoWorkEventHandler(worker_DoWork);
				Stream stream = e.Argument as Stream;
				if (stream != null)
				{
					// This runs on a worker thread. The reading mode is read once into a local so
					// that one value is used for the whole import.
					ReadingMode readingMode = this.readingMode;

					e.Result = new PdfFormatProvider(
						stream: stream, 
						settings: new FormatProviderSettings(readingMode)).Import();
				}
			}
		}

		/// <summary>
		/// Unloads the document.
		/// </summary>
		public void UnloadDocument() {
			// Unloading closes the stream, drops the rendered stock and mouse state, rewinds the
			// scroller and empties Items before raising DocumentUnloaded.
			if(stream != null)
				stream.Close();
			stream = null;
			pdfComponentElementRenderer.ClearStock();
			mouseController.Clear();
			UnwireDocumentEvents();
			document = null;
			((IEnumerator)Scroller.Traverser).Reset();
			Scroller.Scrollbar.Value = 0;
			Items = new List<PdfViewPage>();
			OnDocumentUnloaded();
		}

        /// <summary>
		/// Occurs when an exception is thrown while parsing the document data.
		/// </summary>
		[Browsable(true)]
		[Category("Behavior")]
		[Description("Fires when an external data-parsing throws an exception.")]
		public event PdfExceptionEventHandler DataError;

		/// <summary>
		/// Called when an exception has been catched while parsing data.
		/// </summary>
		/// <param name="e">DocumentExceptionEventArgs providing Exception parameter.</param>
		protected virtual void OnDataError(object sender, PdfExceptionEventArgs e)
		{
			// When nothing handles DataError, the error is shown in a message box.
			if (DataError != null)
				DataError(this, e);
			else
				MessageBox.Show(e.Exception.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Handles the RunWorkerCompleted event of the worker control.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Completion can arrive after the element is gone. Nothing is touched in that case.
			if (IsDisposed || IsDisposing)
				return;
			if (sender != worker)
				return;
			worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			pdfComponentElementRenderer.ClearStock();
			mouseController.Clear();

			while (true)
			{
				try
				{
					UnwireDocumentEvents();
					break;
				}
				catch (Exception err)
				{
					OnDataError(this, new PdfExceptionEventArgs(err));
					StopWaiting();
					return;
				}
			}
			if (e.Error == null && !e.Cancelled)
				document = e.Result as PdfViewDocument;
			((IEnumerator)Scroller.Traverser).Reset();
			Scroller.Scrollbar.Value = 0;
			// A load error is reported through DataError, and the viewer is re-enabled without
			// replacing the pages.
			if (e.Error != null)
				OnDataError(this, new PdfExceptionEventArgs(new Exception("Error loading document: " + e.Error.Message)));
			if (document == null || e.Error != null)
			{
				StopWaiting();
				return;
			}
			// The mouse handlers get the new document before the pages are listed and before
			// events are wired, so page elements created from Items find it ready.
			mouseController.SetDocument(document);
			StopWaiting();
			Items = new List<PdfViewPage>(document.Pages);
			WireDocumentEvents();
			OnDocumentLoaded();
		}
		#endregion callbacks

		internal MouseHandler GetHandler(string name)
		{
			return mouseController.GetHandler(name);
		}

		#region Properties

		MouseHandlersController IMouseHandlersController.MouseHandlersController { get { return mouseController; } }

		/// <summary>
		/// Gets or sets the mode.
		/// </summary>
		/// <value>The mode.</value>
		public PdfDocumentViewerMode Mode
		{
			get { return mode; }
			set {
				if (mode != value) {
					mode = value;
					OnNotifyPropertyChanged("Mode");
					OnViewerModeChanged();
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether it can scroll horizontally.
		/// </summary>
		/// <value>
		/// <c>true</c> if it can scroll horizontally; otherwise, <c>false</c>.
		/// </value>
		public bool CanScrollHorizontally { get { return HScrollBar.Visibility == ElementVisibility.Visible; } }
		
		/// <summary>
		/// Gets a value indicating whether it can scroll vertically.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if it can scroll vertically; otherwise, <c>false</c>.
		/// </value>
		public bool CanScrollVertically { get { return VScrollBar.Visibility == ElementVisibility.Visible; } }

		/// <summary>
		/// Gets the first visible page.
		/// </summary>
		/// <value>The current page.</value>
		public PdfViewPage CurrentPage
		{
			get {
				// The first item the traverser yields is treated as the current page. This is null
				// when there are no items.
				IEnumerator tor = ((IEnumerable)Scroller.Traverser).GetEnumerator();
				tor.MoveNext();
				return tor.Current as PdfViewPage;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Shows caret.
		/// </summary>
		public void ShowCaret()
		{
			PdfViewPageElement element = this.GetFocusedPage();
			if (element == null)
				return;
			element.ShowCaret();
		}

		/// <summary>
		/// Hides the caret.
		/// </summary>
		public void HideCaret()
		{
			PdfViewPageElement element = this.GetFocusedPage();
			if (element == null)
				return;
			element.HideCaret();
		}

		/// <summary>
		/// Gets the scroll offset.
		/// </summary>
		/// <returns>The offset in points.</returns>
		public System.Drawing.Point GetScrollOffset()
		{
			return new System.Drawing.Point(HScrollBar.Value, VScrollBar.Value);
		}

		/// <summary>
		/// Scrolls the specified offset.
		/// </summary>
		/// <param name="offsetX">Horizontal offset.</param>
		/// <param name="offsetY">Vertical offset.</param>
		public void Scroll(double? offsetX, double? offsetY)
		{
			double offsetLocationX = HScrollBar.Value;
            // A null offset counts as 0 here, so Scroll always moves both scrollbars to a valid
            // position.
            double? bufferX = offsetX != null ? offsetX : 0;
			double offsetLocationY = VScrollBar.Value;
			double? bufferY = offsetY != null ? offsetY : 0;

			this.ScrollTo(offsetLocationX + bufferX, offsetLocationY + bufferY);
		}

        /// <summary>
        /// Scrolls to location
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void ScrollTo(double? x,double? y){
			if (x.HasValue)
			{
				// Fractions are truncated, and the result is held between 0 and the last position
				// at which a full page is visible. A null axis is left unchanged.
				int tmp = (int)x.Value;
				tmp = Math.Max(0, Math.Min(HScrollBar.Maximum - HScrollBar.LargeChange + 1, tmp));
				HScrollBar.Value = tmp;
			}
			if (y.HasValue)
			{
				int tmp = (int)y.Value;
				tmp = Math.Max(0, Math.Min(VScrollBar.Maximum - VScrollBar.LargeChange + 1, tmp));
				VScrollBar.Value = tmp;
			}
		}

		/// <summary>
		/// Gets the location from view point.
		/// </summary>
		/// <param name="viewPoint">The view point.</param>
		/// <param name="page">The page.</param>
		/// <param name="location">The location.</param>
		/// <returns>True if page found, false otherwise.</returns>
        public bool GetLocationFromViewPoint(Point viewPoint, out PdfViewPage page, out Point location)
        {
			// This is the inverse of GetViewPointFromTextPosition. The scroll offset is removed,
			// the point is made relative to the page element, and it is divided by the scale. At
			// scale 2, a point 300 units right of the page edge maps to 150.
			viewPoint.Offset(-HScrollBar.Value, -VScrollBar.Value);
			PdfViewPageElement elem = ElementTree.GetElementAtPoint(viewPoint) as PdfViewPageElement;
			page = elem != null ? elem.Data : null;
			if(elem != null)
				location = new Point(
					(int)((viewPoint.X - elem.ControlBoundingRectangle.X) / ScaleFactor),
					(int)((viewPoint.Y - elem.ControlBoundingRectangle.Y) / ScaleFactor));
			else
			{
				location = System.Drawing.Point.Empty;
				return false;
			}
			return page != null;
		}

		/// <summary>
		/// Scrolls up to the previous page.
		/// </summary>
		public void PageUp()
		{
			if (CurrentPage != null)
				GoToPage(CurrentPage.PageNo - 1);
		}

		/// <summary>
		/// Scrolls down to the next page.
		/// </summary>
		public void PageDown()
		{
            if (CurrentPage != null)
                GoToPage(CurrentPage.PageNo + 1);
		}

		/// <summary>
		/// Goes to the specified page.
		/// </summary>
		/// <param name="pageNo">The page descriptor.</param>
		public void GoToPage(int pageNo)
		{
			if (document != null && document.Pages.Count > 0)
			{
				// Page numbers are 1-based and clamped: 0 goes to page 1, and any number past the
				// end goes to the last page.
				pageNo = Math.Min(document.Pages.Count,Math.Max(1, pageNo));
				Scroller.ScrollToItem(document.Pages[pageNo - 1]);

				Invalidate();
			}
		}

		/// <summary>
		/// Goes to the specified destination.
		/// </summary>
		/// <param name="dest">The destination.</param>
		public void GoToDestination(Destination dest)
		{
			if (dest == null || dest.Page == null || this.Document != dest.Page.Document)
				return;
			double vOffset = GetPageVerticalOffset(dest.Page);
			double hOffset = dest.GetLeft();
			double vDest = dest.GetTop();
			// Only positive coordinates are scaled. Zero or negative values are passed through
			// unchanged, and ScrollTo clamps negative results to 0.
			if (hOffset > 0)
				hOffset *= ScaleFactor;
			if (vDest > 0)
				vDest *= ScaleFactor;
			ScrollTo(hOffset, vOffset + vDest);
		}

		/// <summary>
		/// Updates the described elements. 
		/// Called after any elements are added, removed or moved.
		/// </summary>
		public void UpdatePresenterLayout()
		{
			base.InvalidateMeasure(true);
			base.UpdateLayout();
		}
		#endregion


		/// <summary>
		/// The element can be replaced or adjusted by PageElementCreating handlers. Whatever
		/// e.PageElement holds afterwards is used.
		/// </summary>
		public virtual IVirtualizedElement<PdfViewPage> CreatePageElement(PdfViewPage data, object context)
		{
			var e = new PdfViewPageElementEventArgs(new PdfViewPageElement(data, this));
			OnPageElementCreating(e);
			return e.PageElement;
		}

		#region Printing

		int IPrintable.BeginPrint(ProPrintDocument document, System.Drawing.Printing.PrintEventArgs e)
		{
			// The returned page count drives how many PrintPage calls follow. Without a document
			// this is 0.
			if (this.document == null)
				return 0;
			else
				return this.document.Pages.Count;
		}

		bool IPrintable.EndPrint(ProPrintDocument document, System.Drawing.Printing.PrintEventArgs e)
		{
			return true;
		}

		bool IPrintable.PrintPage(int page, ProPrintDocument document, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if (this.document == null)
				return false;

			var printHelper = new PdfPrintHelper(this);

			// The print page number is 1-based. Page content is parsed on demand if it has not
			// been loaded yet.
			PdfViewPage viewPage = this.document.Pages[page - 1];
			if (viewPage.Content == null)
				viewPage.LoadContent();

			var margins = document.DefaultPageSettings.Margins;

			// Room for a header or footer is reserved only when at least one of its three texts is
			// non-empty.
			int headerHeight = (!string.IsNullOrEmpty(document.RightHeader) ||
				!string.IsNullOrEmpty(document.LeftHeader) ||
				!string.IsNullOrEmpty(document.MiddleHeader)) ? document.HeaderHeight : 0;
			int footerHeight = (!string.IsNullOrEmpty(document.RightFooter) ||
				!string.IsNullOrEmpty(document.LeftFooter) ||
				!string.IsNullOrEmpty(document.MiddleFooter)) ? document.FooterHeight : 0;

			int pageX = margins.Left;
			int pageY = headerHeight + margins.Top;
			var page_bounds = document.DefaultPageSettings.Bounds;
			int printHeight = page_bounds.Height;
			printHeight -= headerHeight + footerHeight + margins.Top + margins.Bottom;
			int printWidth = document.DefaultPageSettings.Bounds.Width;
			printWidth -= margins.Left + margins.Right;

			var drawingBounds = new Rectangle(pageX, pageY, printWidth, printHeight);

			var scaleX = drawingBounds.Width / viewPage.ActualWidth;
			var scaleY = drawingBounds.Height / viewPage.ActualHeight;
			// The smaller scale fits the whole page and keeps its aspect ratio. For example, a 700
			// by 1000 area and a 612 by 792 page give about 1.14 and 1.26, so 1.14 is used.
			var scale = Math.Min(scaleX, scaleY);

			System.Drawing.Graphics g = e.Graphics;
			// Saving and restoring the state stops the translate and scale from affecting later
			// drawing on the same Graphics.
			var state = g.Save();
			g.TranslateTransform(drawingBounds.X, drawingBounds.Y);
			g.ScaleTransform((float)scale, (float)scale);
            printHelper.RenderPageObjects(viewPage.Content, g, viewPage.TransformMatrix);
			g.Restore(state);

			// Returns true while more pages follow. With 3 pages, printing page 3 returns false.
			return page < this.document.Pages.Count;
		}

		System.Windows.Forms.Form IPrintable.GetSettingsDialog(ProPrintDocument document)
		{
			var settingsDlg = new PdfPrintSettingsDialog(document);
			
			return settingsDlg;
		}

		/// <summary>
		/// Prints the component element with default settings.
		/// </summary>
		public virtual void Print()
		{
			this.Print(false);
		}

		/// <summary>
		/// Prints the component element.
		/// </summary>
		/// <param name="showPrinterSettings">Show printer settings.</param>
		public virtual void Print(bool showPrinterSettings)
		{
			ProPrintDocument document = new ProPrintDocument();
			this.Print(showPrinterSettings, document);
		}

		/// <summary>
		/// Prints the Pdfcomponent element using the specified ComponentPro.Drawing.ProPrintDocument.
		/// </summary>
		/// <param name="showPrinterSettings">Show printer settings.</param>
		/// <param name="document">The ProPrintDocument to use.</param>
		public virtual void Print(bool showPrinterSettings, ProPrintDocument document)
		{
			if (document == null) return;

			document.AssociatedObject = this;
			if (showPrinterSettings)
			{
				System.Windows.Forms.PrintDialog pd = new System.Windows.Forms.PrintDialog();
				pd.Document = document;
				pd.AllowPrintToFile = true;
				pd.AllowCurrentPage = true;
				pd.AllowSelection = true;
				pd.AllowSomePages = true;
				pd.UseEXDialog = true;
				if (pd.ShowDialog() == DialogResult.OK)
					document.Print();
			}
			else
				document.Print();
		}

		/// <summary>
		/// Shows a pdfcomponent element print preview with default settings.
		/// </summary>
		public virtual void PrintPreview()
		{
			var doc = new ProPrintDocument();
			// The default preview prints with no margins, so the page fills the whole printable
			// bounds.
			doc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			this.PrintPreview(doc);
		}

		/// <summary>
		/// Shows a pdfcomponent element print preview using the specified ProPrintDocument.
		/// </summary>
		/// <param name="document">The ProPrintDocument to use to preview.</param>
		public virtual void PrintPreview(ProPrintDocument document)
		{
			if (document != null)
			{
				document.AssociatedObject = this;
				ProPrintPreviewDialog dlg = new ProPrintPreviewDialog(document);
				dlg.ShowDialog();
			}
		}
		#endregion
        #region
        private int Compare(KeyValuePair<PdfViewPage, long> x, KeyValuePair<PdfViewPage, long> y)
        {
            // Ascending order of stamps puts the least recently stored page first.
            return x.Value.CompareTo(y.Value);
        }

        /// <summary>
        /// Keeps at most max(2, three times the number of live page elements) rendered images. Each
        /// store stamps the page with a rising counter, and when the count is exceeded the lowest
        /// stamps go first. For example, 4 elements give room for 12 images, and storing a 13th
        /// drops the one stamped earliest. Reading an image with GetPageImage does not refresh its
        /// stamp.
        /// </summary>
        internal void SetPageImage(PdfViewPage page, Image img)
        {
            // The counter only ever grows, so a higher stamp always means a more recent store for
            // that page.
            bufferLock++;
            pageBuffer[page] = img;
            pageBufferIndex[page] = bufferLock;
            int renderedPagesCount = Math.Max(2, this.ViewElement.Children.Count * 3);
            if (pageBuffer.Count > renderedPagesCount)
            {
                List<KeyValuePair<PdfViewPage, long>> list = new List<KeyValuePair<PdfViewPage, long>>(pageBufferIndex);
                list.Sort(this.Compare);
                // This is how many entries are over the limit. The list is sorted oldest first, so
                // the first cntr entries are the ones removed.
                int cntr = pageBuffer.Count - renderedPagesCount;
                for (int i = 0; i < Math.Min(list.Count, cntr); i++)
                {
                    // Both dictionaries are written and cleared together, so one check covers both
                    // removals.
                    if (pageBuffer.ContainsKey(list[i].Key))
                    {
                        pageBuffer.Remove(list[i].Key);
                        pageBufferIndex.Remove(list[i].Key);
                    }
                }
            }
        }

        internal Image GetPageImage(PdfViewPage page)
        {
            if (pageBuffer.ContainsKey(page))
                return pageBuffer[page];
            return null;
        }

        internal void ClearPageImages()
        {
            pageBuffer.Clear();
            pageBufferIndex.Clear();
        }
        #endregion
    }
}
