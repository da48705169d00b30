/// <summary>
/// Cross-reference stream that maps object numbers to entries and resolves them into objects.
/// c_7c1fedc5 decodes a stream's fixed-width binary records into the entries table, using that
/// stream's W, Index and Size. c_1ac20248 then looks up an object number and resolves it through
/// the content manager or through an object stream, which is loaded once and cached. Root, ID, Prev
/// and Encrypt are also exposed as properties.
/// </summary>
internal class c_we : c_rq
{
    /// <summary>
    /// Keyed by object number; a later record for the same number overwrites an earlier one.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, c_hy> entries;
    /// <summary>
    /// Decoded object streams, keyed by the object number of the stream itself and filled on first
    /// use by GetObjectStream.
    /// </summary>
    private readonly
        System.Collections.Generic.Dictionary<int, c_wn>
        objectStreams;
    private readonly c_he<c_ia> index;
    private readonly c_he<c_ia> w;
    private readonly c_hd<c_ie> size;
    private readonly c_hd<c_ie> prev;
    private readonly c_he<c_rz> root;
    private readonly c_he<c_ia> id;
    private readonly c_he<c_sa> encrypt;
    public c_we(c_ip manager) : base(manager)
    {
        entries = new System.Collections.Generic.Dictionary<int, c_hy>();
        objectStreams =
            new System.Collections.Generic.Dictionary
                <int, c_wn>();
        c_hh indexProperty = new c_hh();
        indexProperty.Name = "Index";
        index = this.c_289ccf4d<c_ia>(indexProperty);
        c_hh wProperty = new c_hh();
        wProperty.Name = "W";
        w = this.c_289ccf4d<c_ia>(wProperty);
        c_hh sizeProperty = new c_hh();
        sizeProperty.Name = "Size";
        size = this.c_3b47f1bf<c_ie>(sizeProperty);
        c_hh prevProperty = new c_hh();
        prevProperty.Name = "Prev";
        prev = this.c_3b47f1bf<c_ie>(prevProperty);
        c_hh rootProperty = new c_hh();
        rootProperty.Name = "Root";
        root = this.c_289ccf4d<c_rz>(rootProperty);
        c_hh idProperty = new c_hh();
        idProperty.Name = "ID";
        id = this.c_289ccf4d<c_ia>(idProperty);
        c_hh encryptProperty = new c_hh();
        encryptProperty.Name = "Encrypt";
        // Encrypt is the only key here registered with a converter, so its value goes through c_yg
        // and is cached per indirect reference.
        encrypt = this.c_77d66aad<c_sa>(encryptProperty, c_hk.get_EncryptConverter());
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_Index()
    {
        return index.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Index(c_ia value)
    {
        index.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_W()
    {
        return w.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_W(c_ia value)
    {
        w.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ie get_Size()
    {
        return size.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Size(c_ie value)
    {
        size.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ie get_Prev()
    {
        return prev.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Prev(c_ie value)
    {
        prev.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_rz get_Root()
    {
        return root.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Root(c_rz value)
    {
        root.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_ID()
    {
        return id.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_ID(c_ia value)
    {
        id.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_sa get_Encrypt()
    {
        return encrypt.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Encrypt(c_sa value)
    {
        encrypt.c_68a4bc57(value);
    }

    public c_sj c_1ac20248(c_hz reference, bool flag)
    {
        c_hy entry;

        // An unknown object number, or an entry whose type is the default value of c_fb, gives
        // null.
        if (!entries.TryGetValue(reference.get_ObjectNumber(), out entry) ||
            entry.get_Type() == default(c_fb))
        {
            return null;
        }

        c_sj result = ResolveEntry(entry, flag);
        // The result takes its numbers from the reference, so an object read out of an object
        // stream carries the caller's object and generation numbers.
        result.set_GenerationNumber(reference.get_GenerationNumber());
        result.set_ObjectNumber(reference.get_ObjectNumber());
        return result;
    }

    public void c_7c1fedc5(c_we stream, byte[] data)
    {
        int first, count, typeWidth;
        stream.get_W().c_1f5be4ff(0, out typeWidth);
        int secondWidth;
        stream.get_W().c_1f5be4ff(1, out secondWidth);
        int thirdWidth;
        stream.get_W().c_1f5be4ff(2, out thirdWidth);
        // Negative widths, and records longer than the whole buffer, stop decoding. The sum is
        // taken as a long so that three large widths cannot wrap around to a small int.
        if (typeWidth < 0 || secondWidth < 0 || thirdWidth < 0 ||
            (long) typeWidth + secondWidth + thirdWidth > data.Length)
        {
            return;
        }

        int entryLength = typeWidth + secondWidth + thirdWidth;
        byte[] buffer = new byte[entryLength];

        if (stream.get_Index() == null)
        {
            // Without Index, the records cover object numbers 0 to Size minus 1, in order.
            first = 0;
            count = stream.get_Size().get_Value();

            using (System.IO.MemoryStream reader = new System.IO.MemoryStream(data))
            {
                for (int n = 0; n < count; n++)
                {
                    // A short read at the end of the buffer skips that record, but the loop
                    // continues. With all widths zero, each zero-byte read counts as a complete
                    // record.
                    if (reader.Read(buffer, 0, entryLength) == entryLength)
                    {
                        SetEntry(first + n, stream.ParseEntry(buffer));
                    }
                }
            }
        }
        else
        {
            using (System.IO.MemoryStream reader = new System.IO.MemoryStream(data))
            {
                // Index holds pairs of a first object number and a count, read from one continuous
                // buffer. For example, [0 3 10 2] maps the first three records to objects 0, 1 and
                // 2 and the next two to objects 10 and 11.
                for (
                    int p = 0; p < stream.get_Index().get_Count(); p += 2)
                {
                    stream.get_Index().c_1f5be4ff(p, out first);
                    stream.get_Index().c_1f5be4ff(p + 1, out count);

                    for (int q = 0; q < count; q++)
                    {
                        if (reader.Read(buffer, 0, entryLength) == entryLength)
                        {
                            SetEntry(first + q, stream.ParseEntry(buffer));
                        }
                    }
                }
            }
        }
    }

    private c_wn GetObjectStream(int objectNumber, bool flag)
    {
        if (!objectStreams.ContainsKey(objectNumber))
        {
            // The stream's own object number must have an entry, otherwise the dictionary indexer
            // throws KeyNotFoundException.
            c_sj source = ResolveEntry(entries[objectNumber], flag);
            c_wn objectStream = new c_wn(get_ContentManager());
            objectStream.c_19c1ef09(source);
            objectStreams[objectNumber] = objectStream;
            return objectStream;
        }

        return objectStreams[objectNumber];
    }

    private c_sj ResolveEntry(c_hy entry, bool flag)
    {
        switch (entry.get_Type())
        {
            case c_fb.b:
                return get_ContentManager().c_1ac20248(entry.get_Field2(), flag);
            case c_fb.c:
                // Field2 names the object stream that holds the object, and Field3 is passed to
                // that stream to pick the object inside it.
                c_wn objectStream = GetObjectStream((int) entry.get_Field2(), flag);
                return objectStream.c_1ac20248(entry.get_Field3());
            default:
                return null;
        }
    }

    private void SetEntry(int objectNumber, c_hy entry)
    {
        entries[objectNumber] = entry;
    }

    private c_hy ParseEntry(byte[] buffer)
    {
        int position = 0;
        int typeWidth;
        // The widths come from the instance this method runs on; c_7c1fedc5 calls it on the stream
        // argument, whose W it has already checked.
        get_W().c_1f5be4ff(0, out typeWidth);
        int secondWidth;
        get_W().c_1f5be4ff(1, out secondWidth);
        int thirdWidth;
        get_W().c_1f5be4ff(2, out thirdWidth);
        c_hy entry = new c_hy();
        // A type width of zero means the record has no type bytes, and the type defaults to
        // c_fb.b, the type resolved through the content manager.
        entry.set_Type(typeWidth == 0 ? c_fb.b : (c_fb) c_gy.c_f9dcbef7(buffer, position, typeWidth));
        position += typeWidth;
        // Each field is read from the bytes after the previous one. With W of [1 2 1], the type
        // comes from byte 0, Field2 from bytes 1 and 2, and Field3 from byte 3.
        entry.set_Field2(c_gy.c_f9dcbef7(buffer, position, secondWidth));
        position += secondWidth;
        entry.set_Field3(c_gy.c_f9dcbef7(buffer, position, thirdWidth));
        return entry;
    }
}
