/// <summary>
/// ICC-based color space. Its component count, type, color conversions and brushes all come from
/// the alternate space of its Profile, which c_wc derives from the profile's N value.
/// </summary>
internal class c_wb : c_qu
{
    private readonly c_he<c_wc> profile;
    public c_wb(c_ip manager) : base(manager)
    {
        c_hh profileProperty = new c_hh();
        profileProperty.Name = "Profile";
        profile = this.c_289ccf4d<c_wc>(profileProperty);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_wc get_Profile()
    {
        return profile.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Profile(c_wc value)
    {
        profile.c_68a4bc57(value);
    }

    public override int Components
    {
        get
        {
            // Each member asks the profile for its alternate on every call. c_wc caches that
            // alternate, so repeated calls reuse one instance. For example, a profile with N of 3
            // makes this space report 3 components and the RGB type.
            return get_Profile().get_Alternate().Components;
        }
    }

    public override ComponentPro.Documents.Filters.ColorSpace Type
    {
        get
        {
            return get_Profile().get_Alternate().Type;
        }
    }

    public override c_cx c_9234bf57(object[] values)
    {
        return get_Profile().get_Alternate().c_9234bf57(values);
    }

    public override c_cx c_9234bf57(byte[] data, int offset)
    {
        return get_Profile().get_Alternate().c_9234bf57(data, offset);
    }

    public override c_cx[] c_3b1f3bdb(c_ym image, byte[] data)
    {
        return get_Profile().get_Alternate().c_3b1f3bdb(image, data);
    }

    public override c_ff c_d2cda326(c_sh context, object[] values)
    {
        return get_Profile().get_Alternate().c_d2cda326(context, values);
    }
}
