/// <summary>
/// A TrueType font: a simple font whose program (FontFile2) is a TrueType file.
/// </summary>
[c_hf(TypeName = "Font", SubtypeProperty = "Subtype", SubtypeValue = "TrueType")]
internal class c_yk : c_yj
{
	public c_yk(c_ip context) : base(context)
	{
	}
}
