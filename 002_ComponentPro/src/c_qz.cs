/// <summary>
/// A solid colour paint.
/// </summary>
internal class c_qz : c_ff
{
	private readonly c_cx color;

	public c_qz(c_cx color)
	{
		this.color = color;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_cx get_Color()
	{
		return color;
	}
}
