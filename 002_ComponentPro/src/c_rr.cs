internal class c_rr : c_fa
{
	private readonly c_he<c_rs> dests;

	public c_rr (c_ip context) : base (context)
	{
		c_hh descriptor = new c_hh ();
		descriptor.set_Name ("Dests");

		// The Dests entry holds the root node of a name tree.
		dests = this.c_289ccf4d <c_rs> (descriptor);
	}

	public c_rs get_Dests ()
	{
		return dests.c_68a4ba03 ();
	}

	public void set_Dests (c_rs value)
	{
		dests.c_68a4bc57 (value);
	}
}
