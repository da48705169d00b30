/// <summary>
/// Base for fillings: holds a settable alpha byte that starts at 255, and makes each subclass
/// provide its own copy through CreateCopy.
/// </summary>
internal abstract class Filling : c_ff {

    private byte alphaConstant;
    public byte AlphaConstant {
        get {
            return alphaConstant;
        }
        set {
            alphaConstant = value;
        }
    }
    public Filling() {
        AlphaConstant = 255;
    }
    public abstract Filling CreateCopy();
}
