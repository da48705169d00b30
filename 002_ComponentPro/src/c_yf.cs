/// <summary>
/// Turns a destination given as a dictionary or an array into a c_sg. A name or a string is instead
/// passed to DocumentCatalog.c_68bac595, which returns the result.
/// </summary>
internal class c_yf : c_vb
{
    protected override object c_8b38aca0(System.Type type, c_ip manager, c_id dictionary)
    {
        // A dictionary is unwrapped to its D entry, which goes back through this same converter.
        return dictionary.c_d94be03d<c_sg>("D", (c_fc) c_hk.get_DestinationConverter());
    }

    protected override object c_f59ab738(System.Type type, c_ip manager, c_ia array)
    {
        c_sg destination = new c_sg(manager);
        destination.c_19c1ef09(array);
        return destination;
    }

    protected override object c_ab7efa77(System.Type type, c_ip manager, c_if name)
    {
        return manager.DocumentCatalog.c_68bac595(name);
    }

    protected override object c_91ab9007(System.Type type, c_ip manager, c_ih text)
    {
        return manager.DocumentCatalog.c_68bac595(text);
    }
}
