/*
 * Selects text in the PDF viewer with the mouse. A press places the caret or clears the selection,
 * rapid repeated clicks select a word or a line, and a drag beyond a small threshold selects from
 * the press point to the pointer. Near the element's edges a timer keeps scrolling the presenter
 * during a drag. Mouse down sets the flags pressed, dragging, isMouseSelecting, resetSelection and
 * mouseSelectionEnded, moves advance them, and mouse up resets them through EndTextDragging. Caret
 * events from the document are handled too: before a move the old caret is copied, and after it
 * Shift extends the selection from that copy, while without Shift the selection is cleared unless
 * a mouse selection is in progress.
 */
using ComponentPro.Drawing;
using ComponentPro.Windows.Paint;
namespace ComponentPro.Windows.UI
{
	using System;
	using System.Windows.Forms;
	using ComponentPro.Documents;
	using ComponentPro.Windows;

	internal class TextSelectionMode : BasePointerMode
	{
        /// <summary>
        /// A move counts as a drag only when its larger axis delta exceeds 3. For example (100,100)
        /// to (102,104) gives 4, which starts a drag.
        /// </summary>
        private static readonly int MinimumDragDistance = 3;
        /// <summary>
        /// Clicks closer together than this many milliseconds extend the multi-click count.
        /// </summary>
        private static readonly double MultiClickTime = 400;

        /// <summary>
        /// Width of the edge band that triggers autoscroll, and also the largest scroll step per
        /// timer tick.
        /// </summary>
        private static readonly double autoscrollOffset = 32;



        /// <summary>
        /// Holds the press point until a drag starts; after that each move stores the latest
        /// pointer position here.
        /// </summary>
        Point beginDragPosition;
        /// <summary>
        /// Set when the press lands inside the current selection; mouse up then collapses the
        /// selection at the press point.
        /// </summary>
        bool pressed;
        bool dragging;

        Point lastMousePosition;
        TextPosition resetCaretPosition;
        TextPosition dragStartPosition;
        /// <summary>
        /// True from mouse down until the drag threshold is crossed or the flags are reset, and it
        /// keeps caret-change events from clearing the selection.
        /// </summary>
        bool isMouseSelecting;
        /// <summary>
        /// Set by word or line selection so the following mouse-down code does not move the caret
        /// over the new selection.
        /// </summary>
        bool resetSelection;
        /// <summary>
        /// Holds whether Shift was down at the press, which makes a drag extend the existing
        /// selection end instead of starting a new one.
        /// </summary>
        bool mouseSelectionEnded;

        /// <summary>
        /// Count of clicks within MultiClickTime of the one before; 0 for a lone click.
        /// </summary>
        private int consecutiveClickCount;
        private DateTime lastMouseClickDateTime;

        Timer autoscrollTimer;
        /// <summary>
        /// Distance to scroll on each autoscroll tick, clamped to plus or minus autoscrollOffset
        /// per axis.
        /// </summary>
        Point autoscrollOffsetAmount;


        public TextSelectionMode(PdfViewerControl owner, PdfDocumentViewPresenter presenter)
            : base(owner, presenter)
		{
            // A 50 ms interval with steps of at most 32 gives up to 640 units of scrolling per
            // second.
            autoscrollTimer = new Timer();
            autoscrollTimer.Interval = 50;
            autoscrollTimer.Tick += autoscrollTimer_Tick;
		}



        internal bool IsSelectionEnabled
        {
            get { return Presenter.Mode == PdfDocumentViewerMode.TextSelection; }
        }

        internal bool IsDragging
        {
            get { return dragging; }
        }





        public override string Name
        {
            get { return BuiltInPointerModeNames.TextSelectionMode; }
        }

        /// <summary>
        /// Finds the page under the view point and sets the position from the point inside that
        /// page. It returns false, leaving textOffset unchanged, when no page lies under the point
        /// or the position cannot be set.
        /// </summary>
        internal bool GetTextOffseyAtViewPoint(TextPosition textOffset, Point viewPoint)
	    {
			PdfViewPage viewPage;
            System.Drawing.Point viewportPointInPage;
            if (Presenter.GetLocationFromViewPoint((System.Drawing.Point)viewPoint, out viewPage, out viewportPointInPage))
            {
                PdfTextPage pdfTextPage = viewPage.Document.TextDocument.GetTextPage(viewPage);
                return textOffset.SetPositionFromViewPoint(pdfTextPage, (Point)viewportPointInPage);
            }

            return false;
	    }

        /// <summary>
        /// Drag flags are reset even when there is nothing to clear. The return value says whether
        /// a selection was removed.
        /// </summary>
        private bool ClearSelection()
        {
            ResetDragging();

            // Clear selection
            if ( this.Document.Selection.IsEmpty )
                return false;
            this.Document.Selection.Clear();
            return true;
        }

        /// <summary>
        /// Handles a single click. The press point is tested against the selection so that a press
        /// inside it keeps the selection for a drag, and any other press without Ctrl or Shift
        /// clears it.
        /// </summary>
        private void HandleMouseDownSelection(bool ctrlPressed, bool shiftPressed, Point pressedPosition)
        {
            if (!this.IsSelectionEnabled)
                return;

            this.resetSelection = false;
            if (this.isMouseSelecting)
                return;

            // A press during a drag ends that drag instead of starting a new selection.
            if (this.dragging)
            {
                // if mouse dragging, cancel that.
                this.EndTextDragging();
                return;
            }
                       
            this.isMouseSelecting = true;
            mouseSelectionEnded = shiftPressed;

            TextPosition textOffset = new TextPosition(this.Document.TextDocument);
            // The result is not checked, so a press off every page tests whatever position
            // TextPosition held when it was created.
            GetTextOffseyAtViewPoint(textOffset, pressedPosition);

            // If the mouse is pressed within the current selection then we should not
            // clear the selection as we want to perform a drag of the selection.
            if (this.Document.Selection.ContainsOffset(textOffset))
            {
                this.pressed = true;
                return;
            }

            if (!shiftPressed && !ctrlPressed)
                this.Document.Selection.Clear();
        }

        /// <summary>
        /// Handles repeated clicks. isMouseSelecting is set before the caret moves, so the
        /// caret-changed handler does not clear the word or line being selected.
        /// </summary>
        private void HandleMouseDoubleDownSelection(bool ctrlPressed, bool shiftPressed, Point doublePressedPosition)
        {
            if (!this.IsSelectionEnabled)
                return;

            if (!ctrlPressed)
                this.Document.Selection.Clear();

            resetSelection = true;
            this.isMouseSelecting = true;
            this.dragging = false;

            // With counts from UpdateConsecutiveClicks, the second click (count 1) selects a word,
            // the third (count 2) a line and the fourth (count 3) a word again.
            if (consecutiveClickCount % 2 == 1)
                this.HandleWordSelection(doublePressedPosition);
            else
                this.HandleLineSelection(doublePressedPosition);
        }

        /// <summary>
        /// The first click always returns false, since the stored time starts at DateTime.MinValue
        /// and so does every reset from a move. Each click within 400 ms of the previous one
        /// increments the count, and a slower click resets it to 0.
        /// </summary>
        private bool UpdateConsecutiveClicks()
        {
            DateTime previousTime = lastMouseClickDateTime;
            lastMouseClickDateTime = DateTime.Now;
            if (lastMouseClickDateTime - previousTime < TimeSpan.FromMilliseconds(MultiClickTime))
            {
                consecutiveClickCount++;
                return true;
            }

            consecutiveClickCount = 0;

            return false;
        }

        /// <summary>
        /// Called on a Shift caret move. With no selection, it selects from the caret before the
        /// move to the caret after it, so moving from 10 to 11 gives 10..11. With a selection it
        /// only moves the end, so the next move gives 10..12.
        /// </summary>
        private void UpdateCaretPosition()
        {
            if ( this.Document.Selection.IsEmpty )
                this.Document.Selection.SetSelection(resetCaretPosition, this.Document.CaretPosition);
            else
                this.Document.Selection.SetSelectionEnd(this.Document.CaretPosition);
        }

        /// <summary>
        /// Only during a drag: moves the caret and the selection end to the text under the stored
        /// pointer. Nothing changes when the point is over no text or matches the caret.
        /// </summary>
        private void ResetSelection()
        {
            if ( this.dragging )
            {
                TextPosition textOffset = new TextPosition(this.Document.TextDocument);
                if ( this.GetTextOffseyAtViewPoint(textOffset, this.beginDragPosition) && textOffset != this.Document.CaretPosition )
                {
                    this.Document.CaretPosition.MoveToPosition(textOffset);
                    this.Document.Selection.SetSelectionEnd(textOffset);

                    // for keeping virtual caret position and moving to end
                    this.Document.CaretPosition.MoveToPosition(textOffset);
                }
            }
        }

        /// <summary>
        /// mouseSelectionEnded is kept; it is set again on the next press.
        /// </summary>
        private void ResetDragging()
        {
            this.isMouseSelecting = false;
            this.dragging = false;
            this.resetSelection = false;
            this.pressed = false;
        }

        /// <summary>
        /// Puts the caret at the word end and selects from the word start to the word end, so a
        /// later Shift extension grows from the end.
        /// </summary>
        private void HandleWordSelection(Point position)
        {
            TextPosition position2 = new TextPosition(this.Document.TextDocument);
            if ( position2 == null || !this.GetTextOffseyAtViewPoint(position2, position))
                return;

            TextPosition wordStart = new TextPosition(position2);
            wordStart.MoveToCurrentWordStart();
            TextPosition wordEnd = new TextPosition(position2);
            wordEnd.MoveToCurrentWordEnd();
            this.Document.CaretPosition.MoveToPosition(wordEnd);
            this.Document.Selection.SetSelection(wordStart, wordEnd);
        }

        /// <summary>
        /// Same as word selection, but it spans the whole line.
        /// </summary>
        private void HandleLineSelection(Point position)
        {
            TextPosition position2 = new TextPosition(this.Document.TextDocument);
            if (position2 == null || !this.GetTextOffseyAtViewPoint(position2, position))
                return;

            TextPosition lineStart = new TextPosition(position2);
            lineStart.MoveToLineStart();
            TextPosition lineEnd = new TextPosition(position2);
            lineEnd.MoveToLineEnd();
            this.Document.CaretPosition.MoveToPosition(lineEnd);
            this.Document.Selection.SetSelection(lineStart, lineEnd);
        }

        /// <summary>
        /// Updates the autoscroll amount from the raw pointer position measured against the
        /// element's own size. This works only when the presenter is a ProElement and a drag is
        /// active.
        /// </summary>
        private void HandleMouseDrag(Point pt)
        {
            ProElement element = this.Presenter as ProElement;
            if ( element == null )
                return;

            this.lastMousePosition = pt;

            if ( this.IsDragging )
            {
                // constraint
                Rect onScreenCheckRect;
                // The band exists only when the element is larger than 64 in both directions;
                // otherwise this method neither starts nor stops autoscroll.
                if ( element.Size.Width > autoscrollOffset * 2 && element.Size.Height > autoscrollOffset * 2 )
                {
                    // Inner rectangle inset by 32 on every side; leaving it starts autoscroll.
                    // With a height of 400 it spans y 32 to 368, so a pointer at y 10 scrolls by
                    // -22 per tick and one at y -50 is clamped to -32.
                    onScreenCheckRect = new Rect(autoscrollOffset, autoscrollOffset, element.Size.Width - autoscrollOffset * 2, element.Size.Height - autoscrollOffset * 2);

                    if ( !onScreenCheckRect.Contains(this.lastMousePosition) )
                    {
                        // vertical schroll amount
                        if ( this.lastMousePosition.Y < onScreenCheckRect.Top )
                            autoscrollOffsetAmount.Y = Math.Max(this.lastMousePosition.Y - onScreenCheckRect.Top, -autoscrollOffset);
                        else if ( this.lastMousePosition.Y > onScreenCheckRect.Bottom )
                            autoscrollOffsetAmount.Y = Math.Min(this.lastMousePosition.Y - onScreenCheckRect.Bottom, autoscrollOffset);
                        else
                            autoscrollOffsetAmount.Y = 0;

                        // horizontal schroll amount
                        if ( this.lastMousePosition.X < onScreenCheckRect.Left )
                            autoscrollOffsetAmount.X = Math.Max(this.lastMousePosition.X - onScreenCheckRect.Left, -autoscrollOffset);
                        else if ( this.lastMousePosition.X > onScreenCheckRect.Right )
                            autoscrollOffsetAmount.X = Math.Min(this.lastMousePosition.X - onScreenCheckRect.Right, autoscrollOffset);
                        else
                            autoscrollOffsetAmount.X = 0;


                        // The timer stops on its own at the next tick once the drag ends.
                        if ( !autoscrollTimer.Enabled )
                            autoscrollTimer.Start();
                    }
                    else
                    {
                        // A pointer back inside the inner rectangle stops autoscroll at once.
                        autoscrollTimer.Stop();
                    }
                }
                
            }
        }

        /// <summary>
        /// Ends a press or a drag at mouse up. A press inside the selection with no drag moves the
        /// caret to the press point and clears the selection.
        /// </summary>
        private void EndTextDragging()
        {
            this.EndDragging();
            if ( this.pressed )
            {
                this.ResetDragging();
                // selection is not for creation mode but for last caret update
                this.GetTextOffseyAtViewPoint(this.Document.CaretPosition, this.beginDragPosition);
                this.ClearSelection();
                return;
            }

            // ResetSelection must run before ResetDragging, because it acts only while the
            // dragging flag is still set.
            ResetSelection();
            this.ResetDragging();
        }

        /// <summary>
        /// Moves the caret event handlers from the current Document to the given document and
        /// builds resetCaretPosition over its text.
        /// </summary>
        private void HandlePresenterSet(PdfViewDocument oldDocument)
        {
            UnhookDocumentEvents(this.Document);
            base.OnPresenterSet(oldDocument);
            resetCaretPosition = new TextPosition(oldDocument.TextDocument);
            HookDocumentEvents(oldDocument);
        }

        /// <summary>
        /// Changing records the caret before a move and Changed adjusts the selection after it; a
        /// null document hooks nothing.
        /// </summary>
        private void HookDocumentEvents(PdfViewDocument oldDocument)
        {
            if ( oldDocument == null )
                return;
            oldDocument.CaretPosition.PositionChanging += OnDocumentCaretPositionChanging;
            oldDocument.CaretPosition.PositionChanged += OnDocumentCaretPositionChanged;
        }

        private void UnhookDocumentEvents(PdfViewDocument oldDocument)
        {
            if ( oldDocument == null )
                return;
            oldDocument.CaretPosition.PositionChanging -= OnDocumentCaretPositionChanging;
            oldDocument.CaretPosition.PositionChanged -= OnDocumentCaretPositionChanged;
        }

        /// <summary>
        /// Writes the hit position into resetCaretPosition as a side effect; the caret-changing
        /// handler sets it again before each caret move.
        /// </summary>
        private bool DoCheckOnResetCaretPosition(Point p)
        {
            return GetTextOffseyAtViewPoint(resetCaretPosition, p);
        }



        #region BasePointerMode Implementation

        public override void OnPresenterSet(PdfViewDocument oldDocument)
        {
            HandlePresenterSet(oldDocument);
        }

        /// <summary>
        /// The I-beam is shown only over a point that resolves to text on a page.
        /// </summary>
        public override Cursor GetCursorAtPosition( Point point )
        {
            if ( IsSelectionEnabled && DoCheckOnResetCaretPosition(ConvertFromViewer(point)) )
                return System.Windows.Forms.Cursors.IBeam;

            return base.GetCursorAtPosition(point);
        }

        public override bool CanSetPointerModeAt(Point point)
        {
            return IsSelectionEnabled;
        }

        /// <summary>
        /// The caret moves to the click point after the selection handling. Its caret-changed event
        /// then extends the selection when Shift is down, and without Shift it does not clear
        /// anything because isMouseSelecting is already set.
        /// </summary>
        public override void HandleLeftMouseDown(PointerEventArgs e)
		{
            if ( !IsSelectionEnabled )
            {
                if ( Document != null )
                    Document.Selection.Clear();
            }
			else
			{
                ResetMouseMovements();

                Point viewerPosition = ConvertFromViewer(e.Position);

                beginDragPosition = viewerPosition;

                // must be one call UpdateConsecutiveClicks
                if ( !UpdateConsecutiveClicks() )
                    HandleMouseDownSelection(e.CtrlPressed, e.ShiftPressed, viewerPosition);
                else
                    HandleMouseDoubleDownSelection(e.CtrlPressed, e.ShiftPressed, viewerPosition);

                // update only first time not changing caret position on the selection and not dragging.
                if ( !resetSelection && !pressed )
                    GetTextOffseyAtViewPoint(Document.CaretPosition, viewerPosition);

                // Marked handled only in selection mode; outside it the press just clears any
                // selection.
                e.IsHandled = true;
			}
		}

        /// <summary>
        /// Takes the click count from the event, so the same odd and even rule picks word or line
        /// selection.
        /// </summary>
        public override void HandleLeftMouseDoubleDown(PointerEventArgs e)
        {
            if ( !IsSelectionEnabled )
            {
                if ( Document != null )
                    Document.Selection.Clear();
            }
            else
            {
                // Replaces the count kept by UpdateConsecutiveClicks with the event's count.
                consecutiveClickCount = e.Count;
                Point point = ConvertFromViewer(e.Position);
                HandleMouseDoubleDownSelection(e.CtrlPressed, e.ShiftPressed, point);
                e.IsHandled = true;
            }
        }

        public override void HandleLeftMouseUp(PointerEventArgs e)
		{
			if ( !IsSelectionEnabled )
				return;

            EndTextDragging();

            e.IsHandled = true;
		}

        /// <summary>
        /// Starts a drag once the threshold is crossed, then extends the selection on every later
        /// move.
        /// </summary>
        public override void HandleLeftMouseMove(PointerEventArgs e)
        {
            if ( !IsSelectionEnabled )
                return;

            Point viewerPosition = ConvertFromViewer(e.Position);

            // Autoscroll is updated before the unchanged-position check, so it follows every move
            // event.
            HandleMouseDrag(e.Position);
            // A move back to the stored point does nothing further.
            if ( beginDragPosition == viewerPosition )
                return;

            // Any real move breaks the click chain: MinValue makes the next click count as a first
            // click.
            consecutiveClickCount = 0;
            lastMouseClickDateTime = DateTime.MinValue;
            // invalidate inside word selection or line selection but outside double click
            resetSelection = false;

            // The threshold is tested only between a press and the start of a drag.
            if ( isMouseSelecting && !dragging )
            {
                double horizontalDelta = Math.Abs(beginDragPosition.X - viewerPosition.X);
                double verticalDelta = Math.Abs(beginDragPosition.Y - viewerPosition.Y);

                if ( Math.Max(horizontalDelta, verticalDelta) > MinimumDragDistance )
                {
                    // Both flags are cleared before the checks, so a failed check below makes
                    // later moves take the else branch, where ResetSelection does nothing without
                    // a drag.
                    isMouseSelecting = false;
                    pressed = false;

                    dragStartPosition = new TextPosition(Document.TextDocument);
                    // A press outside every page never starts a drag.
                    if ( !GetTextOffseyAtViewPoint(dragStartPosition, beginDragPosition) )
                        return;

                    // Check if ok to reset.
                    if ( !Document.Selection.ContainsOffset(dragStartPosition) )
                    {
                        // A drag starts only when it begins outside the current selection; a drag
                        // from inside leaves dragging false.
                        dragging = true;
                        // Without Shift the selection is anchored at the press point, and its end
                        // follows on later moves.
                        if ( !mouseSelectionEnded )
                        {
                            if ( !resetSelection )
                                Document.Selection.SetSelectionStart(dragStartPosition);
                            
                            beginDragPosition = viewerPosition;
                        }
                        else
                        {
                            // With Shift the anchor stays and the end jumps to the pointer at
                            // once.
                            beginDragPosition = viewerPosition;
                            ResetSelection();
                        }
                    }
                }
            }
            else
            {
                // During a drag each move makes the current point the target and extends the
                // selection to it.
                beginDragPosition = viewerPosition;
                ResetSelection();
            }

            e.IsHandled = true;
        }


        #endregion








        #region Event Handlers and Window Callbacks

        private void OnDocumentCaretPositionChanging(object sender, EventArgs e)
        {
            HandleOnDocumentCaretPositionChanging((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
        }

        private void OnDocumentCaretPositionChanged(object sender, EventArgs e)
        {
            HandleOnDocumentCaretPositionChanged((Control.ModifierKeys & Keys.Control) == Keys.Control, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
        }

        /// <summary>
        /// Scrolls by the current amount every 50 ms while a drag is active.
        /// </summary>
        private void autoscrollTimer_Tick(object sender, EventArgs e)
        {
            if ( !IsDragging )
            {
                // This is the stop that runs after mouse up, since HandleMouseDrag stops the timer
                // only when the pointer returns inside.
                autoscrollTimer.Stop();
                return;
            }

            if ( Presenter != null )
                Presenter.Scroll(autoscrollOffsetAmount.X, autoscrollOffsetAmount.Y);
        }

        #endregion


        #region Methods for internal use/children implementation.

        internal void HandleOnDocumentCaretPositionChanging(bool shiftPressed)
        {
            if ( !IsSelectionEnabled )
                return;

            // Saves the caret before it moves; UpdateCaretPosition uses it as the selection
            // anchor.
            resetCaretPosition.MoveToPosition(Document.CaretPosition);
        }

        /// <summary>
        /// During a drag the caret is moved by ResetSelection, which also sets the selection end
        /// itself, so caret changes are ignored here.
        /// </summary>
        internal void HandleOnDocumentCaretPositionChanged(bool ctrlPressed, bool shiftPressed)
        {
            if ( !IsSelectionEnabled || dragging )
                return;

            if ( shiftPressed )
            {
                UpdateCaretPosition();
                return;
            }

            // A keyboard or programmatic caret move without Shift drops the selection; a mouse
            // selection in progress keeps it.
            if ( !isMouseSelecting )
                ClearSelection();
        }

        #endregion
    }
}
