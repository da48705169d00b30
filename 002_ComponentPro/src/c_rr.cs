/// <summary>
/// The catalog's Names dictionary; Dests is the name tree of named destinations.
/// </summary>
internal class c_rr : c_fa
{
	private readonly c_he<c_rs> dests;

	public c_rr(c_ip contentManager) : base(contentManager)
	{
		dests = this.c_289ccf4d<c_rs>(new c_hh("Dests"));
	}

	public c_rs Dests
	{
		get { return dests.c_68a4ba03(); }
	}
}
