using System;
using System.Drawing;

namespace ComponentPro.Windows.Platform
{
	/// <summary>A pan gesture: where the finger is, and whether the gesture begins or ends here.</summary>
	public class PanGestureEventArgs : EventArgs
	{
		public PanGestureEventArgs(Point location, bool isBegin, bool isEnd)
		{
			Location = location;
			IsBegin = isBegin;
			IsEnd = isEnd;
		}

		public Point Location { get; private set; }

		public bool IsBegin { get; private set; }

		public bool IsEnd { get; private set; }

		public bool Handled { get; set; }
	}

	/// <summary>A zoom gesture: the factor the fingers' distance changed by.</summary>
	public class ZoomGestureEventArgs : EventArgs
	{
		public ZoomGestureEventArgs(double zoomFactor)
		{
			ZoomFactor = zoomFactor;
		}

		public double ZoomFactor { get; private set; }

		public bool Handled { get; set; }
	}
}
