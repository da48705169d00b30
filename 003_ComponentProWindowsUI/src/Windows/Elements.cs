using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentPro.Windows.Paint;
using ComponentPro.Windows.Primitives;

namespace ComponentPro.Windows
{
	/// <summary>
	/// An element made of a fill, a border and a text primitive: the fill and border take the
	/// whole element, the text the space inside its padding.
	/// </summary>
	public abstract class ProPrimitivesElement : VisualElement
	{
		protected readonly FillPrimitive fill = new FillPrimitive();
		protected readonly BorderPrimitive border = new BorderPrimitive();
		protected readonly TextPrimitive textPrimitive = new TextPrimitive();

		protected override void CreateChildElements()
		{
			base.CreateChildElements();
			Children.Add(fill);
			Children.Add(border);
			Children.Add(textPrimitive);
		}

		public string Text
		{
			get { return textPrimitive.Text; }
			set { textPrimitive.Text = value; }
		}

		protected override SizeF MeasureOverride(SizeF availableSize)
		{
			// Padding is taken off before the text is measured and added back to its size. Fill
			// and border do not affect the desired size.
			SizeF inner = new SizeF(Math.Max(0, availableSize.Width - Padding.Horizontal), Math.Max(0, availableSize.Height - Padding.Vertical));
			fill.Measure(availableSize);
			border.Measure(availableSize);
			textPrimitive.Measure(inner);
			return new SizeF(textPrimitive.DesiredSize.Width + Padding.Horizontal, textPrimitive.DesiredSize.Height + Padding.Vertical);
		}

		protected override SizeF ArrangeOverride(SizeF finalSize)
		{
			fill.Arrange(new RectangleF(PointF.Empty, finalSize));
			border.Arrange(new RectangleF(PointF.Empty, finalSize));
			// The text area is clamped at zero when the element is smaller than its padding.
			textPrimitive.Arrange(new RectangleF(Padding.Left, Padding.Top, Math.Max(0, finalSize.Width - Padding.Horizontal), Math.Max(0, finalSize.Height - Padding.Vertical)));
			return finalSize;
		}
	}

	/// <summary>A label: text on a fill, in a border.</summary>
	public class ProLabelElement : ProPrimitivesElement
	{
		public FillPrimitive LabelFill
		{
			get { return fill; }
		}

		public BorderPrimitive LabelBorder
		{
			get { return border; }
		}

		public TextPrimitive LabelText
		{
			get { return textPrimitive; }
		}

		public ContentAlignment TextAlignment
		{
			get { return textPrimitive.TextAlignment; }
			set { textPrimitive.TextAlignment = value; }
		}

		public bool TextWrap
		{
			get { return textPrimitive.TextWrap; }
			set { textPrimitive.TextWrap = value; }
		}
	}

	/// <summary>A button: an image and/or text on a fill, in a border; raises Click.</summary>
	public class ProButtonElement : ProPrimitivesElement
	{
		protected override void InitializeFields()
		{
			base.InitializeFields();
			// There are 4 pixels left and right and 2 top and bottom: a 30x14 text gives a 38x18
			// button.
			Padding = new Padding(4, 2, 4, 2);
		}

		protected override void CreateChildElements()
		{
			base.CreateChildElements();
			fill.BackColor = SystemColors.Control;
			border.ForeColor = SystemColors.ControlDark;
		}

		public FillPrimitive ButtonFillElement
		{
			get { return fill; }
		}

		public BorderPrimitive BorderElement
		{
			get { return border; }
		}

		public Image Image
		{
			get { return textPrimitive.Image; }
			set { textPrimitive.Image = value; }
		}
	}

	/// <summary>Stacks its children one after another, across (Horizontal) or down (Vertical).</summary>
	public class StackLayoutElement : LightVisualElement
	{
		public Orientation Orientation { get; set; }

		protected override SizeF MeasureOverride(SizeF availableSize)
		{
			SizeF desired = SizeF.Empty;
			foreach (ProElement child in Children)
			{
				if (Orientation == Orientation.Horizontal)
				{
					// Each child is offered only the room left after the children before it. The
					// desired size is the sum along the stack and the largest value across it.
					child.Measure(new SizeF(Math.Max(0, availableSize.Width - desired.Width), availableSize.Height));
					desired.Width += child.DesiredSize.Width;
					desired.Height = Math.Max(desired.Height, child.DesiredSize.Height);
				}
				else
				{
					child.Measure(new SizeF(availableSize.Width, Math.Max(0, availableSize.Height - desired.Height)));
					desired.Height += child.DesiredSize.Height;
					desired.Width = Math.Max(desired.Width, child.DesiredSize.Width);
				}
			}
			return desired;
		}

		protected override SizeF ArrangeOverride(SizeF finalSize)
		{
			float offset = 0;
			foreach (ProElement child in Children)
			{
				if (Orientation == Orientation.Horizontal)
				{
					// Children get their desired length along the stack and the full size across
					// it. They are not shrunk, so children beyond finalSize lie past it.
					child.Arrange(new RectangleF(offset, 0, child.DesiredSize.Width, finalSize.Height));
					offset += child.DesiredSize.Width;
				}
				else
				{
					child.Arrange(new RectangleF(0, offset, finalSize.Width, child.DesiredSize.Height));
					offset += child.DesiredSize.Height;
				}
			}
			return finalSize;
		}
	}

	/// <summary>
	/// The bar between two panes; it tells its parent of the mouse over it, which does the
	/// resizing.
	/// </summary>
	public class SplitterElement : LightVisualElement
	{
		private const int Thickness = 5;

		protected override void InitializeFields()
		{
			base.InitializeFields();
			StretchHorizontally = false;
			// The bar hands its mouse input to the parent, which does the resizing.
			NotifyParentOnMouseInput = true;
			DrawFill = true;
			BackColor = SystemColors.ControlDark;
		}

		protected override SizeF MeasureOverride(SizeF availableSize)
		{
			// The bar is a fixed 5 pixels wide and as tall as the space offered.
			return new SizeF(Thickness, availableSize.Height);
		}
	}

	/// <summary>
	/// A scroll bar painted as an element. As with WinForms scroll bars, Value runs from 0 to
	/// Maximum - LargeChange + 1 (LargeChange being the part in view).
	/// </summary>
	public class ProScrollBarElement : LightVisualElement
	{
		internal const int Thickness = 16;

		private readonly Orientation orientation;
		private int value;
		private int maximum = 100;
		private int largeChange = 10;
		private int dragOffset = -1;

		public event EventHandler ValueChanged;

		public ProScrollBarElement(Orientation orientation)
		{
			this.orientation = orientation;
			DrawFill = true;
			BackColor = SystemColors.ScrollBar;
		}

		public int Maximum
		{
			get { return maximum; }
			// Assigning Value again re-clamps it to the new range and raises ValueChanged if it
			// moved.
			set { maximum = Math.Max(0, value); Value = this.value; Invalidate(); }
		}

		public int LargeChange
		{
			get { return largeChange; }
			set { largeChange = Math.Max(1, value); Value = this.value; Invalidate(); }
		}

		public int Value
		{
			get { return value; }
			set
			{
				// Value runs from 0 to maximum - largeChange + 1: maximum 100 with largeChange 10
				// gives 0..91. A largeChange above maximum + 1 pins Value at 0.
				int clamped = Math.Max(0, Math.Min(value, maximum - largeChange + 1));
				// No event is raised when the clamped value is unchanged.
				if (clamped == this.value)
					return;
				this.value = clamped;
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		protected override SizeF MeasureOverride(SizeF availableSize)
		{
			return orientation == Orientation.Vertical ? new SizeF(Thickness, availableSize.Height) : new SizeF(availableSize.Width, Thickness);
		}

		private int Length
		{
			get { return orientation == Orientation.Vertical ? Size.Height : Size.Width; }
		}

		/// <summary>The thumb's start and length along the bar.</summary>
		private void GetThumb(out int start, out int length)
		{
			// The thumb's length is the share in view, at least Thickness. With Length 200,
			// maximum 100 and largeChange 10: range 101, length 19, free 181, span 91, and value
			// 91 puts the thumb's start at 181. The long casts keep the products within int.
			int range = Math.Max(1, maximum + 1);
			length = Math.Max(Thickness, (int)((long)Length * Math.Min(largeChange, range) / range));
			int free = Math.Max(0, Length - length);
			int span = Math.Max(1, maximum - largeChange + 1);
			start = (int)((long)free * value / span);
		}

		protected override void PaintContent(IGraphics graphics)
		{
			int start, length;
			GetThumb(out start, out length);
			Rectangle thumb = orientation == Orientation.Vertical
				? new Rectangle(2, start, Size.Width - 4, length)
				: new Rectangle(start, 2, length, Size.Height - 4);
			graphics.FillRectangle(thumb, SystemColors.ControlDark);
		}

		private int Along(MouseEventArgs e)
		{
			// Mouse coordinates are relative to the control. They are made relative to this
			// element here.
			Point p = new Point(e.X - ControlBoundingRectangle.X, e.Y - ControlBoundingRectangle.Y);
			return orientation == Orientation.Vertical ? p.Y : p.X;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			int start, length;
			GetThumb(out start, out length);
			int at = Along(e);
			// A press on the thumb starts a drag that keeps the grab point. A press elsewhere
			// pages by largeChange toward the press.
			if (at >= start && at < start + length)
			{
				dragOffset = at - start;
				Capture = true;
			}
			else
				Value += at < start ? -largeChange : largeChange;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (dragOffset < 0)
				return;
			int start, length;
			GetThumb(out start, out length);
			int free = Math.Max(1, Length - length);
			// This is GetThumb in reverse: the thumb's start over the free space is mapped to the
			// value range. Value clamps any result outside that range.
			Value = (int)((long)(Along(e) - dragOffset) * Math.Max(0, maximum - largeChange + 1) / free);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Any press ends with the drag cleared and the capture released.
			dragOffset = -1;
			Capture = false;
		}
	}
}

namespace ComponentPro.Windows
{
	/// <summary>
	/// Holds a WinForms control in the element tree: the control is a child of the tree's
	/// control, placed on the element's bounds.
	/// </summary>
	public class ProHostItem : ProElement
	{
		private readonly System.Windows.Forms.Control hostedControl;

		public ProHostItem(System.Windows.Forms.Control hostedControl)
		{
			this.hostedControl = hostedControl;
			// The control keeps its own width and is not stretched.
			StretchHorizontally = false;
		}

		public System.Windows.Forms.Control HostedControl
		{
			get { return hostedControl; }
		}

		protected override System.Drawing.SizeF MeasureOverride(System.Drawing.SizeF availableSize)
		{
			// The size is the control's own width and its preferred height.
			return new System.Drawing.SizeF(hostedControl.Width, hostedControl.PreferredSize.Height);
		}

		protected override System.Drawing.SizeF ArrangeOverride(System.Drawing.SizeF finalSize)
		{
			ElementTree tree = ElementTree;
			if (tree != null)
			{
				// The control is added to the tree's control on arrange, and added again if it now
				// has another parent.
				if (hostedControl.Parent != tree.Control)
					tree.Control.Controls.Add(hostedControl);
				System.Drawing.Rectangle bounds = ControlBoundingRectangle;
				// The control keeps its height and is centred vertically: bounds 30 high and a
				// control 20 high place it 5 below the top.
				hostedControl.SetBounds(bounds.X, bounds.Y + (bounds.Height - hostedControl.Height) / 2, bounds.Width, hostedControl.Height);
			}
			return finalSize;
		}
	}
}
