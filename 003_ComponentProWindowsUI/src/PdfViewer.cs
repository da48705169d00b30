/*
 * Wraps a PdfViewerElement in a WinForms control. CreateChildItems builds the element and a
 * ViewerLayout around it, then adds the layout to the parent element, and almost every public
 * event, property and method forwards to one of those two objects. Property-change notifications
 * from the element are relayed as the control's own. Mouse, keyboard and capture input is offered
 * first to the element, or to the thumbnail list for the wheel over thumbnails, and the returned
 * flag decides whether the base control handler runs. Every forwarding member needs
 * CreateChildItems to have run first, because both fields are assigned only there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ComponentPro.Windows;
using ComponentPro.Windows.UI;
using ComponentPro.Documents;
using ComponentPro.Documents.Annotations;

namespace ComponentPro.Windows.UI
{
    [Description("PdfViewer allows you to visualize PDF document in your .NET WinForms applications without using any third-party COM libraries or Acrobat Reader."),
    ToolboxItem(true),
    Docking(DockingBehavior.Ask)
    ]
    public class PdfViewer : ProControl, IPrintable
    {
        /// <summary>
        /// Created in CreateChildItems by NewViewerVisual; the PdfViewerElement property returns
        /// this same reference, so members using either one reach the same object.
        /// </summary>
        private PdfViewerElement pdfViewerVisual;
        /// <summary>
        /// Hosts the element and the thumbnail list; thumbnail visibility, width, scale and the
        /// thumbnail wheel check all go through it.
        /// </summary>
        private ViewerLayout pdfViewerSplitLayout;

        /// <summary>
        /// Subscriptions are stored on the element, not on the control, so the sender handlers
        /// receive is whatever the element passes when it raises the event.
        /// </summary>
        public event EventHandler ScaleFactorChanged
        {
            add { this.PdfViewerElement.ScaleFactorChanged += value; }
            remove { this.PdfViewerElement.ScaleFactorChanged -= value; }
        }

        /// <summary>
        /// Like every event here, adding a handler dereferences the element, so nothing can be
        /// subscribed before CreateChildItems has created it.
        /// </summary>
        public event PdfExceptionEventHandler DataError
        {
            add { this.PdfViewerElement.DataError += value; }
            remove { this.PdfViewerElement.DataError -= value; }
        }

        #region Events that publish PdfViewerElement's member

        /// <summary>
        /// Occurs after the current file has been successfully loaded.
        /// </summary>
        public event EventHandler DocumentLoaded
        {
            add { this.PdfViewerElement.DocumentLoaded += value; }
            remove { this.PdfViewerElement.DocumentLoaded -= value; }
        }

        /// <summary>
        /// Occurs when the current annotation object is clicked.
        /// </summary>
        public event EventHandler<AnnotationEventArgs> AnnotationClicked
        {
            add { this.PdfViewerElement.AnnotationClicked += value; }
            remove { this.PdfViewerElement.AnnotationClicked -= value; }
        }

        /// <summary>
        /// Occurs when the caret position is changed.
        /// </summary>
        public event EventHandler CaretPositionChanged
        {
            add { this.PdfViewerElement.CaretPositionChanged += value; }
            remove { this.PdfViewerElement.CaretPositionChanged -= value; }
        }

        /// <summary>
        /// Occurs when the selection has been changed.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add { this.PdfViewerElement.SelectionChanged += value; }
            remove { this.PdfViewerElement.SelectionChanged -= value; }
        }

        public event PdfViewPageElementEventHandler PageElementCreating
        {
            add { this.PdfViewerElement.PageElementCreating += value; }
            remove { this.PdfViewerElement.PageElementCreating -= value; }
        }

        /// <summary>
        /// Uses the field directly instead of the PdfViewerElement property; both give the same
        /// object, so this behaves like the other forwarded events.
        /// </summary>
        public event EventHandler ViewerModeChanged
        {
            add { this.pdfViewerVisual.ViewerModeChanged += value; }
            remove { this.pdfViewerVisual.ViewerModeChanged -= value; }
        }
        #endregion

        /// <summary>
        /// HideThumbnails reads pdfViewerSplitLayout, so it needs CreateChildItems to have assigned
        /// the layout already; the control then starts with the thumbnail pane hidden.
        /// </summary>
        public PdfViewer()
        {
            this.HideThumbnails();
        }

        protected override void CreateChildItems(ProElement parent)
        {
            // Base children are added first, so the layout is appended after them in
            // parent.Children.
            base.CreateChildItems(parent);

            // Both factories are virtual, so a derived viewer can supply its own element or
            // layout; the element must exist first because the layout is constructed around it.
            this.pdfViewerVisual = NewViewerVisual();
            // Hooked before the layout is created and added, so property changes the element
            // raises from this point on are relayed.
            this.pdfViewerVisual.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(pdfViewerVisual_PropertyChanged);
            this.pdfViewerSplitLayout = NewViewerLayout(this.pdfViewerVisual);

            parent.Children.Add(this.pdfViewerSplitLayout);
        }

        private void pdfViewerVisual_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Re-raises the change under the same property name, so code bound to the control sees
            // changes that originate inside the element.
            OnNotifyPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// BackColor, BackgroundImageLayout and BackgroundImage are hidden from the property grid
        /// and from IntelliSense; getting and setting still go straight to the base control.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        internal virtual PdfViewerElement NewViewerVisual()
        {
            // The license check runs before the element is constructed; if it throws, creation
            // stops and the control is left without an element.
            ComponentPro.Licensing.PdfViewer.LicenseManager.CheckLicense("ComponentPro.PdfViewer");
            return new PdfViewerElement(this, false);
        }

        internal virtual ViewerLayout NewViewerLayout(PdfViewerElement visual)
        {
            return new ViewerLayout(visual);
        }

        /// <override />
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PdfViewerElement PdfViewerElement
        {
            // The field is already typed PdfViewerElement, so the as-cast returns the same
            // reference, or null before CreateChildItems has run.
            get { return this.pdfViewerVisual as PdfViewerElement; }
        }

        /// <override />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Appearance"),
        DefaultValue(typeof(Color), "128, 169, 169, 169"),
        Browsable(true),
        Description("Gets or sets the background color of the annotations when they are pressed.")]
        public Color AnnotationsColor
        {
            // DefaultValue only tells the designer which value to skip when serializing and what
            // Reset restores; the value read here is whatever the element currently holds.
            get { return this.PdfViewerElement.AnnotationsColor; }
            set { this.PdfViewerElement.AnnotationsColor = value; }
        }

        /// <override />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Appearance"),
        DefaultValue(typeof(Color), "128, 43, 109, 189"),
        Browsable(true),
        Description("Gets or sets the color that highlights the current selection.")]
        public Color SelectionColor
        {
            get { return this.PdfViewerElement.SelectionColor; }
            set { this.PdfViewerElement.SelectionColor = value; }
        }

        /// <summary>
        /// Gets or sets the factor by which the document is scaled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
        DefaultValue(1.0f),
        Category("Appearance"),
        Description("Gets or sets the factor by which the document is scaled.")]
        public float ScaleFactor
        {
            // Stored only on the element; the control keeps no copy, so reading it always reflects
            // the element's current zoom.
            get { return this.PdfViewerElement.ScaleFactor; }
            set { this.PdfViewerElement.ScaleFactor = value; }
        }

        /// <override />
        [Browsable(false), 
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Description("")]
        public PdfViewDocument Document
        {
            // Returns the element's current document on each read; the control keeps no reference
            // of its own.
            get { return this.PdfViewerElement.Document; }
        }

        /// <override />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Gets or sets whether the entire document is loaded at the begining or pages are loaded on demand."),
        Category("Behavior"),
        DefaultValue(ReadingMode.AllAtOnce),
        Browsable(true)]
        public ReadingMode ReadingMode
        {
            get { return this.PdfViewerElement.ReadingMode; }
            set { this.PdfViewerElement.ReadingMode = value; }
        }

        /// <override />
        [Description("Gets or sets the associated ContextMenu. By default this is PdfViewerContextMenu."),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Windows.Forms.ContextMenu ContextMenu
        {
            // Declared with new, so this hides Control.ContextMenu and the menu is read from and
            // stored on the element; code holding a plain Control reference reaches the base
            // property instead.
            get { return this.pdfViewerVisual.ContextMenu; }
            set { this.pdfViewerVisual.ContextMenu = value; }
        }

        /// <override />
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("Behavior"),
        DefaultValue(PdfDocumentViewerMode.Pan),
        Description("Gets or sets the current viewer mode - Pan, TextSelection or None."),
        Browsable(true)]
        public PdfDocumentViewerMode ViewerMode
        {
            // ViewerMode is the element's Mode under another name; nothing is kept on the control.
            get { return this.pdfViewerVisual.Mode; }
            set { this.pdfViewerVisual.Mode = value; }
        }

        protected override Size DefaultSize
        {
            // WinForms uses this size when the control is created without an explicit one, so a
            // newly placed viewer is 200 by 200 pixels.
            get { return new Size(200, 200); }
        }

        /// <override />
        public void Select(SearchResult result)
        {
            this.PdfViewerElement.Select(result);
        }

        /// <override />
        public void PageUp()
        {
            this.PdfViewerElement.PageUp();
        }

        /// <override />
        public void PageDown()
        {
            this.PdfViewerElement.PageDown();
        }

        /// <override />
        public void LoadDocument(string path)
        {
            // Both LoadDocument overloads and UnloadDocument hand all the work to the element, so
            // loading behaviour, including its errors, belongs to the element.
            this.pdfViewerVisual.LoadDocument(path);
        }

        public void LoadDocument(Stream stream)
        {
            this.pdfViewerVisual.LoadDocument(stream);
        }

        public void UnloadDocument()
        {
            this.pdfViewerVisual.UnloadDocument();
        }

        public void ShowThubnails()
        {
            // Shows the thumbnail pane through the layout; the ThumbnailsVisible setter is another
            // route to the layout's visibility.
            pdfViewerSplitLayout.SetThumbVisible(true);
        }

        public void HideThumbnails()
        {
            // Called by the constructor so the viewer starts with the thumbnails hidden.
            pdfViewerSplitLayout.UnsetThumbVisible();
        }

        public bool ThumbnailsVisible
        {
            // A property route to the layout's thumbnail visibility, alongside the two methods
            // above.
            get { return this.pdfViewerSplitLayout.ThumbVisible; }
            set { this.pdfViewerSplitLayout.ThumbVisible = value; }
        }

        [Category("Behavior"),
        DefaultValue(200)]
        public int ThumbnailListWidth
        {
            // Width of the thumbnail list, kept on the layout; the DefaultValue of 200 only guides
            // the designer.
            get { return this.pdfViewerSplitLayout.ThumbnailWidth; }
            set { this.pdfViewerSplitLayout.ThumbnailWidth = value; }
        }

        [Category("Behavior"),
        DefaultValue(typeof(float), "0.15f")]
        public float ThumbnailsScaleFactor
        {
            // The layout's DefaultScaleFactor, used for the thumbnails and separate from
            // ScaleFactor, which is the element's page zoom.
            get { return this.pdfViewerSplitLayout.DefaultScaleFactor; }
            set { this.pdfViewerSplitLayout.DefaultScaleFactor = value; }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AutoSize
        {
            // Hidden from the property grid and IntelliSense and never serialized, so designer
            // code does not write it.
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        protected override void OnLoad(Size desiredSize)
        {
            base.OnLoad(desiredSize);

            // Zoom and pinch gestures are enabled only after the base load has run.
            this.EnableGesture(GestureType.ZoomingGesture);
            this.EnableGesture(GestureType.PinchGesture);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseWheel"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Over the thumbnail list, the base handler that raises MouseWheel runs only when the
            // list's ProcessMouseWheel returns true. Everywhere else the element gets the wheel,
            // and the base handler runs only when the element returns false.
            if (pdfViewerSplitLayout.ThumbnailList.ContainsMouse)
            {
                // The Shift and Control flags come from Control.ModifierKeys, the keyboard state
                // at the moment the handler runs, not from the event arguments.
                if (pdfViewerSplitLayout.ThumbnailList.ProcessMouseWheel(
                    e,
                    (ModifierKeys & Keys.Shift) == Keys.Shift,
                    (ModifierKeys & Keys.Control) == Keys.Control))
                    base.OnMouseWheel(e);
            }
            else if (!this.pdfViewerVisual.ProcessMouseWheel(
                e,
                (ModifierKeys & Keys.Shift) == Keys.Shift,
                (ModifierKeys & Keys.Control) == Keys.Control))
                base.OnMouseWheel(e);
        }

        /// <summary>
        /// Last pointer position seen by OnMouseMove or OnMouseDown; it starts at (-1, -1), so the
        /// first move to a point inside the client area is not taken as a repeat.
        /// </summary>
        private Point prevMousePosition = new Point(-1, -1);

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // A move reported at the same location as the last one is dropped, so neither the
            // element nor MouseMove subscribers see it. For example, after a press at (50, 40), a
            // move reported at (50, 40) returns here.
            if (e.Location == prevMousePosition)
                return;

            prevMousePosition = e.Location;

            // When the element returns true it has handled the move, and base.OnMouseMove, which
            // raises MouseMove, is skipped.
            if (!this.pdfViewerVisual.ProcessMouseMove(
                    e,
                    (ModifierKeys & Keys.Shift) == Keys.Shift,
                    (ModifierKeys & Keys.Control) == Keys.Control))
                base.OnMouseMove(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Recording the press point means a move reported at that same spot right after the
            // press is dropped by OnMouseMove.
            prevMousePosition = e.Location;

            if (!this.pdfViewerVisual.ProcessMouseDown(
                e,
                (ModifierKeys & Keys.Shift) == Keys.Shift,
                (ModifierKeys & Keys.Control) == Keys.Control))
                base.OnMouseDown(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // MouseUp is raised only when the element returns false, the same pattern as the other
            // mouse handlers.
            if (!this.pdfViewerVisual.ProcessMouseUp(
                e,
                (ModifierKeys & Keys.Shift) == Keys.Shift,
                (ModifierKeys & Keys.Control) == Keys.Control))
                base.OnMouseUp(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.KeyDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyDown reaches subscribers only if the element leaves the key unhandled; arrow keys
            // arrive here only because IsInputKey accepts them.
            if (!this.pdfViewerVisual.ProcessKeyDown(e))
                base.OnKeyDown(e);
        }

        /// <summary>
        /// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
        /// </summary>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys"/> values.</param>
        /// <returns>
        /// true if the specified key is a regular input key; otherwise, false.
        /// </returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // Plain and Shift arrows are claimed as input keys, so WinForms delivers them to
            // OnKeyDown instead of using them to move focus; Ctrl+arrow and all other keys fall to
            // the base decision.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Left | Keys.Shift:
                case Keys.Up | Keys.Shift:
                case Keys.Right | Keys.Shift:
                case Keys.Down | Keys.Shift:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        /// <override />
        protected override void OnCaptureLosing()
        {
            // Gives the element the chance to handle losing capture; the base handling runs only
            // if the element returns false.
            if (!this.pdfViewerVisual.ProcessCaptureLost())
                base.OnCaptureLosing();
        }

        /// <summary>
        /// The explicit IPrintable members cast the element to IPrintable on each call, so the
        /// element must implement it or an InvalidCastException follows; return values pass
        /// straight through.
        /// </summary>
        int IPrintable.BeginPrint(ProPrintDocument printDocument, System.Drawing.Printing.PrintEventArgs e)
        {
            return ((IPrintable)this.PdfViewerElement).BeginPrint(printDocument, e);
        }

        bool IPrintable.EndPrint(ProPrintDocument printDocument, System.Drawing.Printing.PrintEventArgs e)
        {
            return ((IPrintable)this.PdfViewerElement).EndPrint(printDocument, e);
        }

        bool IPrintable.PrintPage(int pageIndex, ProPrintDocument printDocument, System.Drawing.Printing.PrintPageEventArgs e)
        {
            return ((IPrintable)this.PdfViewerElement).PrintPage(pageIndex, printDocument, e);
        }

        Form IPrintable.GetSettingsDialog(ProPrintDocument printDocument)
        {
            return ((IPrintable)this.PdfViewerElement).GetSettingsDialog(printDocument);
        }

        /// <summary>
        /// Prints the current <see cref="T:ComponentPro.Windows.UI.PdfViewerElement"/> without printer settings dialog.
        /// </summary>
        public virtual void Print()
        {
            // All Print and PrintPreview overloads forward to the matching element method with the
            // same arguments; because they are virtual, a derived viewer can wrap them.
            this.PdfViewerElement.Print();
        }
        /// <summary>
        /// Prints the current <see cref="T:ComponentPro.Windows.UI.PdfViewerElement"/> with printer settings dialog.
        /// </summary>
        /// <param name="showPrinterSettings">if set to <c>true</c> shows the printer settings dialog.</param>
        public virtual void Print(bool showPrinterSettings)
        {
            this.PdfViewerElement.Print(showPrinterSettings);
        }
        /// <summary>
        /// Prints the current <see cref="T:ComponentPro.Windows.UI.PdfViewerElement"/> with printer settings dialog or without.
        /// </summary>
        /// <param name="showPrinterSettings">if set to <c>true</c> show printer settings dialog.</param>
        /// <param name="document">The document.</param>
        public virtual void Print(bool showPrinterSettings, ProPrintDocument document)
        {
            this.PdfViewerElement.Print(showPrinterSettings, document);
        }
        /// <summary>
        /// Displays the print preview dialog window for the current <see cref="T:ComponentPro.Windows.UI.PdfViewerElement"/>.
        /// </summary>
        public virtual void PrintPreview()
        {
            this.PdfViewerElement.PrintPreview();
        }
        /// <summary>
        /// Uses the custom <see cref="T:System.Drawing.Printing.PrintDocument"/> to print the current <see cref="T:ComponentPro.Windows.UI.PdfViewerElement"/>.
        /// </summary>
        /// <param name="document">The <see cref="T:System.Drawing.Printing.PrintDocument"/> that defines the printing rules.</param>
        public virtual void PrintPreview(ProPrintDocument document)
        {
            this.PdfViewerElement.PrintPreview(document);
        }
    }
}
