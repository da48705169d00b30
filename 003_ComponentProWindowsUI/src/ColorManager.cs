/*
 * Turns document fill styles into GDI+ brushes. GetBrush for a FillStyle first looks in a
 * per-instance cache and otherwise has CreateBrush pick a builder by the style's runtime type.
 * Solid colors become SolidBrush with alpha kept, and LinearGradientType becomes a
 * LinearGradientBrush between its two points. Every other style yields a transparent brush. A
 * cached brush is handed back to every later caller with the same style until ClearCache empties
 * the cache.
 */
namespace ComponentPro.Windows.UI
{
    using System.Collections.Generic;
    using System.Drawing;
    using ComponentPro.Documents;

    class ColorManager
    {
        /// <summary>
        /// Uses the default equality of FillStyle as the key, so two style objects share a brush
        /// only when FillStyle's Equals and GetHashCode treat them as equal.
        /// </summary>
        private readonly Dictionary<FillStyle, Brush> fillCache;

        public ColorManager()
        {
            fillCache = new Dictionary<FillStyle, Brush>();
        }

        /// <summary>
        /// Maps the channels straight to ARGB; Color.FromArgb throws ArgumentException if any
        /// channel is outside 0 to 255.
        /// </summary>
        public static System.Drawing.Color GetColor(Color64 col)
        {
            return System.Drawing.Color.FromArgb(col.A, col.R, col.G, col.B);
        }

        public static Brush GetBrush(SolidColorStyle id)
        {
            Color64 col = id.get_Color();
            return new SolidBrush(System.Drawing.Color.FromArgb(col.A, col.R, col.G, col.B));
        }

        /// <summary>
        /// Builds a new SolidBrush on every read, so each fallback result is a separate instance.
        /// </summary>
        static Brush Transparent
        {
            get
            {
                return new SolidBrush(System.Drawing.Color.Transparent);
            }
        }

        /// <summary>
        /// The first request for a style creates and stores its brush, and later requests return
        /// that same instance. The context matters only on that first creation.
        /// </summary>
        public Brush GetBrush(FillStyle id, RenderingContext context)
        {
            Brush result;
            if (!fillCache.TryGetValue(id, out result))
            {
                result = CreateBrush(id, context);
                fillCache[id] = result;
            }
            return result;
        }


        public void ClearCache()
        {
            fillCache.Clear();
        }

        /// <summary>
        /// The checks run in a fixed order: SolidColorStyle, then LinearGradientStyle, then
        /// GradientStyle. A style that matches several is handled by the first one, and a style
        /// that matches none gets a transparent brush.
        /// </summary>
        static Brush CreateBrush(FillStyle id, RenderingContext context)
        {
            SolidColorStyle colorStyle = id as SolidColorStyle;
            if (colorStyle != null)
            {
                return GetBrush(colorStyle);
            }

            LinearGradientStyle linearGradientStyle = id as LinearGradientStyle;
            if (linearGradientStyle != null)
            {
                return GetBrush(linearGradientStyle, context);
            }

            GradientStyle gradientStyle = id as GradientStyle;
            if (gradientStyle != null)
            {
                return GetBrush(gradientStyle, context);
            }

            return Transparent;
        }

        /// <summary>
        /// Splits a GradientStyle into its linear and radial kinds; any other kind falls back to
        /// transparent.
        /// </summary>
        static Brush GetBrush(GradientStyle gradientStyle, RenderingContext context)
        {

            LinearGradientType linearGradientStyle = gradientStyle as LinearGradientType;
            if (linearGradientStyle != null)
            {
                return GetBrush(linearGradientStyle);
            }

            RadialGradientType radialGradientStyle = gradientStyle as RadialGradientType;
            if (radialGradientStyle != null)
            {
                return GetBrush(radialGradientStyle, context);
            }

            return Transparent;
        }

        static Brush GetBrush(LinearGradientStyle linearGradientStyle, RenderingContext context)
        {
            return Brushes.Transparent;
        }

        static Brush GetBrush(RadialGradientType radialGradientStyle, RenderingContext context)
        {
            return Brushes.Transparent;
        }

        /// <summary>
        /// The start and end points are cast to integer System.Drawing.Point before the brush is
        /// built, and the two colors go through GetColor.
        /// </summary>
        static Brush GetBrush(LinearGradientType linearGradientStyle)
        {
            System.Drawing.Drawing2D.LinearGradientBrush result = new System.Drawing.Drawing2D.LinearGradientBrush((System.Drawing.Point)linearGradientStyle.StartPoint, (System.Drawing.Point)linearGradientStyle.EndPoint, GetColor(linearGradientStyle.StartColor), GetColor(linearGradientStyle.EndColor));
            return result;
        }
    }
}
