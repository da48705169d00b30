/// <summary>
/// Indexed color space. A color index is clamped to the range 0 to HiVal and selects a run of bytes
/// in the lookup table, which the base space then turns into a color. c_bad74a34 fills Base, HiVal
/// and Lookup from the array form; until Base and Lookup are set, every lookup gives transparent.
/// </summary>
internal class c_wd : c_qu
{
    private c_qu baseSpace = null;
    private int hiVal = 0;
    private c_qs lookup = null;
    public c_wd(c_ip manager) : base(manager)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_qu get_Base()
    {
        return baseSpace;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Base(c_qu value)
    {
        baseSpace = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int get_HiVal()
    {
        return hiVal;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_HiVal(int value)
    {
        hiVal = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_qs get_Lookup()
    {
        return lookup;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Lookup(c_qs value)
    {
        lookup = value;
    }

    public override c_ff DefaultBrush
    {
        get
        {
            return get_Base().DefaultBrush;
        }
    }

    public override ComponentPro.Documents.Filters.ColorSpace Type
    {
        get
        {
            return ComponentPro.Documents.Filters.ColorSpace.Indexed;
        }
    }

    public override int Components
    {
        get
        {
            return 1;
        }
    }

    public c_cx c_9234bf57(int index)
    {
        if (get_Base() == null || get_Lookup() == null)
        {
            return c_cx.get_Transparent();
        }

        // Out-of-range indices are clamped rather than rejected. With HiVal 255, an index of 300
        // reads entry 255, and an index of -4 reads entry 0.
        if (index < 0)
        {
            index = 0;
        }

        if (index > get_HiVal())
        {
            index = get_HiVal();
        }

        c_qu effectiveBase = GetEffectiveBase();
        // Each entry spans one byte per base component. With an RGB base, index 5 starts at byte
        // 15 and covers bytes 15 to 17.
        return effectiveBase.c_9234bf57(get_Lookup().get_Data(), index * effectiveBase.Components);
    }

    public void c_bad74a34(c_ia array)
    {
        // Array positions 1, 2 and 3 hold the base space, the highest index and the lookup table;
        // position 0 is not read here.
        set_Base(array.c_d94be03d<c_qu>(1, (c_fc) c_hk.get_ColorSpaceConverter()));
        int highest;
        array.c_1f5be4ff(2, out highest);
        set_HiVal(highest);
        set_Lookup(array.c_d94be03d<c_qs>(3, (c_fc) c_hk.get_LookupConverter()));
        set_IsLoaded(true);
    }

    public override c_cx c_9234bf57(object[] values)
    {
        int index;
        // Only the last value is taken as the index, and earlier values are ignored.
        c_hb.c_50fab639(values[values.Length - 1], out index);
        return c_9234bf57(index);
    }

    public override c_cx c_9234bf57(byte[] data, int offset)
    {
        throw new System.NotSupportedException("This method is not supported.");
    }

    public override c_cx[] c_3b1f3bdb(c_ym image, byte[] data)
    {
        return c_qu.c_4941eb56(image, this, data);
    }

    public override c_ff c_d2cda326(c_sh context, object[] values)
    {
        return new c_qz(c_9234bf57(values));
    }

    private c_qu GetEffectiveBase()
    {
        c_qu result = get_Base();
        c_wb iccBased = result as c_wb;
        
        if (iccBased != null)
        {
            // An ICC-based base is replaced by its profile's alternate, so the component count and
            // the byte conversion come from that gray, RGB or CMYK space.
            result = iccBased.get_Profile().get_Alternate();
        }

        return result;
    }
}
