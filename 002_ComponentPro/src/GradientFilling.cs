/// <summary>
/// Shared base for gradient fillings. It stores the start and end colors and points, the two extend
/// flags, and the optional background and bounding box, all readonly, and passes the transform to
/// c_qy. The stop array is the only mutable state: it is assigned after construction and is null
/// until then. CreateCopy works as a template: it first calls the subclass's CreateInstance, which
/// must rebuild an instance from every constructor value, and then attaches the stops itself. A
/// field that CreateInstance leaves out is lost in copies. The GradientStops getter returns the
/// live array, so replacing its elements changes this filling's stops.
/// </summary>
internal abstract class GradientFilling : c_qy {
    private readonly ComponentPro.Drawing.Point startPoint;
    public ComponentPro.Drawing.Point StartPoint {
        get {
            return startPoint;
        }
    }
    private readonly ComponentPro.Drawing.Point endPoint;
    public ComponentPro.Drawing.Point EndPoint {
        get {
            return endPoint;
        }
    }
    private readonly c_cx startColor;
    public c_cx StartColor {
        get {
            return startColor;
        }
    }
    private readonly c_cx endColor;
    public c_cx EndColor {
        get {
            return endColor;
        }
    }
    private readonly bool extendBefore;
    public bool ExtendBefore {
        get {
            return extendBefore;
        }
    }
    private readonly bool extendAfter;
    public bool ExtendAfter {
        get {
            return extendAfter;
        }
    }
    private GradientFillingStop[] gradientStops;
    public GradientFillingStop[] GradientStops {
        get {
            return gradientStops;
        }
        set {
            gradientStops = value;
        }
    }
    private readonly System.Nullable<c_cx> background;
    public System.Nullable<c_cx> Background {
        get {
            return background;
        }
    }
    private readonly System.Nullable<ComponentPro.Drawing.Rect> boundingBox;
    public System.Nullable<ComponentPro.Drawing.Rect> BoundingBox {
        get {
            return boundingBox;
        }
    }
    public GradientFilling(c_cx startColor, c_cx endColor, ComponentPro.Drawing.Point startPoint, ComponentPro.Drawing.Point endPoint, bool extendBefore, bool extendAfter, System.Nullable<c_cx> background, c_b transform, System.Nullable<ComponentPro.Drawing.Rect> boundingBox) : base(transform) {
        this.startColor = startColor;
        this.endColor = endColor;
        this.startPoint = startPoint;
        this.endPoint = endPoint;
        this.extendBefore = extendBefore;
        this.extendAfter = extendAfter;
        this.background = background;
        this.boundingBox = boundingBox;
    }
    public override Filling CreateCopy() {
        GradientFilling copy = CreateInstance();
        // If no stops were ever assigned, the copy keeps them null as well. Because each stop is
        // an immutable struct, the shallow array copy fully separates the copy's stops from the
        // original's.
        copy.GradientStops = GradientStops == null ? null : (GradientFillingStop[]) GradientStops.Clone();
        return copy;
    }
    protected abstract GradientFilling CreateInstance();
}
