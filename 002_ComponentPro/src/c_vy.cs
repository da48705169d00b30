/// <summary>
/// CMYK color space with four components. Its color and image conversions go to shared helpers in
/// c_qu, and its default brush is solid black.
/// </summary>
internal class c_vy : c_qu
{
    public c_vy(c_ip manager) : base(manager)
    {
    }

    public override c_ff DefaultBrush
    {
        get
        {
            // Each read builds a new c_qz, so no brush instance is handed out twice.
            return new c_qz(c_cx.get_Black());
        }
    }

    public override int Components
    {
        get
        {
            return 4;
        }
    }

    public override ComponentPro.Documents.Filters.ColorSpace Type
    {
        get
        {
            return ComponentPro.Documents.Filters.ColorSpace.CMYK;
        }
    }

    public override c_cx c_9234bf57(object[] values)
    {
        return c_qu.c_410dae2(values);
    }

    public override c_cx c_9234bf57(byte[] data, int offset)
    {
        return c_qu.c_410dae2(data, offset);
    }

    public override c_cx[] c_3b1f3bdb(c_ym image, byte[] data)
    {
        return c_qu.c_eea990c4(image, data);
    }

    public override c_ff c_d2cda326(c_sh context, object[] values)
    {
        // Wraps the color converted from values in a new c_qz; the context argument plays no part
        // in the result.
        return new c_qz(c_9234bf57(values));
    }
}
