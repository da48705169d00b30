/// <summary>
/// The descriptor of a typed object's property (name, required, inheritable, state): the
/// library's PropertyDescriptor under the name its object model uses.
/// </summary>
internal class c_hh : ComponentPro.PdfInspector.PropertyDescriptor
{
	public c_hh()
	{
	}

	public c_hh(string name) : base(name)
	{
	}

	public c_hh(string name, bool required) : base(name, required)
	{
	}
}
