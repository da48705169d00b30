using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentPro.Windows
{
	/// <summary>Touch gestures a control asks Windows to send it.</summary>
	[Flags]
	public enum GestureType
	{
		ZoomingGesture = 1,
		PinchGesture = 2
	}

	/// <summary>
	/// The element tree of one control: it lays the root element out in the control, finds the
	/// element under a point and keeps the element that has captured the mouse.
	/// </summary>
	public class ElementTree
	{
		private readonly ProControl control;
		private bool layoutValid;
		private bool inLayout;

		internal ElementTree(ProControl control)
		{
			this.control = control;
		}

		public Control Control
		{
			get { return control; }
		}

		internal ProElement CapturedElement { get; private set; }

		/// <summary>Where the mouse was last seen over the control; null once it has left.</summary>
		internal Point? MousePosition { get; set; }

		/// <summary>The deepest visible element whose bounds hold the point (control coordinates).</summary>
		public ProElement GetElementAtPoint(Point point)
		{
			return GetElementAtPoint(control.RootElement, point);
		}

		private static ProElement GetElementAtPoint(ProElement element, Point point)
		{
			if (!element.HitTest(point))
				return null;
			for (int i = element.Children.Count - 1; i >= 0; i--)
			{
				ProElement found = GetElementAtPoint(element.Children[i], point);
				if (found != null)
					return found;
			}
			return element;
		}

		internal void SetCapture(ProElement element, bool capture)
		{
			if (capture)
				CapturedElement = element;
			else if (CapturedElement == element)
				CapturedElement = null;
			control.Capture = CapturedElement != null;
		}

		internal void InvalidateLayout()
		{
			if (inLayout)
				return;
			layoutValid = false;
			control.Invalidate();
		}

		internal void UpdateLayout()
		{
			if (layoutValid || inLayout || control.IsInitializing)
				return;
			inLayout = true;
			try
			{
				Rectangle area = control.ElementArea;
				control.RootElement.Measure(area.Size);
				control.RootElement.Arrange(area);
				layoutValid = true;
			}
			finally
			{
				inLayout = false;
			}
		}
	}

	/// <summary>
	/// The element at the root of a control's tree.
	/// </summary>
	public class RootElement : ProElement
	{
		private readonly ElementTree tree;

		internal RootElement(ElementTree tree)
		{
			this.tree = tree;
		}

		public override ElementTree ElementTree
		{
			get { return tree; }
		}

		/// <summary>Bounds of the root in the control; the next layout of the control sets them again.</summary>
		public Rectangle ControlBounds
		{
			get { return BoundingRectangle; }
			set { Arrange(value); }
		}
	}

	/// <summary>
	/// A control whose content is a tree of elements: it lays them out in its client area (less
	/// the area its docked child controls take), paints them, and hands them its mouse input.
	/// </summary>
	public class ProControl : Control, ISupportInitialize, INotifyPropertyChanged
	{
		private readonly ElementTree elementTree;
		private readonly RootElement rootElement;
		private readonly ToolTip toolTip = new ToolTip();
		private ProElement mouseOverElement;
		private ProElement pressedElement;
		private GestureType enabledGestures;
		private bool loaded;

		public event PropertyChangedEventHandler PropertyChanged;

		public ProControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			ShowItemToolTips = true;
			EnableTheming = true;
			elementTree = new ElementTree(this);
			rootElement = new RootElement(elementTree);
			CreateChildItems(rootElement);
		}

		/// <summary>Adds the control's elements to the root; runs in the constructor.</summary>
		protected virtual void CreateChildItems(ProElement parent)
		{
		}

		public RootElement RootElement
		{
			get { return rootElement; }
		}

		/// <summary>Keyboard tips for the items (Alt); kept for the designer.</summary>
		public bool EnableKeyMap { get; set; }

		/// <summary>Whether the ScreenTip of the element under the mouse is shown.</summary>
		public bool ShowItemToolTips { get; set; }

		/// <summary>Whether a theme styles the elements; kept for the designer.</summary>
		public bool EnableTheming { get; set; }

		internal bool IsInitializing { get; private set; }

		/// <summary>The client area less the sides that docked child controls take.</summary>
		internal Rectangle ElementArea
		{
			get
			{
				Rectangle area = ClientRectangle;
				foreach (Control child in Controls)
				{
					if (!child.Visible)
						continue;
					switch (child.Dock)
					{
						case DockStyle.Top: area.Y += child.Height; area.Height -= child.Height; break;
						case DockStyle.Bottom: area.Height -= child.Height; break;
						case DockStyle.Left: area.X += child.Width; area.Width -= child.Width; break;
						case DockStyle.Right: area.Width -= child.Width; break;
					}
				}
				area.Width = Math.Max(0, area.Width);
				area.Height = Math.Max(0, area.Height);
				return area;
			}
		}

		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			IsInitializing = false;
			elementTree.InvalidateLayout();
		}

		/// <summary>Asks for gesture input; gestures come from Windows touch input only.</summary>
		public void EnableGesture(GestureType type)
		{
			enabledGestures |= type;
		}

		/// <summary>Runs once, when the control is first created, with its size.</summary>
		protected virtual void OnLoad(Size desiredSize)
		{
			elementTree.InvalidateLayout();
		}

		/// <summary>Runs when the control loses the mouse capture.</summary>
		protected virtual void OnCaptureLosing()
		{
			elementTree.SetCapture(elementTree.CapturedElement, false);
		}

		protected void OnNotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (!loaded)
			{
				loaded = true;
				OnLoad(Size);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			elementTree.InvalidateLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			elementTree.UpdateLayout();
			rootElement.Paint(e.Graphics);
			base.OnPaint(e);
		}

		protected override void OnMouseCaptureChanged(EventArgs e)
		{
			base.OnMouseCaptureChanged(e);
			if (!Capture && elementTree.CapturedElement != null)
				OnCaptureLosing();
		}

		#region Mouse input to the elements

		/// <summary>
		/// The capturing element, else the one under the point, takes the input; an element that
		/// does not handle mouse input, or that notifies its parent, passes it on up.
		/// </summary>
		private void Dispatch(Point point, Action<ProElement> handler)
		{
			ProElement element = elementTree.CapturedElement ?? elementTree.GetElementAtPoint(point);
			for (; element != null; element = element.Parent)
			{
				if (!element.ShouldHandleMouseInput)
					continue;
				if (element.Enabled)
					handler(element);
				if (!element.NotifyParentOnMouseInput)
					break;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (CanFocus && !Focused)
				Focus();
			elementTree.MousePosition = e.Location;
			elementTree.UpdateLayout();
			ProElement target = elementTree.GetElementAtPoint(e.Location);
			pressedElement = target;
			if (target != null)
			{
				target.IsMouseDown = true;
				target.RaiseBubbleEvent(target, new RoutedEventArgs(e, ProElement.MouseDownEvent));
			}
			Dispatch(e.Location, element => element.CallMouseDown(e));
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			elementTree.MousePosition = e.Location;
			UpdateMouseOver(elementTree.GetElementAtPoint(e.Location));
			Dispatch(e.Location, element => element.CallMouseMove(e));
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Dispatch(e.Location, element => element.CallMouseUp(e));
			ProElement pressed = pressedElement;
			pressedElement = null;
			if (pressed != null)
			{
				pressed.IsMouseDown = false;
				if (pressed.Enabled && pressed.HitTest(e.Location) && e.Button == MouseButtons.Left)
					for (ProElement element = pressed; element != null; element = element.Parent)
						element.OnClick(EventArgs.Empty);
			}
			base.OnMouseUp(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			Dispatch(e.Location, element => element.CallDoubleClick(e));
			base.OnMouseDoubleClick(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			elementTree.MousePosition = null;
			UpdateMouseOver(null);
			base.OnMouseLeave(e);
		}

		/// <summary>Elements the pointer left get MouseLeave, those it entered MouseEnter.</summary>
		private void UpdateMouseOver(ProElement element)
		{
			if (element == mouseOverElement)
				return;
			List<ProElement> oldChain = Chain(mouseOverElement);
			List<ProElement> newChain = Chain(element);
			mouseOverElement = element;
			foreach (ProElement left in oldChain)
			{
				if (!newChain.Contains(left))
					left.OnMouseLeave(EventArgs.Empty);
			}
			foreach (ProElement entered in newChain)
			{
				if (!oldChain.Contains(entered))
					entered.OnMouseEnter(EventArgs.Empty);
			}
			string tip = null;
			for (ProElement e = element; e != null && tip == null; e = e.Parent)
				tip = e.ScreenTip;
			toolTip.SetToolTip(this, ShowItemToolTips ? tip : null);
		}

		private static List<ProElement> Chain(ProElement element)
		{
			List<ProElement> chain = new List<ProElement>();
			for (; element != null; element = element.Parent)
				chain.Add(element);
			return chain;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				rootElement.Dispose();
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
