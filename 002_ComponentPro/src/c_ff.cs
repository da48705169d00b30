/// <summary>
/// A paint for filling or stroking (solid colour, pattern or shading).
/// </summary>
internal abstract class c_ff
{
}
