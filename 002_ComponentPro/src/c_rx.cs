/// <summary>
/// Gathers the bytes of a content stream, or of an array of content streams, into one growing byte
/// list; get_Data returns it as a new array on each call.
/// </summary>
internal class c_rx : c_fa
{
    /// <summary>
    /// This list grows with every part that is loaded and is never cleared, so loading the same
    /// source twice appends its bytes again.
    /// </summary>
    private readonly System.Collections.Generic.List<byte> data;
    private c_ia array;
    public c_rx(c_ip manager) : base(manager)
    {
        data = new System.Collections.Generic.List<byte>();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public byte[] get_Data()
    {
        return data.ToArray();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_Array()
    {
        return array;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Array(c_ia value)
    {
        array = value;
    }

    public void c_f584e021(c_ic stream)
    {
        if (stream.get_Data() != null)
        {
            data.AddRange((System.Collections.Generic.IEnumerable<byte>) stream.get_Data());
            // parts of a content array are read as one stream, a line break between them
            data.Add((byte)'\n');
        }

        // The object is marked loaded even when the stream carried no data.
        set_IsLoaded(true);
    }

    public void c_19c1ef09(c_ia items)
    {
        c_sj resolved;

        foreach (object item in items)
        {
            // Only indirect references are resolved and loaded; any other array element is passed
            // over.
            if (item is c_hz)
            {
                resolved = get_ContentManager().c_d5123d2b((c_hz) item);
                c_19c1ef09(resolved);
            }
        }
    }

    public override void c_19c1ef09(c_sj source)
    {
        c_ic stream = source.get_Value() as c_ic;

        if (stream != null)
        {
            c_f584e021(stream);
        }
        else
        {
            c_ia items = source.get_Value() as c_ia;
            if (items != null)
            {
                c_19c1ef09(items);
            }
        }

        // The base loading step runs after this source's bytes have been appended.
        base.c_19c1ef09(source);
    }
}
