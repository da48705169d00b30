/// <summary>
/// A reference whose value is a stream first goes through the stream overload, then through the
/// base reference load.
/// </summary>
internal class c_rq : c_fa
{
	public c_rq (c_ip context) : base (context)
	{}

	public virtual void c_19c1ef09 (c_ic stream)
	{
		c_19c1ef09 (stream.get_Dictionary ());
	}

	public override void c_19c1ef09 (c_sj reference)
	{
		c_ic stream = reference.get_Value () as c_ic;
		if (stream != null)
		{
			c_19c1ef09 (stream);
		}

		base.c_19c1ef09 (reference);
	}
}
