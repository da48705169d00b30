/// <summary>
/// An XObject: a stream object named in a Resources XObject dictionary. Its data is read later
/// through the content manager by its reference.
/// </summary>
internal abstract class c_wp : c_rq
{
	private c_ic stream;

	public c_wp(c_ip contentManager) : base(contentManager)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_ic get_Stream()
	{
		return stream;
	}

	public override void c_19c1ef09(c_ic value)
	{
		stream = value;
		base.c_19c1ef09(value);
	}
}
