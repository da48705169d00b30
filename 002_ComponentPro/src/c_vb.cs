/// <summary>
/// Base of the converters that take indirect references themselves: the referenced object is
/// loaded and its value converted.
/// </summary>
internal abstract class c_vb : c_fc
{
	[System.Runtime.CompilerServices.SpecialName]
	public override bool get_HandlesIndirectReference()
	{
		return true;
	}
}
