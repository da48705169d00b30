using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentPro.Documents;
using ComponentPro.Documents.Annotations;
using ComponentPro.Drawing;

namespace ComponentPro.Windows.UI
{
	internal enum MouseControllerKey
	{
		Mouse,
		Touch
	}

	internal static class BuiltInPointerModeNames
	{
		public const string PanMode = "PanMode";
		public const string TextSelectionMode = "TextSelectionMode";
	}

	/// <summary>A press, move or release of the left button (or a touch) at a control point.</summary>
	internal class PointerEventArgs : EventArgs
	{
		public PointerEventArgs(Point position, bool ctrlPressed, bool shiftPressed, int count)
		{
			Position = position;
			CtrlPressed = ctrlPressed;
			ShiftPressed = shiftPressed;
			Count = count;
		}

		public Point Position { get; private set; }

		public bool CtrlPressed { get; private set; }

		public bool ShiftPressed { get; private set; }

		/// <summary>The clicks after the first one of a multiple click.</summary>
		public int Count { get; private set; }

		public bool IsHandled { get; set; }
	}

	/// <summary>
	/// Something the viewer's left-button input is handed to: presses go to the handlers in turn
	/// until one handles it; moves and the release go to those that have the mouse.
	/// </summary>
	internal abstract class MouseHandler
	{
		protected MouseHandler(PdfDocumentViewPresenter presenter)
		{
			Presenter = presenter;
		}

		public abstract string Name { get; }

		public PdfDocumentViewPresenter Presenter { get; private set; }

		public PdfViewDocument Document { get; private set; }

		/// <summary>Whether the handler follows the mouse from a press on.</summary>
		public bool MouseCaptured { get; internal set; }

		/// <summary>The presenter shows this document now.</summary>
		public virtual void OnPresenterSet(PdfViewDocument document)
		{
			Document = document;
		}

		/// <summary>A control point as a point of the scrolled view.</summary>
		protected Point ConvertFromViewer(Point point)
		{
			System.Drawing.Point offset = Presenter.GetScrollOffset();
			return new Point(point.X + offset.X, point.Y + offset.Y);
		}

		public virtual void HandleLeftMouseDown(PointerEventArgs e)
		{
		}

		public virtual void HandleLeftMouseDoubleDown(PointerEventArgs e)
		{
		}

		public virtual void HandleLeftMouseMove(PointerEventArgs e)
		{
		}

		public virtual void HandleLeftMouseUp(PointerEventArgs e)
		{
		}

		public virtual void HandleLostMouseCapture(PointerEventArgs e)
		{
		}
	}

	/// <summary>A way of using the mouse on the pages (pan, text selection), each active in its viewer mode.</summary>
	internal abstract class BasePointerMode : MouseHandler
	{
		protected BasePointerMode(PdfViewerControl owner, PdfDocumentViewPresenter presenter) : base(presenter)
		{
			Owner = owner;
		}

		/// <summary>The viewer control the mode works in.</summary>
		public PdfViewerControl Owner { get; private set; }

		/// <summary>Whether the mode is the one for the mouse at the point.</summary>
		public virtual bool CanSetPointerModeAt(Point point)
		{
			return false;
		}

		public virtual Cursor GetCursorAtPosition(Point point)
		{
			return Cursors.Default;
		}

		/// <summary>A press starts: the mode follows the mouse's moves until EndDragging.</summary>
		protected void ResetMouseMovements()
		{
			MouseCaptured = true;
		}

		protected void EndDragging()
		{
			MouseCaptured = false;
		}
	}

	/// <summary>
	/// Presses on a page's annotations (links): raises AnnotationMouseLeftButtonDown on the press,
	/// AnnotationMouseLeftButtonUp on the release and AnnotationLostMouseCapture when the mouse is
	/// lost in between.
	/// </summary>
	internal class AnnotationsHandler : MouseHandler
	{
		private AnnotationEventArgs pressed;

		public event EventHandler<AnnotationEventArgs> AnnotationMouseLeftButtonDown;
		public event EventHandler<AnnotationEventArgs> AnnotationMouseLeftButtonUp;
		public event EventHandler<AnnotationEventArgs> AnnotationLostMouseCapture;

		public AnnotationsHandler(PdfDocumentViewPresenter presenter) : base(presenter)
		{
		}

		public override string Name
		{
			get { return "AnnotationsHandler"; }
		}

		/// <summary>The annotation under a control point, or null.</summary>
		internal AnnotationEventArgs GetAnnotationAt(Point point)
		{
			PdfViewPage page;
			System.Drawing.Point location;
			if (!Presenter.GetLocationFromViewPoint(ConvertFromViewer(point), out page, out location) || page.Annotations == null)
				return null;
			foreach (Annotation annotation in page.Annotations)
			{
				if (annotation.BoundingRect.Contains(location))
					return new AnnotationEventArgs(page, annotation);
			}
			return null;
		}

		public override void HandleLeftMouseDown(PointerEventArgs e)
		{
			pressed = GetAnnotationAt(e.Position);
			if (pressed == null)
				return;
			MouseCaptured = true;
			e.IsHandled = true;
			if (AnnotationMouseLeftButtonDown != null)
				AnnotationMouseLeftButtonDown(this, pressed);
		}

		public override void HandleLeftMouseUp(PointerEventArgs e)
		{
			AnnotationEventArgs args = pressed;
			pressed = null;
			MouseCaptured = false;
			if (args != null && AnnotationMouseLeftButtonUp != null)
				AnnotationMouseLeftButtonUp(this, args);
		}

		public override void HandleLostMouseCapture(PointerEventArgs e)
		{
			AnnotationEventArgs args = pressed;
			pressed = null;
			MouseCaptured = false;
			if (args != null && AnnotationLostMouseCapture != null)
				AnnotationLostMouseCapture(this, args);
		}
	}

	/// <summary>
	/// Hands the viewer's mouse input to its handlers: the annotations first, then the text
	/// selection and pan modes (made when the first document is set, the viewer then being in its
	/// control), and works out the cursor for a point.
	/// </summary>
	internal class MouseHandlersController
	{
		private readonly PdfViewerElement presenter;
		private readonly List<MouseHandler> handlers = new List<MouseHandler>();
		private Point lastPosition;
		private bool ctrlPressed;
		private bool shiftPressed;

		public MouseHandlersController(PdfViewerElement presenter)
		{
			this.presenter = presenter;
			handlers.Add(new AnnotationsHandler(presenter));
		}

		public void SetDocument(PdfViewDocument document)
		{
			if (handlers.Count == 1)
			{
				PdfViewer owner = presenter.ElementTree == null ? null : presenter.ElementTree.Control as PdfViewer;
				handlers.Add(new TextSelectionMode(owner, presenter));
				handlers.Add(new PanMode(owner, presenter));
			}
			foreach (MouseHandler handler in handlers)
				handler.OnPresenterSet(document);
		}

		public MouseHandler GetHandler(string name)
		{
			return handlers.Find(handler => handler.Name == name);
		}

		/// <summary>Forgets the press in progress.</summary>
		public void Clear()
		{
			foreach (MouseHandler handler in handlers)
				handler.MouseCaptured = false;
		}

		public void HandleMouseDown(bool control, bool shift, System.Drawing.Point location, MouseControllerKey key)
		{
			Press(control, shift, location, 0, (handler, e) => handler.HandleLeftMouseDown(e));
		}

		public void HandleMouseDoubleClick(bool control, bool shift, System.Drawing.Point location, int clicks, MouseControllerKey key)
		{
			Press(control, shift, location, clicks, (handler, e) => handler.HandleLeftMouseDoubleDown(e));
		}

		private void Press(bool control, bool shift, Point location, int count, Action<MouseHandler, PointerEventArgs> handle)
		{
			lastPosition = location;
			ctrlPressed = control;
			shiftPressed = shift;
			PointerEventArgs e = new PointerEventArgs(location, control, shift, count);
			foreach (MouseHandler handler in handlers.ToArray())
			{
				handle(handler, e);
				if (e.IsHandled)
					break;
			}
		}

		public void HandleMouseMove(System.Drawing.Point location)
		{
			lastPosition = location;
			ToCaptured(handler => handler.HandleLeftMouseMove(new PointerEventArgs(location, ctrlPressed, shiftPressed, 0)));
		}

		public void HandleMouseUp(MouseControllerKey key)
		{
			ToCaptured(handler =>
			{
				handler.HandleLeftMouseUp(new PointerEventArgs(lastPosition, ctrlPressed, shiftPressed, 0));
				handler.MouseCaptured = false;
			});
		}

		public void HandleLoseCapture()
		{
			ToCaptured(handler =>
			{
				handler.HandleLostMouseCapture(new PointerEventArgs(lastPosition, ctrlPressed, shiftPressed, 0));
				handler.MouseCaptured = false;
			});
		}

		private void ToCaptured(Action<MouseHandler> action)
		{
			foreach (MouseHandler handler in handlers.ToArray())
			{
				if (handler.MouseCaptured)
					action(handler);
			}
		}

		/// <summary>A hand over a link; else the cursor of the mode for the point.</summary>
		public Cursor CalculateCursor(System.Drawing.Point location)
		{
			AnnotationsHandler annotations = (AnnotationsHandler)handlers[0];
			if (annotations.GetAnnotationAt(location) != null)
				return Cursors.Hand;
			foreach (MouseHandler handler in handlers)
			{
				BasePointerMode mode = handler as BasePointerMode;
				if (mode != null && mode.CanSetPointerModeAt(location))
					return mode.GetCursorAtPosition(location);
			}
			return Cursors.Default;
		}
	}
}
