using System.Drawing;

namespace ComponentPro.Windows.Layouts
{
	public static class LayoutUtils
	{
		/// <summary>Mirrors bounds left to right within the client rectangle (for right-to-left layout).</summary>
		public static RectangleF RTLTranslateNonRelative(RectangleF bounds, RectangleF clientRect)
		{
			return new RectangleF(clientRect.Right - (bounds.X - clientRect.X) - bounds.Width, bounds.Y, bounds.Width, bounds.Height);
		}
	}
}
