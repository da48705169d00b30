/*
 * Pointer mode that scrolls the viewer by dragging. Left mouse down records the pointer and starts
 * a drag, and each later move scrolls by the distance since the last handled position. Mouse up or
 * lost capture ends the drag and asks the presenter to redo its layout. Every handler except lost
 * capture does nothing unless the presenter's mode is Pan. The cursor is an open hand while idle
 * and a grabbing hand during a drag, both built from embedded PNG resources.
 */
using ComponentPro.Drawing;
namespace ComponentPro.Windows.UI
{
	using System.Drawing;
	using System.Windows.Forms;
	using ComponentPro.Windows;
	using Point = ComponentPro.Drawing.Point;

	internal class PanMode : BasePointerMode
	{
		private Cursor handCursor;
		private Cursor grabHandCursor;

		/// <summary>
		/// Reference point for the next move; it is replaced after each scroll, so each move
		/// scrolls only by the step since the one before.
		/// </summary>
		private Point initialMousePosition;
		private Point currentMousePosition;

		/// <summary>Flag that specifies whether mouse button is pushed.</summary>
		bool dragging;


        public PanMode(PdfViewerControl owner, PdfDocumentViewPresenter presenter)
            : base(owner, presenter)
		{
			this.InitializeCursors();
		}

		void InitializeCursors()
		{
			// Each PNG resource becomes a cursor through its icon handle.
			Bitmap img = new Bitmap(typeof(PanMode).Assembly.GetManifestResourceStream(@"ComponentPro.Windows.UI.Cursors.hand.png"));
			handCursor = new Cursor(img.GetHicon());


			img = new Bitmap(typeof(PanMode).Assembly.GetManifestResourceStream(@"ComponentPro.Windows.UI.Cursors.hand-drag.png"));
			grabHandCursor = new Cursor(img.GetHicon());

			img.Dispose();
		}


		internal bool IsInPanMode
		{
			get { return Presenter.Mode == PdfDocumentViewerMode.Pan; }
		}



        public override string Name
        {
            get { return BuiltInPointerModeNames.PanMode; }
        }



		/// <summary>
		/// Adjusts scoll position of the owner view port according to mouse cursor
		/// movements.
		/// </summary>
		/// <param name="position">New drag position.</param>
		void UpdateScrollPosition(Point position)
		{
			// Get the current View port scroll position.
			Point scrollOffset = (Point)Presenter.GetScrollOffset();

			// Stays false when neither axis can scroll, so no scroll happens for that move.
			bool offsetChanged = false;

			// Adjust for Vertical scrolling
			if (Presenter.CanScrollVertically)
			{
				// The delta is start minus current: pressing at y 200 and moving to 180 gives dy
				// 20, and the offset grows by 20 so the content follows the pointer upward.
				double dy = (initialMousePosition.Y - position.Y);
				scrollOffset.Y += dy;
				offsetChanged = true;
			}

			// Adjust for horizontal scrolling
			if (Presenter.CanScrollHorizontally)
			{
				double dx = (initialMousePosition.X - position.X);
				scrollOffset.X += dx;
				offsetChanged = true;
			}

			// In this case initialMousePosition is not updated, so the next move is measured from
			// the older point.
			if ( !offsetChanged )
				return;

			// Scroll.
            Presenter.ScrollTo(scrollOffset.X, scrollOffset.Y);

			// Save current mouse position for the next drag callback.
			initialMousePosition = position;
		}

		/// <summary>
		/// EndDragging runs on every call, but the layout update runs only when a drag was active.
		/// Mouse up followed by lost capture therefore updates the layout once.
		/// </summary>
		void CompleteDragging()
		{
			this.EndDragging();

			if ( this.dragging )
			{
				this.dragging = false;

                Presenter.UpdatePresenterLayout();
			}
		}



        #region BasePointerMode Implementation

        /// <summary>
        /// The grabbing hand is shown only while the left button holds a drag.
        /// </summary>
        public override Cursor GetCursorAtPosition(Point point)
        {
            if (this.dragging)
                return grabHandCursor;

            return handCursor;
        }

        public override bool CanSetPointerModeAt(Point point)
        {
            return IsInPanMode;
        }

        /// <summary>
        /// Mouse movement tracking is reset before the drag flag is set and the start point stored.
        /// </summary>
        public override void HandleLeftMouseDown(PointerEventArgs e)
		{
			if ( !this.IsInPanMode )
				return;
			this.ResetMouseMovements();
			this.dragging = true;

			// Save drag start position.
            this.initialMousePosition = e.Position;
		}

		public override void HandleLeftMouseMove(PointerEventArgs e)
		{
			if ( !this.IsInPanMode )
				return;

			if ( !this.dragging )
				return;

			currentMousePosition = e.Position;
			UpdateScrollPosition(currentMousePosition);
		}

		/// <summary>
		/// Ends the drag only while the base mode still reports the mouse as captured, even if the
		/// mode is no longer Pan.
		/// </summary>
		public override void HandleLostMouseCapture(PointerEventArgs e)
		{
			if ( !this.MouseCaptured )
				return;

			// required to stop pan mode operations.
            this.CompleteDragging();
		}

        public override void HandleLeftMouseUp(PointerEventArgs e)
		{
			if ( !this.IsInPanMode )
				return;

            this.CompleteDragging();
		}

        #endregion

    }
}
