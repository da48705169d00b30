/// <summary>
/// Holds raw bytes taken from a c_ic stream's data or from a c_ih value, trying the stream case
/// first. In either case the base load runs afterwards, so the reference is still recorded.
/// </summary>
internal class c_qs : c_fa
{
    private byte[] data;

    public c_qs(c_ip contentManager) : base(contentManager)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public byte[] get_Data()
    {
        return data;
    }

    public void c_19c1ef09(c_ic stream)
    {
        data = stream.get_Data();
    }

    public void c_19c1ef09(c_ih value)
    {
        data = value.get_Value();
    }

    public override void c_19c1ef09(c_sj obj)
    {
        c_ic stream = obj.get_Value() as c_ic;
        if (stream != null)
        {
            c_19c1ef09(stream);
        }
        else
        {
            c_ih value = obj.get_Value() as c_ih;
            if (value != null)
            {
                c_19c1ef09(value);
            }
        }

        base.c_19c1ef09(obj);
    }
}
