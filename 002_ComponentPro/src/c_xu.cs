/// <summary>
/// Pattern: a dictionary or stream loaded into the requested pattern type by the base converter.
/// </summary>
internal class c_xu : c_vb
{
}
