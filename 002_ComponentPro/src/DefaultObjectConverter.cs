/// <summary>
/// Overrides nothing, so every conversion uses c_vb's inherited behavior unchanged.
/// </summary>
internal class DefaultObjectConverter : c_vb {
    public DefaultObjectConverter() {
    }
}
