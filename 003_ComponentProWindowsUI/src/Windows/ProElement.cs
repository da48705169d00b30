using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ComponentPro.Windows.Paint;

namespace ComponentPro.Windows
{
	/// <summary>
	/// Visible elements are painted and hit; Hidden ones keep their place in the layout without
	/// being painted; Collapsed ones take no place.
	/// </summary>
	public enum ElementVisibility
	{
		Visible,
		Hidden,
		Collapsed
	}

	/// <summary>
	/// A two-way binding keeps both properties equal: whichever changes, the other follows.
	/// </summary>
	public enum PropertyBindingOptions
	{
		TwoWay
	}

	/// <summary>
	/// A property whose value an element keeps by key, so that it can be set by key and bound to
	/// a property of another element.
	/// </summary>
	public sealed class ProProperty
	{
		public ProProperty(string name, object defaultValue)
		{
			Name = name;
			DefaultValue = defaultValue;
		}

		public string Name { get; private set; }

		public object DefaultValue { get; private set; }
	}

	/// <summary>An event that travels from the element it happened on up through its ancestors.</summary>
	public sealed class RoutedEvent
	{
		public RoutedEvent(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	public class RoutedEventArgs : EventArgs
	{
		public RoutedEventArgs(EventArgs originalEventArgs, RoutedEvent routedEvent)
		{
			OriginalEventArgs = originalEventArgs;
			RoutedEvent = routedEvent;
		}

		public EventArgs OriginalEventArgs { get; private set; }

		public RoutedEvent RoutedEvent { get; private set; }
	}

	/// <summary>
	/// The children of an element, in painting order. Adding one makes this element its parent.
	/// </summary>
	public class ProElementCollection : Collection<ProElement>
	{
		private readonly ProElement owner;

		internal ProElementCollection(ProElement owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, ProElement item)
		{
			base.InsertItem(index, item);
			item.Parent = owner;
			owner.InvalidateMeasure(false);
		}

		protected override void RemoveItem(int index)
		{
			ProElement item = this[index];
			base.RemoveItem(index);
			item.Parent = null;
			owner.InvalidateMeasure(false);
		}

		protected override void SetItem(int index, ProElement item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}

		protected override void ClearItems()
		{
			while (Count > 0)
				RemoveItem(Count - 1);
		}
	}

	/// <summary>
	/// An element of a ProControl's element tree: a rectangle of the control, measured and
	/// arranged by its parent, painted in its own coordinates and told of the mouse over it.
	/// </summary>
	public class ProElement : IDisposable, INotifyPropertyChanged
	{
		public static readonly RoutedEvent MouseDownEvent = new RoutedEvent("MouseDown");

		private readonly ProElementCollection children;
		private readonly Dictionary<ProProperty, object> values = new Dictionary<ProProperty, object>();
		private readonly List<KeyValuePair<ProProperty, KeyValuePair<ProElement, ProProperty>>> bindings = new List<KeyValuePair<ProProperty, KeyValuePair<ProElement, ProProperty>>>();
		private ProElement parent;
		private ElementVisibility visibility = ElementVisibility.Visible;
		private RectangleF bounds;
		private Padding padding;
		private Padding margin;
		private bool enabled = true;

		public event EventHandler Click;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;
		public event EventHandler Disposed;
		public event PropertyChangedEventHandler PropertyChanged;

		public ProElement()
		{
			children = new ProElementCollection(this);
			StretchHorizontally = true;
			StretchVertically = true;
			ShouldHandleMouseInput = true;
			CanFocus = true;
			InitializeFields();
			CreateChildElements();
		}

		/// <summary>Sets the element's defaults; runs in the constructor before CreateChildElements.</summary>
		protected virtual void InitializeFields()
		{
		}

		/// <summary>Builds the element's children; runs in the constructor, before the subclass's constructor body.</summary>
		protected virtual void CreateChildElements()
		{
		}

		#region Tree

		public ProElementCollection Children
		{
			get { return children; }
		}

		public ProElement Parent
		{
			get { return parent; }
			internal set { parent = value; }
		}

		/// <summary>The tree of the control the element is shown in; null while it is in none.</summary>
		public virtual ElementTree ElementTree
		{
			get { return parent == null ? null : parent.ElementTree; }
		}

		public T FindAncestor<T>() where T : ProElement
		{
			for (ProElement element = parent; element != null; element = element.parent)
			{
				T found = element as T;
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Raised events go to each ancestor in turn, nearest first.</summary>
		internal void RaiseBubbleEvent(ProElement sender, RoutedEventArgs e)
		{
			for (ProElement element = this; element != null; element = element.parent)
				element.OnBubbleEvent(sender, e);
		}

		protected virtual void OnBubbleEvent(ProElement sender, RoutedEventArgs e)
		{
		}

		#endregion

		#region Values and bindings

		public object GetValue(ProProperty property)
		{
			object value;
			return values.TryGetValue(property, out value) ? value : property.DefaultValue;
		}

		public void SetValue(ProProperty property, object value)
		{
			if (Equals(GetValue(property), value))
				return;
			values[property] = value;
			foreach (var binding in bindings.ToArray())
			{
				if (binding.Key == property)
					binding.Value.Key.SetValue(binding.Value.Value, value);
			}
			OnNotifyPropertyChanged(property.Name);
		}

		/// <summary>
		/// Takes the source's value now; from then on a change of either property is passed to the
		/// other.
		/// </summary>
		public void BindProperty(ProProperty property, ProElement source, ProProperty sourceProperty, PropertyBindingOptions options)
		{
			SetValue(property, source.GetValue(sourceProperty));
			bindings.Add(new KeyValuePair<ProProperty, KeyValuePair<ProElement, ProProperty>>(property, new KeyValuePair<ProElement, ProProperty>(source, sourceProperty)));
			source.bindings.Add(new KeyValuePair<ProProperty, KeyValuePair<ProElement, ProProperty>>(sourceProperty, new KeyValuePair<ProElement, ProProperty>(this, property)));
		}

		protected virtual void OnNotifyPropertyChanged(string propertyName)
		{
			Invalidate();
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region Layout

		public ElementVisibility Visibility
		{
			get { return visibility; }
			set
			{
				if (visibility == value)
					return;
				visibility = value;
				InvalidateMeasure(false);
				OnNotifyPropertyChanged("Visibility");
			}
		}

		public bool Enabled
		{
			get { return enabled && (parent == null || parent.Enabled); }
			set
			{
				if (enabled == value)
					return;
				enabled = value;
				OnNotifyPropertyChanged("Enabled");
			}
		}

		public Padding Padding
		{
			get { return padding; }
			set { padding = value; InvalidateMeasure(false); }
		}

		public Padding Margin
		{
			get { return margin; }
			set { margin = value; InvalidateMeasure(false); }
		}

		/// <summary>A stretched element takes the whole width (height) its parent arranges it in; otherwise its desired one.</summary>
		public bool StretchHorizontally { get; set; }

		public bool StretchVertically { get; set; }

		/// <summary>Limits of the measured size; 0 leaves that side free.</summary>
		public Size MinSize { get; set; }

		public Size MaxSize { get; set; }

		public bool RightToLeft { get; set; }

		public SizeF DesiredSize { get; private set; }

		/// <summary>Bounds in the parent's coordinates.</summary>
		public Rectangle BoundingRectangle
		{
			get { return Rectangle.Round(bounds); }
		}

		/// <summary>Bounds in the control's client coordinates.</summary>
		public Rectangle ControlBoundingRectangle
		{
			get
			{
				RectangleF r = bounds;
				for (ProElement element = parent; element != null; element = element.parent)
					r.Offset(element.bounds.Location);
				return Rectangle.Round(r);
			}
		}

		public Size Size
		{
			get { return Size.Round(bounds.Size); }
		}

		public void Measure(SizeF availableSize)
		{
			if (visibility == ElementVisibility.Collapsed)
			{
				DesiredSize = SizeF.Empty;
				return;
			}
			SizeF size = MeasureOverride(new SizeF(
				Math.Max(0, availableSize.Width - margin.Horizontal),
				Math.Max(0, availableSize.Height - margin.Vertical)));
			if (MinSize.Width > 0) size.Width = Math.Max(size.Width, MinSize.Width);
			if (MinSize.Height > 0) size.Height = Math.Max(size.Height, MinSize.Height);
			if (MaxSize.Width > 0) size.Width = Math.Min(size.Width, MaxSize.Width);
			if (MaxSize.Height > 0) size.Height = Math.Min(size.Height, MaxSize.Height);
			DesiredSize = new SizeF(size.Width + margin.Horizontal, size.Height + margin.Vertical);
		}

		/// <summary>Places the element in a rectangle of its parent, less its margin.</summary>
		public void Arrange(RectangleF finalRect)
		{
			if (visibility == ElementVisibility.Collapsed)
			{
				bounds = new RectangleF(finalRect.Location, SizeF.Empty);
				return;
			}
			float width = StretchHorizontally ? finalRect.Width - margin.Horizontal : DesiredSize.Width - margin.Horizontal;
			float height = StretchVertically ? finalRect.Height - margin.Vertical : DesiredSize.Height - margin.Vertical;
			RectangleF newBounds = new RectangleF(finalRect.X + margin.Left, finalRect.Y + margin.Top, Math.Max(0, width), Math.Max(0, height));
			if (newBounds != bounds)
				Invalidate();
			bounds = newBounds;
			ArrangeOverride(bounds.Size);
			Invalidate();
		}

		/// <summary>By default the children are measured in the space inside the padding; the element wants the largest of them.</summary>
		protected virtual SizeF MeasureOverride(SizeF availableSize)
		{
			SizeF inner = new SizeF(Math.Max(0, availableSize.Width - padding.Horizontal), Math.Max(0, availableSize.Height - padding.Vertical));
			SizeF desired = SizeF.Empty;
			foreach (ProElement child in children)
			{
				child.Measure(inner);
				desired.Width = Math.Max(desired.Width, child.DesiredSize.Width);
				desired.Height = Math.Max(desired.Height, child.DesiredSize.Height);
			}
			return new SizeF(desired.Width + padding.Horizontal, desired.Height + padding.Vertical);
		}

		/// <summary>By default every child is arranged in the space inside the padding.</summary>
		protected virtual SizeF ArrangeOverride(SizeF finalSize)
		{
			RectangleF inner = new RectangleF(padding.Left, padding.Top, Math.Max(0, finalSize.Width - padding.Horizontal), Math.Max(0, finalSize.Height - padding.Vertical));
			foreach (ProElement child in children)
				child.Arrange(inner);
			return finalSize;
		}

		/// <summary>Asks the tree to measure and arrange again before it next paints.</summary>
		public void InvalidateMeasure(bool recursive)
		{
			ElementTree tree = ElementTree;
			if (tree != null)
				tree.InvalidateLayout();
		}

		public void InvalidateArrange()
		{
			InvalidateMeasure(false);
		}

		/// <summary>Measures and arranges the tree now, when it is waiting for that.</summary>
		public void UpdateLayout()
		{
			ElementTree tree = ElementTree;
			if (tree != null)
				tree.UpdateLayout();
		}

		#endregion

		#region Painting

		/// <summary>Children are painted only inside the element's bounds.</summary>
		public bool ClipDrawing { get; set; }

		/// <summary>Degrees the element is turned about its centre when painted.</summary>
		public float AngleTransform { get; set; }

		public void Invalidate()
		{
			ElementTree tree = ElementTree;
			if (tree != null && visibility == ElementVisibility.Visible)
				tree.Control.Invalidate(ControlBoundingRectangle);
		}

		internal void Paint(Graphics graphics)
		{
			if (visibility != ElementVisibility.Visible || bounds.Width <= 0 || bounds.Height <= 0)
				return;
			GraphicsState state = graphics.Save();
			graphics.TranslateTransform(bounds.X, bounds.Y);
			if (ClipDrawing)
				graphics.IntersectClip(new RectangleF(0, 0, bounds.Width, bounds.Height));
			if (AngleTransform != 0)
			{
				graphics.TranslateTransform(bounds.Width / 2, bounds.Height / 2);
				graphics.RotateTransform(AngleTransform);
				graphics.TranslateTransform(-bounds.Width / 2, -bounds.Height / 2);
			}
			PaintElement(new ProGraphics(graphics));
			foreach (ProElement child in children)
				child.Paint(graphics);
			graphics.Restore(state);
		}

		/// <summary>Paints the element itself, in its own coordinates, before its children.</summary>
		protected virtual void PaintElement(IGraphics graphics)
		{
		}

		#endregion

		#region Mouse

		/// <summary>Whether the element takes the mouse input over it (else it goes to its parent).</summary>
		public bool ShouldHandleMouseInput { get; set; }

		/// <summary>Whether the parent is told of the mouse input too.</summary>
		public bool NotifyParentOnMouseInput { get; set; }

		public bool CanFocus { get; set; }

		public bool IsMouseDown { get; set; }

		/// <summary>Text shown as the element's tooltip when the control shows item tooltips.</summary>
		public string ScreenTip { get; set; }

		public bool ContainsMouse
		{
			get
			{
				ElementTree tree = ElementTree;
				return tree != null && tree.MousePosition.HasValue && visibility == ElementVisibility.Visible
					&& ControlBoundingRectangle.Contains(tree.MousePosition.Value);
			}
		}

		/// <summary>A capturing element gets the mouse input wherever the pointer is.</summary>
		public bool Capture
		{
			get { return ElementTree != null && ElementTree.CapturedElement == this; }
			set
			{
				ElementTree tree = ElementTree;
				if (tree != null)
					tree.SetCapture(this, value);
			}
		}

		public bool HitTest(Point point)
		{
			return visibility == ElementVisibility.Visible && ControlBoundingRectangle.Contains(point);
		}

		protected virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseUp(MouseEventArgs e)
		{
		}

		protected virtual void OnDoubleClick(EventArgs e)
		{
		}

		internal void CallMouseDown(MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		internal void CallMouseMove(MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		internal void CallMouseUp(MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		internal void CallDoubleClick(EventArgs e)
		{
			OnDoubleClick(e);
		}

		internal void OnClick(EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}

		internal void OnMouseEnter(EventArgs e)
		{
			if (MouseEnter != null)
				MouseEnter(this, e);
		}

		internal void OnMouseLeave(EventArgs e)
		{
			if (MouseLeave != null)
				MouseLeave(this, e);
		}

		#endregion

		#region Gestures and themes

		protected virtual void OnPanGesture(ComponentPro.Windows.Platform.PanGestureEventArgs args)
		{
		}

		protected virtual void OnZoomGesture(ComponentPro.Windows.Platform.ZoomGestureEventArgs args)
		{
		}

		/// <summary>The type a theme styles the element as.</summary>
		protected virtual Type ThemeEffectiveType
		{
			get { return GetType(); }
		}

		#endregion

		#region Disposing

		public bool IsDisposed { get; private set; }

		public bool IsDisposing { get; private set; }

		public void Dispose()
		{
			if (IsDisposed || IsDisposing)
				return;
			IsDisposing = true;
			DisposeManagedResources();
			foreach (ProElement child in children)
				child.Dispose();
			IsDisposing = false;
			IsDisposed = true;
			if (Disposed != null)
				Disposed(this, EventArgs.Empty);
		}

		protected virtual void DisposeManagedResources()
		{
		}

		#endregion
	}
}
