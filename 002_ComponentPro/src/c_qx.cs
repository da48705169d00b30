/// <summary>
/// Base of the converters of direct values: indirect references are resolved before the value
/// reaches them.
/// </summary>
internal abstract class c_qx : c_fc
{
}
