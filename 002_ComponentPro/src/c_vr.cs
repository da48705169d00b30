/// <summary>
/// Converter adding nothing to c_qx; c_hk exposes it as its dictionary converter.
/// </summary>
internal class c_vr : c_qx
{
}
