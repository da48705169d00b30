/// <summary>
/// Subclass of c_ro, the type that c_vv keeps under its A key. It adds a required URI string, which
/// get_Uri and set_Uri read and write through a single accessor.
/// </summary>
internal class c_vu : c_ro
{
    private readonly c_hd<c_ih> uri;
    public c_vu(c_ip manager) : base(manager)
    {
        c_hh uriProperty = new c_hh();
        uriProperty.Name = "URI";
        uriProperty.IsRequired = true;
        uri = this.c_3b47f1bf<c_ih>(uriProperty);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ih get_Uri()
    {
        return uri.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Uri(c_ih value)
    {
        uri.c_68a4bc57(value);
    }
}
