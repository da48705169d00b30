/// <summary>
/// A gradient filling with no state of its own: every constructor argument goes to GradientFilling,
/// and CreateInstance rebuilds an equal instance from the base properties before CreateCopy
/// attaches the stops.
/// </summary>
internal class AxialGradientFilling : GradientFilling {
    public AxialGradientFilling(c_cx startColor, c_cx endColor, ComponentPro.Drawing.Point startPoint, ComponentPro.Drawing.Point endPoint, bool extendBefore, bool extendAfter, System.Nullable<c_cx> background, c_b transform, System.Nullable<ComponentPro.Drawing.Rect> boundingBox) : base(startColor, endColor, startPoint, endPoint, extendBefore, extendAfter, background, transform, boundingBox) {
    }
    protected override GradientFilling CreateInstance() {
        return new AxialGradientFilling(StartColor, EndColor, StartPoint, EndPoint, ExtendBefore, ExtendAfter, Background, Transform, BoundingBox);
    }
}
