using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentPro.Windows
{
	/// <summary>An element that shows one data item and can be bound to another.</summary>
	public interface IVirtualizedElement<T>
	{
		T Data { get; }

		void Attach(T data, object context);

		void Detach();

		bool IsCompatible(T data, object context);

		void Synchronize();
	}

	/// <summary>Makes the elements of data items and tells their sizes before they exist.</summary>
	public interface IVirtualizedElementProvider<T>
	{
		IVirtualizedElement<T> CreateElement(T data, object context);

		SizeF GetElementSize(T item);
	}

	public abstract class BaseVirtualizedElementProvider<T> : IVirtualizedElementProvider<T>
	{
		public abstract IVirtualizedElement<T> CreateElement(T data, object context);

		public abstract SizeF GetElementSize(T item);
	}

	/// <summary>The scroller moves through the items' stack by pixels, a page of view at a time with LargeChange.</summary>
	public enum ItemScrollerScrollModes
	{
		ScrollPage
	}

	/// <summary>
	/// The vertical scrolling of a stack of items, each as high as its element provider says, with
	/// ItemSpacing between them: the scroll bar's range, the first item in view and the scroll
	/// to an item.
	/// </summary>
	public class ItemScroller<T>
	{
		private readonly ProScrollBarElement scrollbar;
		private readonly ItemScrollerTraverser<T> traverser;

		public event EventHandler ScrollerUpdated;

		internal ItemScroller(ProScrollBarElement scrollbar)
		{
			this.scrollbar = scrollbar;
			traverser = new ItemScrollerTraverser<T>(this);
			Items = new List<T>();
			scrollbar.ValueChanged += delegate
			{
				if (ScrollerUpdated != null)
					ScrollerUpdated(this, EventArgs.Empty);
			};
		}

		internal IList<T> Items { get; set; }

		internal IVirtualizedElementProvider<T> ElementProvider { get; set; }

		internal int ItemSpacing { get; set; }

		/// <summary>The height of the view the items are scrolled in.</summary>
		internal float ClientHeight { get; set; }

		public ItemScrollerScrollModes ScrollMode { get; set; }

		public ProScrollBarElement Scrollbar
		{
			get { return scrollbar; }
		}

		/// <summary>The items from the first one in view on.</summary>
		public ItemScrollerTraverser<T> Traverser
		{
			get { return traverser; }
		}

		public int MaxItemWidth
		{
			get
			{
				float width = 0;
				foreach (T item in Items)
					width = Math.Max(width, ElementProvider.GetElementSize(item).Width);
				return (int)Math.Ceiling(width);
			}
		}

		/// <summary>Where the item of the index starts in the stack.</summary>
		internal float GetItemOffset(int index)
		{
			float offset = 0;
			for (int i = 0; i < index && i < Items.Count; i++)
				offset += ElementProvider.GetElementSize(Items[i]).Height + ItemSpacing;
			return offset;
		}

		internal int FirstVisibleIndex
		{
			get
			{
				float offset = 0;
				for (int i = 0; i < Items.Count; i++)
				{
					offset += ElementProvider.GetElementSize(Items[i]).Height + ItemSpacing;
					// the end is cut to an int as the scroll position to the next item is
					if ((int)offset > scrollbar.Value)
						return i;
				}
				return Items.Count;
			}
		}

		/// <summary>The scroll bar's range becomes the stack's height, its page the view's.</summary>
		public void UpdateScrollRange()
		{
			float height = Items.Count == 0 ? 0 : GetItemOffset(Items.Count) - ItemSpacing;
			scrollbar.LargeChange = Math.Max(1, (int)ClientHeight);
			scrollbar.Maximum = (int)Math.Ceiling(height);
		}

		public void ScrollToItem(T item)
		{
			int index = Items.IndexOf(item);
			if (index >= 0)
				scrollbar.Value = (int)GetItemOffset(index);
		}
	}

	/// <summary>Goes through the items from the first one in view.</summary>
	public class ItemScrollerTraverser<T> : IEnumerable<T>, IEnumerator<T>
	{
		private readonly ItemScroller<T> scroller;
		private int position = -1;
		private T current;

		internal ItemScrollerTraverser(ItemScroller<T> scroller)
		{
			this.scroller = scroller;
		}

		public T Current
		{
			get { return current; }
		}

		object IEnumerator.Current
		{
			get { return current; }
		}

		public bool MoveNext()
		{
			int index = scroller.FirstVisibleIndex + position + 1;
			if (index >= scroller.Items.Count)
				return false;
			position++;
			current = scroller.Items[index];
			return true;
		}

		public void Reset()
		{
			position = -1;
			current = default(T);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return new ItemScrollerTraverser<T>(scroller);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Holds elements for the items in view only: as the view scrolls, elements are made for the
	/// items that come into it and dropped for those that leave it. Each element is placed where
	/// its item stands in the stack, moved by the scroll offset.
	/// </summary>
	public class VirtualizedStackContainer<T> : LightVisualElement
	{
		public IVirtualizedElementProvider<T> ElementProvider { get; set; }

		internal ItemScroller<T> Scroller { get; set; }

		internal bool FitItemsToSize { get; set; }

		/// <summary>How far the items are moved: minus the horizontal and vertical scroll values.</summary>
		public SizeF ScrollOffset { get; set; }

		protected override void InitializeFields()
		{
			base.InitializeFields();
			ClipDrawing = true;
		}

		protected override SizeF MeasureOverride(SizeF availableSize)
		{
			List<T> inView = new List<T>();
			IList<T> items = Scroller.Items;
			int first = Scroller.FirstVisibleIndex;
			float y = Scroller.GetItemOffset(first) + ScrollOffset.Height;
			for (int i = first; i < items.Count && y < availableSize.Height; i++)
			{
				inView.Add(items[i]);
				y += ElementProvider.GetElementSize(items[i]).Height + Scroller.ItemSpacing;
			}
			for (int i = Children.Count - 1; i >= 0; i--)
			{
				IVirtualizedElement<T> element = (IVirtualizedElement<T>)Children[i];
				if (!inView.Contains(element.Data))
				{
					ProElement child = Children[i];
					Children.RemoveAt(i);
					element.Detach();
					child.Dispose();
				}
			}
			for (int i = 0; i < inView.Count; i++)
			{
				if (i < Children.Count && Equals(((IVirtualizedElement<T>)Children[i]).Data, inView[i]))
					continue;
				Children.Insert(i, (ProElement)ElementProvider.CreateElement(inView[i], this));
			}
			foreach (ProElement child in Children)
				child.Measure(availableSize);
			return availableSize;
		}

		protected override SizeF ArrangeOverride(SizeF finalSize)
		{
			foreach (ProElement child in Children)
			{
				T item = ((IVirtualizedElement<T>)child).Data;
				SizeF size = ElementProvider.GetElementSize(item);
				float y = Scroller.GetItemOffset(Scroller.Items.IndexOf(item)) + ScrollOffset.Height;
				RectangleF elementBounds = new RectangleF(ScrollOffset.Width, y - child.Margin.Top,
					FitItemsToSize ? finalSize.Width : size.Width + child.Margin.Horizontal, size.Height + child.Margin.Vertical);
				ArrangeElementCore(child, finalSize, elementBounds);
			}
			return finalSize;
		}

		protected virtual RectangleF ArrangeElementCore(ProElement element, SizeF arrangeBounds, RectangleF elementBounds)
		{
			element.Arrange(elementBounds);
			return elementBounds;
		}

		protected RectangleF GetClientRectangle(SizeF finalSize)
		{
			return new RectangleF(Padding.Left, Padding.Top, Math.Max(0, finalSize.Width - Padding.Horizontal), Math.Max(0, finalSize.Height - Padding.Vertical));
		}
	}

	/// <summary>
	/// A view of a list of items, each shown by an element of TElement made only while it is in
	/// view, with a vertical and a horizontal scroll bar that show when the items do not fit.
	/// </summary>
	public class VirtualizedScrollPanel<T, TElement> : LightVisualElement where TElement : ProElement, IVirtualizedElement<T>
	{
		private VirtualizedStackContainer<T> viewElement;
		private ProScrollBarElement vScrollBar;
		private ProScrollBarElement hScrollBar;
		private ItemScroller<T> scroller;

		protected override void CreateChildElements()
		{
			base.CreateChildElements();
			vScrollBar = new ProScrollBarElement(Orientation.Vertical);
			hScrollBar = new ProScrollBarElement(Orientation.Horizontal);
			scroller = new ItemScroller<T>(vScrollBar);
			viewElement = CreateViewElement();
			viewElement.Scroller = scroller;
			viewElement.ElementProvider = scroller.ElementProvider = CreateElementProvider();
			vScrollBar.ValueChanged += delegate { UpdateScrollOffset(); };
			hScrollBar.ValueChanged += delegate { UpdateScrollOffset(); };
			Children.Add(viewElement);
			Children.Add(vScrollBar);
			Children.Add(hScrollBar);
		}

		protected virtual VirtualizedStackContainer<T> CreateViewElement()
		{
			return new VirtualizedStackContainer<T>();
		}

		protected virtual IVirtualizedElementProvider<T> CreateElementProvider()
		{
			return null;
		}

		private void UpdateScrollOffset()
		{
			viewElement.ScrollOffset = new SizeF(-hScrollBar.Value, -vScrollBar.Value);
			InvalidateMeasure(true);
		}

		public IList<T> Items
		{
			get { return scroller.Items; }
			set
			{
				scroller.Items = value;
				scroller.UpdateScrollRange();
				InvalidateMeasure(true);
			}
		}

		public ItemScroller<T> Scroller
		{
			get { return scroller; }
		}

		public VirtualizedStackContainer<T> ViewElement
		{
			get { return viewElement; }
		}

		public ProScrollBarElement VScrollBar
		{
			get { return vScrollBar; }
		}

		public ProScrollBarElement HScrollBar
		{
			get { return hScrollBar; }
		}

		/// <summary>Pixels between one item and the next.</summary>
		public int ItemSpacing
		{
			get { return scroller.ItemSpacing; }
			set { scroller.ItemSpacing = value; InvalidateMeasure(true); }
		}

		/// <summary>Whether each item's element takes the view's whole width.</summary>
		public bool FitItemsToSize
		{
			get { return viewElement.FitItemsToSize; }
			set { viewElement.FitItemsToSize = value; InvalidateMeasure(true); }
		}

		/// <summary>The element of an item while it is in view; null otherwise.</summary>
		public TElement GetElement(T item)
		{
			foreach (ProElement child in viewElement.Children)
			{
				TElement element = child as TElement;
				if (element != null && Equals(element.Data, item))
					return element;
			}
			return null;
		}

		/// <summary>
		/// Sets the scroll bars' ranges and shows each one that is needed: the vertical one when
		/// the stack is higher than the view, the horizontal one when HScrollBar.Maximum (the
		/// content's width) is wider. Returns whether one of them came or went.
		/// </summary>
		protected virtual bool UpdateOnMeasure(SizeF availableSize)
		{
			SizeF client = new SizeF(Math.Max(0, availableSize.Width - Padding.Horizontal), Math.Max(0, availableSize.Height - Padding.Vertical));
			scroller.ClientHeight = client.Height;
			scroller.UpdateScrollRange();
			bool vertical = vScrollBar.Maximum > client.Height;
			bool horizontal = hScrollBar.Maximum > client.Width - (vertical ? ProScrollBarElement.Thickness : 0);
			if (horizontal && !vertical)
				vertical = vScrollBar.Maximum > client.Height - ProScrollBarElement.Thickness;
			scroller.ClientHeight = client.Height - (horizontal ? ProScrollBarElement.Thickness : 0);
			scroller.UpdateScrollRange();
			hScrollBar.LargeChange = Math.Max(1, (int)(client.Width - (vertical ? ProScrollBarElement.Thickness : 0)));
			ElementVisibility v = vertical ? ElementVisibility.Visible : ElementVisibility.Collapsed;
			ElementVisibility h = horizontal ? ElementVisibility.Visible : ElementVisibility.Collapsed;
			bool changed = v != vScrollBar.Visibility || h != hScrollBar.Visibility;
			vScrollBar.Visibility = v;
			hScrollBar.Visibility = h;
			return changed;
		}

		protected override SizeF MeasureOverride(SizeF availableSize)
		{
			UpdateOnMeasure(availableSize);
			UpdateScrollOffset();
			SizeF view = ViewSize(availableSize);
			vScrollBar.Measure(new SizeF(ProScrollBarElement.Thickness, view.Height));
			hScrollBar.Measure(new SizeF(view.Width, ProScrollBarElement.Thickness));
			viewElement.Measure(view);
			return availableSize;
		}

		protected override SizeF ArrangeOverride(SizeF finalSize)
		{
			SizeF view = ViewSize(finalSize);
			viewElement.Arrange(new RectangleF(Padding.Left, Padding.Top, view.Width, view.Height));
			vScrollBar.Arrange(new RectangleF(Padding.Left + view.Width, Padding.Top, ProScrollBarElement.Thickness, view.Height));
			hScrollBar.Arrange(new RectangleF(Padding.Left, Padding.Top + view.Height, view.Width, ProScrollBarElement.Thickness));
			return finalSize;
		}

		private SizeF ViewSize(SizeF size)
		{
			return new SizeF(
				Math.Max(0, size.Width - Padding.Horizontal - (vScrollBar.Visibility == ElementVisibility.Visible ? ProScrollBarElement.Thickness : 0)),
				Math.Max(0, size.Height - Padding.Vertical - (hScrollBar.Visibility == ElementVisibility.Visible ? ProScrollBarElement.Thickness : 0)));
		}
	}
}
