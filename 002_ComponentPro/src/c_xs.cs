/// <summary>
/// Function: a stream (types 0 and 4) or a dictionary (types 2 and 3) loaded into the requested
/// function type by the base converter.
/// </summary>
internal class c_xs : c_vb
{
}
