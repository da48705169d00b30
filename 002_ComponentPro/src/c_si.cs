/// <summary>
/// The trailer dictionary: Root (the catalog), Encrypt, ID, Size and Prev.
/// </summary>
internal class c_si : c_fa
{
	private readonly c_he<c_rz> root;

	private readonly c_he<c_sa> encrypt;

	private readonly c_he<c_ia> id;

	private readonly c_hd<c_ie> size;

	private readonly c_hd<c_ie> prev;

	public c_si(c_ip manager) : base(manager)
	{
		root = this.c_289ccf4d<c_rz>(new c_hh("Root", true));
		// Encrypt is read through its own converter, so it comes back as a c_sa rather than a
		// plain dictionary.
		encrypt = this.c_77d66aad<c_sa>(new c_hh("Encrypt"), c_hk.get_EncryptConverter());
		id = this.c_289ccf4d<c_ia>(new c_hh("ID"));
		// Size and Prev are numbers, so they are held through c_3b47f1bf rather than as
		// dictionaries.
		size = this.c_3b47f1bf<c_ie>(new c_hh("Size", true));
		prev = this.c_3b47f1bf<c_ie>(new c_hh("Prev"));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_rz get_Root()
	{
		return root.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_sa get_Encrypt()
	{
		return encrypt.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_ia get_ID()
	{
		return id.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_ie get_Size()
	{
		return size.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_ie get_Prev()
	{
		return prev.c_68a4ba03();
	}
}
