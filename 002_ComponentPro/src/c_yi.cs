/// <summary>
/// Three-component RGB color space under c_vx. Its conversions go to the same c_qu RGB helpers that
/// c_wa uses, and its brushes are c_qz wrappers.
/// </summary>
internal class c_yi : c_vx
{
    public c_yi(c_ip manager) : base(manager)
    {
    }

    public override int Components
    {
        get
        {
            return 3;
        }
    }

    public override ComponentPro.Documents.Filters.ColorSpace Type
    {
        get
        {
            return ComponentPro.Documents.Filters.ColorSpace.RGB;
        }
    }

    public override c_cx c_9234bf57(object[] values)
    {
        return c_qu.c_f0c9f664(values);
    }

    public override c_cx c_9234bf57(byte[] data, int offset)
    {
        return c_qu.c_f0c9f664(data, offset);
    }

    public override c_cx[] c_3b1f3bdb(c_ym image, byte[] data)
    {
        return c_qu.c_50ea4bbd(image, data);
    }

    public override c_ff c_d2cda326(c_sh context, object[] values)
    {
        // Each call builds a new c_qz from the color converted from values; the context is not
        // consulted.
        return new c_qz(c_9234bf57(values));
    }
}
