/// <summary>
/// Single-component gray color space. Each conversion goes to the gray helpers in c_qu, and brushes
/// are c_qz wrappers around the converted color.
/// </summary>
internal class c_vz : c_qu
{
    public c_vz(c_ip manager) : base(manager)
    {
    }

    public override int Components
    {
        get
        {
            return 1;
        }
    }

    public override ComponentPro.Documents.Filters.ColorSpace Type
    {
        get
        {
            return ComponentPro.Documents.Filters.ColorSpace.Gray;
        }
    }

    public override c_cx c_9234bf57(object[] values)
    {
        return c_qu.c_b93b76b3(values);
    }

    public override c_cx c_9234bf57(byte[] data, int offset)
    {
        return c_qu.c_b93b76b3(data, offset);
    }

    public override c_cx[] c_3b1f3bdb(c_ym image, byte[] data)
    {
        return c_qu.c_c6e6b373(image, data);
    }

    public override c_ff c_d2cda326(c_sh context, object[] values)
    {
        // Each call builds a new c_qz from the object-array conversion; the context is not
        // consulted.
        return new c_qz(c_9234bf57(values));
    }
}
