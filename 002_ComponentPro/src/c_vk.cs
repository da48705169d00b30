/// <summary>
/// GoTo action whose required D entry is read into a c_sg through the destination converter from
/// c_hk.
/// </summary>
internal class c_vk : c_ro
{
	private readonly c_hd<c_sg> destination;

	public c_vk (c_ip context) : base (context)
	{
		c_hh descriptor = new c_hh ();
		descriptor.Name = "D";
		descriptor.IsRequired = true;

		destination = this.c_c97d065a <c_sg> (descriptor, c_hk.get_DestinationConverter ());
	}

	public c_sg get_Destination ()
	{
		return destination.c_68a4ba03 ();
	}

	public void set_Destination (c_sg value)
	{
		destination.c_68a4bc57 (value);
	}
}
