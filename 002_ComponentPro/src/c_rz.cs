/// <summary>
/// The document catalog (PdfCatalog) under the name the reader uses; c_68bac595 finds a named
/// destination.
/// </summary>
internal class c_rz : PdfCatalog
{
	public c_rz(c_ip document) : base(document)
	{
	}

	public c_sg c_68bac595(c_if name)
	{
		return FindDestination(name);
	}

	public c_sg c_68bac595(c_ih name)
	{
		return FindDestination(name);
	}
}
