/*
 * Holds a bounding box; ElementRenderer passes a new one for each path to ColorManager's brush
 * creation.
 */
namespace ComponentPro.Windows.UI
{
    using ComponentPro.Drawing;

    class RenderingContext
    {
        private Rect _boundingBox;
        public Rect BoundingBox
        {
            get { return _boundingBox; }
            set { _boundingBox = value; }
        }
    }
}
