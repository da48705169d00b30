using System;
using System.Collections.Generic;
using System.Linq;
using ComponentPro.Documents.Filters;
using ComponentPro.Drawing;

namespace ComponentPro.Pdf.ContentManagement
{
    /// <summary>
    /// This class defines radial shading.
    /// </summary>
    [PdfObjectTypeConverterAttribute(TypeName = "Shading", SubtypeProperty = "ShadingType", SubtypeValue = "3")]
    class RadialShading : Shading
    {
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="contentProvider">Content provider for the shading</param>
        public RadialShading(PdfContentManager contentProvider) : base(contentProvider) { }

        /// <summary>
        /// Creates shading pattern based on this shading.
        /// </summary>
        /// <param name="device">Device that the pattern is drawn on.</param>
        /// <param name="operands">Operands of the shading operator</param>
        /// <returns>New shading pattern.</returns>
        public override ShadingBrushPattern CreateShadingPattern(ShadingDevice device, object[] operands)
        {
            double x0, y0;
            // Coords follows the PDF layout [x0 y0 r0 x1 y1 r1], so the radii sit at indices 2 and
            // 5, after each centre.
            Coords.TryGetValue(0, out x0);
            Coords.TryGetValue(1, out y0);
            double x1, y1;
            Coords.TryGetValue(3, out x1);
            Coords.TryGetValue(4, out y1);
            double r0, r1;
            Coords.TryGetValue(2, out r0);
            Coords.TryGetValue(5, out r1);
            double t0, t1;
            Domain.TryGetValue(0, out t0);
            Domain.TryGetValue(1, out t1);
            bool extend0, extend1;
            // Missing Extend entries read as false, so the gradient is not extended past either
            // circle.
            Extend.TryGetValue(0, out extend0);
            Extend.TryGetValue(1, out extend1);

            // This bounds how far the gradient travels: centres (0,0) and (3,4) with radii 1 and 3
            // give 5 + 2 = 7.
            double maxRadius = MathHelper.Distance(new Point(x0, y0), new Point(x1, y1)) + Math.Abs(r1 - r0);
            // The step is a third of one device transition part, so with 100 parts it is 1/300.
            double transitionEpsilon = 1d / (device.GetMaxTransitionParts(maxRadius) * 3d);
            Rect? customClippingPath = null;
            if (BoundingBox != null)
                customClippingPath = BoundingBox.ToRect();
            var pattern = new RadialShadingPattern(CreateColor(t0), CreateColor(t1),
                new Point(x0, y0), new Point(x1, y1), r0, r1, extend0, extend1,
                GetBackground(), device, customClippingPath, transitionEpsilon
            );
            // Stops are filled in after construction, using the same step as transitionEpsilon.
            pattern.GradientStops = GetGradientStops(t0, t1, transitionEpsilon);
            return pattern;
        }
        private GradientStop[] GetGradientStops(double t0, double t1, double stepSize)
        {
            // With t0 0, t1 1 and a step of 0.25, the stops sit at 0.25, 0.5 and 0.75. When t1 is
            // not above t0 the list stays empty.
            List<GradientStop> stops = new List<GradientStop>();
            // start-end at first and last elements, no need to include them here since the radial is -in any case- 
            // drawn from those boundaries.
            for (double t = t0 + stepSize; t < t1; t += stepSize)
                stops.Add(new GradientStop(CreateColor(t), t));
            return stops.ToArray();
        }
    }
}
