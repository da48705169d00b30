/// <summary>
/// A CMap stream (ToUnicode or an embedded encoding CMap); UseCMap is the CMap it builds on.
/// Its data is read by reference through the content manager (CMapParser).
/// </summary>
internal class c_vw : c_rq
{
	private readonly c_he<c_vw> useCMap;

	public c_vw(c_ip contentManager) : base(contentManager)
	{
		useCMap = this.c_77d66aad<c_vw>(new c_hh("UseCMap"), c_hk.get_CMapStreamConverter());
	}

	public c_vw UseCMap
	{
		get { return useCMap.c_68a4ba03(); }
	}

	public c_hz Reference
	{
		get { return get_Reference(); }
	}
}
