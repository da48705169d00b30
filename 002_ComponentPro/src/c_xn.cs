/// <summary>
/// Shading type 2. It builds a c_xy gradient from the line in Coords (x0, y0 to x1, y1), the colors
/// at both Domain ends, the Extend flags, the background color, the given matrix and the optional
/// BoundingBox, then adds stops in between.
/// </summary>
[c_hf(TypeName = "Shading", SubtypeProperty = "ShadingType", SubtypeValue = "2")]
internal class c_xn : c_us
{
    public c_xn(c_ip contentManager) : base(contentManager)
    {
    }

    public override c_ve c_261fc154(c_b matrix, object[] components)
    {
        get_Coords().c_ed085ef9(0, out double x0);
        get_Coords().c_ed085ef9(1, out double y0);
        get_Coords().c_ed085ef9(2, out double x1);
        get_Coords().c_ed085ef9(3, out double y1);
        get_Domain().c_ed085ef9(0, out double t0);
        get_Domain().c_ed085ef9(1, out double t1);
        get_Extend().c_6ef1543(0, out bool extendStart);
        get_Extend().c_6ef1543(1, out bool extendEnd);
        System.Nullable<ComponentPro.Drawing.Rect> bounds = null;
        if (get_BoundingBox() != null)
        {
            bounds = get_BoundingBox().c_6a8144d3();
        }

        c_xy gradient = new c_xy(c_9234bf57(t0), c_9234bf57(t1), new ComponentPro.Drawing.Point(x0, y0), new ComponentPro.Drawing.Point(x1, y1), extendStart, extendEnd, c_a216c2c8(), matrix, bounds);
        // Stops are spaced by the line length passed through the matrix's c_65aaba64, three per
        // unit. If that returns 100, the step is 1/300 and Domain [0, 1] gets about 299 stops. A
        // result of 0 makes the step infinite, and no stops are added.
        double length = c_hb.c_3e197b28(new ComponentPro.Drawing.Point(x0, y0), new ComponentPro.Drawing.Point(x1, y1));
        double step = 1d / (matrix.c_65aaba64(length) * 3d);
        gradient.set_GradientStops(CreateGradientStops(t0, t1, step));
        return gradient;
    }

    /// <summary>
    /// Stops lie strictly between start and end because the end colors go to the constructor. An
    /// end that is not above start gives no stops, and t grows by repeated addition.
    /// </summary>
    private c_fg[] CreateGradientStops(double start, double end, double step)
    {
        System.Collections.Generic.List<c_fg> stops = new System.Collections.Generic.List<c_fg>();
        for (double t = start + step; t < end; t += step)
        {
            stops.Add(new c_fg(c_9234bf57(t), t));
        }

        return stops.ToArray();
    }
}
