/// <summary>
/// Shading: a dictionary or stream loaded into the requested shading type by the base converter.
/// </summary>
internal class c_xw : c_vb
{
}
