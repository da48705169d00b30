/// <summary>
/// A filling that pairs a c_wz element with a bounding rectangle, both fixed at construction. The
/// base c_qy receives the transform. CreateCopy builds a new instance from the same element,
/// bounding box and transform.
/// </summary>
internal class ElementFilling : c_qy {
    private readonly c_wz element;
    private readonly ComponentPro.Drawing.Rect boundingBox;
    public ElementFilling(c_wz element, ComponentPro.Drawing.Rect boundingBox, c_b transform) : base(transform) {
        this.element = element;
        this.boundingBox = boundingBox;
    }
    public c_wz Element {
        get {
            return element;
        }
    }
    public ComponentPro.Drawing.Rect BoundingBox {
        get {
            return boundingBox;
        }
    }
    public override Filling CreateCopy() {
        return new ElementFilling(element, boundingBox, Transform);
    }
}
