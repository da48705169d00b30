/// <summary>
/// An immutable pairing of a color with a double offset; the constructor accepts any offset without
/// a range check.
/// </summary>
internal struct GradientFillingStop {

    private readonly c_cx color;
    public c_cx Color {
        get {
            return color;
        }
    }
    private readonly double offset;
    public double Offset {
        get {
            return offset;
        }
    }
    public GradientFillingStop(c_cx color, double offset) {
        this.color = color;
        this.offset = offset;
    }
}
