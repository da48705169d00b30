/// <summary>
/// A gradient filling that adds two doubles, radius1 and radius2 (exposed as Proius1 and Proius2),
/// and a step value to the shared GradientFilling state. The constructor takes the two radii
/// between the end point and the extend flags, and takes step last. CreateInstance passes every
/// value back in that same order, so a copy keeps the radii, step and base fields. CreateCopy then
/// attaches the stops afterwards.
/// </summary>
internal class RadialGradientFilling : GradientFilling {

    private readonly double radius1;
    public double Proius1 {
        get {
            return radius1;
        }
    }
    private readonly double radius2;
    public double Proius2 {
        get {
            return radius2;
        }
    }
    public RadialGradientFilling(c_cx startColor, c_cx endColor, ComponentPro.Drawing.Point startPoint, ComponentPro.Drawing.Point endPoint, double proius1, double proius2, bool extendBefore, bool extendAfter, System.Nullable<c_cx> background, c_b transform, System.Nullable<ComponentPro.Drawing.Rect> boundingBox, double step) : base(startColor, endColor, startPoint, endPoint, extendBefore, extendAfter, background, transform, boundingBox) {
        radius1 = proius1;
        radius2 = proius2;
        this.step = step;
    }
    private readonly double step;
    public double Step {
        get {
            return step;
        }
    }
    protected override GradientFilling CreateInstance() {
        return new RadialGradientFilling(StartColor, EndColor, StartPoint, EndPoint, Proius1, Proius2, ExtendBefore, ExtendAfter, Background, Transform, BoundingBox, Step);
    }
}
