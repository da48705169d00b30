/*
 * Draws a blinking text caret for one page element. UpdatePosition puts a rectangle at a text
 * position and sizes it to the current glyph's height. Show starts a 500 ms timer that flips the
 * visible flag and invalidates the page on each tick. Paint draws the rectangle at the viewer's
 * zoom during the visible phases.
 */
namespace ComponentPro.Windows.UI
{
    using System;
    using System.Windows.Forms;
    using ComponentPro.Documents;
    using ComponentPro.Drawing;
    using ComponentPro.Windows.Paint;

    /// <summary>
    /// Represents the caret element in the <see cref="PdfViewerElement"/>.
    /// </summary>
    class CaretElement
	{
		/// <summary>
		/// Half of one blink cycle in milliseconds: 500 ms on and 500 ms off makes one full blink
		/// per second.
		/// </summary>
		private readonly int caretBlinkTime = 500;


        /// <summary>
        /// Caret rectangle in unscaled page units; Paint applies the zoom. It starts 1 wide and 10
        /// high until a glyph sets the height.
        /// </summary>
        private Rect caretTransformtedRect;

        private readonly Timer caretBlinkTimer;
        /// <summary>
        /// Visibility in the current blink phase; Paint draws nothing while it is false.
        /// </summary>
        private bool caretShown;
        
        /// <summary>
        /// Provides access to the <see cref="PdfViewPageElement" />.
        /// </summary>
		private PdfViewPageElement pageElement;


        /// <summary>
        /// Initializes a new instance of the <see cref="CaretElement"/> class.
        /// </summary>
        /// <param name="pageElement"></param>
		public CaretElement(PdfViewPageElement pageElement)
		{
			this.pageElement = pageElement;

			this.caretBlinkTimer = new Timer();
			this.caretBlinkTimer.Interval = caretBlinkTime;
			this.caretBlinkTimer.Tick += new EventHandler(OnCaretBlinkTimerTick);

			this.caretTransformtedRect = new Rect();
			this.caretTransformtedRect.Width = 1;
			this.caretTransformtedRect.Height = 10;
		}


        private void SetCaretHeight(double val)
        {
            this.caretTransformtedRect.Height = (float)val;
        }

        private void SetPosition(System.Drawing.Point viewportPoint)
        {
            this.caretTransformtedRect.X = viewportPoint.X;
            this.caretTransformtedRect.Y = viewportPoint.Y;
        }


        /// <summary>
        /// Stopping before starting restarts the interval, so after each Show the caret stays
        /// visible for a full 500 ms before its first toggle.
        /// </summary>
        public void Show()
        {
            this.caretShown = true;
            this.caretBlinkTimer.Stop();
            this.caretBlinkTimer.Start();
        }

        /// <summary>
        /// Only clears the flag; the caret disappears at the next repaint of the page element.
        /// </summary>
        public void Hide()
        {
            this.caretShown = false;
            if ( this.caretBlinkTimer.Enabled )
                this.caretBlinkTimer.Stop();
        }

        /// <summary>
        /// When the position has no current glyph the caret is hidden and keeps its previous
        /// height, and only another Show makes it visible again.
        /// </summary>
        public void UpdatePosition(TextPosition textPosition)
        {
            this.SetPosition((System.Drawing.Point)textPosition.Location);

            TextPositionGlyph pdfGlyph = textPosition.GetCurrentGlyph();
            if (pdfGlyph != null)
            {
                this.SetCaretHeight(pdfGlyph.Height);
            }
            else
            {
                this.Hide();
            }
        }







        /// <summary>
        /// Each tick inverts visibility and repaints the page, so Paint alternates between drawing
        /// and skipping the caret.
        /// </summary>
        void OnCaretBlinkTimerTick(object sender, EventArgs e)
        {
            this.caretShown = ! this.caretShown;
            this.InvalidatePageElement();
        }

        private void InvalidatePageElement()
        {
            this.pageElement.Invalidate();
        }





        /// <summary>
        /// The rectangle is scaled by ScaleFactor on both axes to reach viewport units, and the
        /// left shift of 1 is applied after scaling, so it is one viewport unit at every zoom.
        /// </summary>
        public void Paint(IGraphics graphics)
        {
            if (this.caretShown == false)
                return;

            Rect viewportRect = this.caretTransformtedRect;
            viewportRect.Scale(this.pageElement.PdfViewerElement.ScaleFactor, this.pageElement.PdfViewerElement.ScaleFactor);
            viewportRect.X -= 1;
            graphics.FillRectangle((System.Drawing.RectangleF)viewportRect, System.Drawing.Color.Black);
        }
	}
}
