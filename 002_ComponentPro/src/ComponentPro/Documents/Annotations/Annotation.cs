using ComponentPro.Drawing;

namespace ComponentPro.Documents.Annotations
{
	/// <summary>
	/// An annotation of a page. Rect is in PDF page units; BoundingRect is the same area after the
	/// page transform, in the page's view units.
	/// </summary>
	public class Annotation
	{
		private Rect rect;

		private Rect boundingRect;

		public Rect Rect
		{
			get { return rect; }
			internal set { rect = value; }
		}

		public Rect BoundingRect
		{
			get { return boundingRect; }
		}

		internal void ApplyTransformMatrix(c_b matrix)
		{
			boundingRect = c_hb.c_236212eb(rect, matrix);
		}
	}

	/// <summary>
	/// A link annotation: it follows an action, or goes to a destination.
	/// </summary>
	public class Link : Annotation
	{
		private Actions.Action action;

		private Navigation.Destination destination;

		public Actions.Action Action
		{
			get { return action; }
			internal set { action = value; }
		}

		public Navigation.Destination Destination
		{
			get { return destination; }
			internal set { destination = value; }
		}
	}
}
