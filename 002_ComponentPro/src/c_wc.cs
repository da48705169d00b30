/// <summary>
/// Profile dictionary with a required N entry. From N it lazily derives and caches an alternate
/// gray, RGB or CMYK color space.
/// </summary>
internal class c_wc : c_rq
{
    private readonly c_hd<c_ie> n;
    private c_qu alternate;
    public c_wc(c_ip manager) : base(manager)
    {
        c_hh nProperty = new c_hh();
        nProperty.Name = "N";
        nProperty.IsRequired = true;
        n = this.c_3b47f1bf<c_ie>(nProperty);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_qu get_Alternate()
    {
        if (alternate == null)
        {
            // The alternate is built on the first request and then kept, so a later set_N does not
            // replace an alternate already cached.
            alternate = CreateAlternate();
        }

        return alternate;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ie get_N()
    {
        return n.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_N(c_ie value)
    {
        n.c_68a4bc57(value);
    }

    private c_qu CreateAlternate()
    {
        switch (get_N().get_Value())
        {
            case 1:
                return new c_vz(get_ContentManager());
            case 3:
                return new c_wa(get_ContentManager());
            case 4:
                return new c_vy(get_ContentManager());
            default:
                // An N other than 1, 3 or 4, such as 2, throws NotSupportedException. Nothing is
                // cached in that case, so every later request throws again.
                throw new System.NotSupportedException();
        }
    }
}
