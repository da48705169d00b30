/// <summary>
/// A multiple master Type 1 font, read as a Type 1 font (its default instance).
/// </summary>
[c_hf(TypeName = "Font", SubtypeProperty = "Subtype", SubtypeValue = "MMType1")]
internal class c_yq : c_yj
{
	public c_yq(c_ip context) : base(context)
	{
	}
}
