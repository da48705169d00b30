/// <summary>
/// Holds one shared instance of each converter type and hands it out through static getters, so
/// every caller asking for a given converter receives the same object. The static constructor
/// builds all of them once, before any getter can return, and the readonly fields are not
/// reassigned afterwards. Any state a converter keeps is therefore shared by every object that
/// registers it. For example, c_vv uses the action and destination converters for its A and Dest
/// keys, c_we uses the encrypt converter for Encrypt, and c_wd uses the color space and lookup
/// converters.
/// </summary>
internal static class c_hk
{
    /// <summary>
    /// Returned by get_IndirectReferenceToPdfObjectConverter, whose name differs from this field's;
    /// like every field here it is set only in the static constructor.
    /// </summary>
    private static readonly c_hl indirectReferenceConverter;
    private static readonly c_yg encryptConverter;
    private static readonly c_vr dictionaryConverter;
    private static readonly c_ye colorSpaceConverter;
    private static readonly c_xu patternConverter;
    private static readonly c_xw shadingConverter;
    private static readonly c_vo contentsConverter;
    private static readonly c_ya cidFontConverter;
    private static readonly c_yb cidToGidMapConverter;
    private static readonly c_vp encodingConverter;
    private static readonly c_va cmapStreamConverter;
    private static readonly c_vt realConverter;
    private static readonly c_vs intConverter;
    private static readonly c_vq boolConverter;
    private static readonly c_vc nameConverter;
    private static readonly c_yf destinationConverter;
    private static readonly c_yc actionConverter;
    private static readonly c_yd annotConverter;
    private static readonly c_xs functionConverter;
    private static readonly c_xr fontConverter;
    private static readonly c_xx xObjectConverter;
    private static readonly c_xt lookupConverter;
    private static readonly c_xq filtersConverter;
    private static readonly c_xp decodeParametersConverter;
    private static readonly c_vd stringConverter;

    /// <summary>
    /// Runs once, before the first use of any member of c_hk, and creates each converter with its
    /// parameterless constructor.
    /// </summary>
    static c_hk()
    {
        indirectReferenceConverter = new c_hl();
        dictionaryConverter = new c_vr();
        colorSpaceConverter = new c_ye();
        contentsConverter = new c_vo();
        encodingConverter = new c_vp();
        cmapStreamConverter = new c_va();
        realConverter = new c_vt();
        intConverter = new c_vs();
        boolConverter = new c_vq();
        destinationConverter = new c_yf();
        annotConverter = new c_yd();
        actionConverter = new c_yc();
        encryptConverter = new c_yg();
        cidFontConverter = new c_ya();
        cidToGidMapConverter = new c_yb();
        nameConverter = new c_vc();
        patternConverter = new c_xu();
        shadingConverter = new c_xw();
        functionConverter = new c_xs();
        fontConverter = new c_xr();
        xObjectConverter = new c_xx();
        lookupConverter = new c_xt();
        filtersConverter = new c_xq();
        decodeParametersConverter = new c_xp();
        stringConverter = new c_vd();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_vd get_PdfStringConverter()
    {
        return stringConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_xs get_FunctionConverter()
    {
        return functionConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_yd get_AnnotConverter()
    {
        return annotConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_yc get_ActionConverter()
    {
        // c_vv registers this converter for the A key of link annotations.
        return actionConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_yf get_DestinationConverter()
    {
        // c_vv uses this for Dest. c_yf also uses it when a destination dictionary wraps its
        // target under D, so the nested value goes back through this same instance.
        return destinationConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_vc get_PdfNameConverter()
    {
        return nameConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_vq get_PdfBoolConverter()
    {
        // c_vq, c_vs and c_vt return a value unchanged when it already has their wrapper type, and
        // otherwise parse it through c_hb and wrap the result.
        return boolConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_vs get_PdfIntConverter()
    {
        return intConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_vt get_PdfRealConverter()
    {
        return realConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_yb get_CidToGidMapConverter()
    {
        return cidToGidMapConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_va get_CMapStreamConverter()
    {
        return cmapStreamConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_vp get_EncodingConverter()
    {
        // c_vp turns a name into a new c_sd loaded from that name.
        return encodingConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_ya get_CIDFontConverter()
    {
        return cidFontConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_vo get_ContentsConverter()
    {
        return contentsConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_xw get_ShadingConverter()
    {
        return shadingConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_xu get_PatternConverter()
    {
        return patternConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_ye get_ColorSpaceConverter()
    {
        // c_wd reads the base space of an indexed color space, at array position 1, through this
        // converter.
        return colorSpaceConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_vr get_PdfDictionaryToPdfObjectConverter()
    {
        // Returns the c_vr instance, which adds nothing to c_qx, even though the getter name
        // speaks of dictionaries.
        return dictionaryConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_yg get_EncryptConverter()
    {
        // c_we registers this converter for its Encrypt key, and c_yg caches what it builds per
        // indirect reference in the manager.
        return encryptConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_xr get_FontConverter()
    {
        return fontConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_xx get_XObjectConverter()
    {
        return xObjectConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_xt get_LookupConverter()
    {
        // c_wd reads the lookup table of an indexed color space, at array position 3, through this
        // converter.
        return lookupConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_xq get_FiltersConverter()
    {
        return filtersConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_xp get_DecodeParametersConverter()
    {
        return decodeParametersConverter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static c_hl get_IndirectReferenceToPdfObjectConverter()
    {
        return indirectReferenceConverter;
    }
}
