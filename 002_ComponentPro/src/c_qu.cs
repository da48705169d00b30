/// <summary>
/// Abstract base for color spaces. Static helpers accept long or short names (G, RGB, CMYK, I),
/// normalize them and build the matching subclass. An array form then sets up an ICC profile,
/// indexed or separation parameters, or a pattern's underlying space from the later elements. Image
/// helpers unpack samples with c_ir, pass each one to c_qv.c_5d8cec50 with the sample range and the
/// image's Decode pair, and produce one c_cx per pixel, row by row. Component helpers turn boxed
/// values or raw bytes into a c_cx for gray, RGB or CMYK.
/// </summary>
internal abstract class c_qu : c_fa
{
    private const string DeviceGrayName = "DeviceGray";

    private const string GrayShortName = "G";

    private const string DeviceRgbName = "DeviceRGB";

    private const string RgbShortName = "RGB";

    private const string DeviceCmykName = "DeviceCMYK";

    private const string CmykShortName = "CMYK";

    private const string CalGrayName = "CalGray";

    private const string CalRgbName = "CalRGB";

    private const string CalCmykName = "CalCMYK";

    private const string IccBasedName = "ICCBased";

    private const string IndexedName = "Indexed";

    private const string IndexedShortName = "I";

    private const string PatternName = "Pattern";

    private const string SeparationName = "Separation";

    /// <summary>
    /// Number of components per color; c_1ec5f69b sizes its array from it.
    /// </summary>
    public abstract int Components { get; }

    public abstract ComponentPro.Documents.Filters.ColorSpace Type { get; }

    public c_qu(c_ip contentManager) : base(contentManager)
    {
    }

    /// <summary>
    /// Unless a subclass overrides it, each read returns a new c_qz built from black.
    /// </summary>
    public virtual c_ff DefaultBrush
    {
        get
        {
            return new c_qz(c_cx.get_Black());
        }
    }

    /// <summary>
    /// The image's own Decode array wins. Otherwise the default comes from the color space type,
    /// which is null for any type other than gray, RGB, CMYK, indexed, ICC-based or separation.
    /// </summary>
    public static c_ia c_f7a7f7cb(c_ym image)
    {
        if (image.get_Decode() != null)
        {
            return image.get_Decode();
        }

        return GetDefaultDecode(image);
    }

    /// <summary>
    /// Every component gets the same boxed byte, so a three-component space with value 0 gives {0,
    /// 0, 0}.
    /// </summary>
    public static object[] c_1ec5f69b(c_qu colorSpace, byte value)
    {
        object[] components = new object[colorSpace.Components];
        for (int i = 0; i < colorSpace.Components; i++)
        {
            components[i] = value;
        }

        return components;
    }

    /// <summary>
    /// Accepts exactly the names c_69b345b1 can build, after short names are expanded. The match is
    /// case-sensitive, and a null name falls to default and returns false.
    /// </summary>
    public static bool c_7f72f394(string name)
    {
        switch (NormalizeName(name))
        {
            case DeviceGrayName:
            case DeviceRgbName:
            case DeviceCmykName:
            case CalCmykName:
            case CalGrayName:
            case CalRgbName:
            case IccBasedName:
            case IndexedName:
            case PatternName:
            case SeparationName:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// DeviceCMYK and CalCMYK both produce c_vy. An unknown name, including null, throws
    /// NotSupportedException.
    /// </summary>
    public static c_qu c_69b345b1(c_ip contentManager, string name)
    {
        switch (NormalizeName(name))
        {
            case DeviceGrayName:
                return new c_vz(contentManager);
            case DeviceRgbName:
                return new c_wa(contentManager);
            case DeviceCmykName:
            case CalCmykName:
                return new c_vy(contentManager);
            case CalGrayName:
                return new c_yh(contentManager);
            case CalRgbName:
                return new c_yi(contentManager);
            case IccBasedName:
                return new c_wb(contentManager);
            case IndexedName:
                return new c_wd(contentManager);
            case PatternName:
                return new c_ut(contentManager);
            case SeparationName:
                return new c_uu(contentManager);
            default:
                throw new System.NotSupportedException("Color space is not supported.");
        }
    }

    /// <summary>
    /// Element 0 is the name. ICCBased takes element 1 as its c_wc profile, and Indexed and
    /// Separation read the whole array through c_bad74a34. Pattern takes element 1 as its
    /// underlying space only when that element exists. Any other name, or a bare Pattern, is
    /// returned as built and the later elements are not used.
    /// </summary>
    public static c_qu c_69b345b1(c_ip contentManager, c_ia array)
    {
        c_if name = array.c_d94be03d<c_if>(0);
        c_qu colorSpace = c_69b345b1(contentManager, name.get_Value());
        if (colorSpace is c_wb iccBased)
        {
            iccBased.set_Profile(array.c_d94be03d<c_wc>(1));
            return iccBased;
        }

        if (colorSpace is c_wd indexed)
        {
            indexed.c_bad74a34(array);
            return indexed;
        }

        if (colorSpace is c_uu separation)
        {
            separation.c_bad74a34(array);
            return separation;
        }

        if (colorSpace is c_ut pattern && array.get_Count() > 1)
        {
            pattern.set_UnderlyingColorSpace(array.c_d94be03d<c_qu>(1, c_hk.get_ColorSpaceConverter()));
            return pattern;
        }

        return colorSpace;
    }

    public abstract c_ff c_d2cda326(c_sh shading, object[] components);

    /// <summary>
    /// Subclasses that can decode image samples override this; the base version throws
    /// InvalidOperationException.
    /// </summary>
    public virtual c_cx[] c_3b1f3bdb(c_ym image, byte[] data)
    {
        throw new System.InvalidOperationException("This method is not supported.");
    }

    public abstract c_cx c_9234bf57(object[] components);

    public abstract c_cx c_9234bf57(byte[] data, int offset);

    public override string ToString()
    {
        return GetType().Name;
    }

    /// <summary>
    /// Decodes RGB samples. The bit depth sets sampleMax: 8 bits gives 255 and 1 bit gives 1. The
    /// Decode array is read as three min/max pairs. C# evaluates arguments left to right, so the
    /// three reads per pixel take red, green and blue in that order. c_b1b85ea runs after each row,
    /// before the first sample of the next row.
    /// </summary>
    protected static c_cx[] c_50ea4bbd(c_ym image, byte[] data)
    {
        int bitsPerComponent = image.get_BitsPerComponent().get_Value();
        c_ir reader = new c_ir(data, bitsPerComponent);
        System.Collections.Generic.List<c_cx> colors = new System.Collections.Generic.List<c_cx>(GetPixelCapacity(image, data, bitsPerComponent, 3));
        c_ia decode = c_f7a7f7cb(image);
        decode.c_ed085ef9(0, out double redMin);
        decode.c_ed085ef9(1, out double redMax);
        decode.c_ed085ef9(2, out double greenMin);
        decode.c_ed085ef9(3, out double greenMax);
        decode.c_ed085ef9(4, out double blueMin);
        decode.c_ed085ef9(5, out double blueMax);
        double sampleMin = 0;
        double sampleMax = System.Math.Pow(2, bitsPerComponent) - 1;
        for (int row = 0; row < image.get_Height().get_Value(); row++)
        {
            for (int column = 0; column < image.get_Width().get_Value(); column++)
            {
                // The first argument is 1 here, next to decoded doubles, whereas the byte overload
                // further down passes 255 next to raw bytes.
                colors.Add(c_cx.c_e3610053(1, c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, redMin, redMax), c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, greenMin, greenMax), c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, blueMin, blueMax)));
            }

            reader.c_b1b85ea();
        }

        return colors.ToArray();
    }

    /// <summary>
    /// Uses the same row loop as the RGB decoder, with one sample per pixel and a single Decode
    /// pair.
    /// </summary>
    protected static c_cx[] c_c6e6b373(c_ym image, byte[] data)
    {
        int bitsPerComponent = image.get_BitsPerComponent().get_Value();
        c_ir reader = new c_ir(data, bitsPerComponent);
        System.Collections.Generic.List<c_cx> colors = new System.Collections.Generic.List<c_cx>(GetPixelCapacity(image, data, bitsPerComponent, 1));
        c_ia decode = c_f7a7f7cb(image);
        decode.c_ed085ef9(0, out double grayMin);
        decode.c_ed085ef9(1, out double grayMax);
        double sampleMin = 0;
        double sampleMax = System.Math.Pow(2, bitsPerComponent) - 1;
        for (int row = 0; row < image.get_Height().get_Value(); row++)
        {
            for (int column = 0; column < image.get_Width().get_Value(); column++)
            {
                colors.Add(c_cx.c_82bd44ab(c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, grayMin, grayMax)));
            }

            reader.c_b1b85ea();
        }

        return colors.ToArray();
    }

    /// <summary>
    /// Uses the same row loop, with four reads per pixel taken as cyan, magenta, yellow and black,
    /// and four Decode pairs.
    /// </summary>
    protected static c_cx[] c_eea990c4(c_ym image, byte[] data)
    {
        int bitsPerComponent = image.get_BitsPerComponent().get_Value();
        c_ir reader = new c_ir(data, bitsPerComponent);
        System.Collections.Generic.List<c_cx> colors = new System.Collections.Generic.List<c_cx>(GetPixelCapacity(image, data, bitsPerComponent, 4));
        c_ia decode = c_f7a7f7cb(image);
        decode.c_ed085ef9(0, out double cyanMin);
        decode.c_ed085ef9(1, out double cyanMax);
        decode.c_ed085ef9(2, out double magentaMin);
        decode.c_ed085ef9(3, out double magentaMax);
        decode.c_ed085ef9(4, out double yellowMin);
        decode.c_ed085ef9(5, out double yellowMax);
        decode.c_ed085ef9(6, out double blackMin);
        decode.c_ed085ef9(7, out double blackMax);
        double sampleMin = 0;
        double sampleMax = System.Math.Pow(2, bitsPerComponent) - 1;
        for (int row = 0; row < image.get_Height().get_Value(); row++)
        {
            for (int column = 0; column < image.get_Width().get_Value(); column++)
            {
                colors.Add(c_cx.c_22cd3337(c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, cyanMin, cyanMax), c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, magentaMin, magentaMax), c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, yellowMin, yellowMax), c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, blackMin, blackMax)));
            }

            reader.c_b1b85ea();
        }

        return colors.ToArray();
    }

    /// <summary>
    /// Each sample goes through the Decode pair, is truncated toward zero by the int cast, and is
    /// then looked up in the indexed palette. With the default decode at 4 bits, the pair is 0 and
    /// 15.
    /// </summary>
    protected static c_cx[] c_4941eb56(c_ym image, c_wd indexed, byte[] data)
    {
        int bitsPerComponent = image.get_BitsPerComponent().get_Value();
        c_ir reader = new c_ir(data, bitsPerComponent);
        System.Collections.Generic.List<c_cx> colors = new System.Collections.Generic.List<c_cx>(GetPixelCapacity(image, data, bitsPerComponent, 1));
        c_ia decode = c_f7a7f7cb(image);
        decode.c_ed085ef9(0, out double indexMin);
        decode.c_ed085ef9(1, out double indexMax);
        double sampleMin = 0;
        double sampleMax = System.Math.Pow(2, bitsPerComponent) - 1;
        for (int row = 0; row < image.get_Height().get_Value(); row++)
        {
            for (int column = 0; column < image.get_Width().get_Value(); column++)
            {
                colors.Add(indexed.c_9234bf57((int)c_qv.c_5d8cec50(reader.c_19bbef13(), sampleMin, sampleMax, indexMin, indexMax)));
            }

            reader.c_b1b85ea();
        }

        return colors.ToArray();
    }

    /// <summary>
    /// Reads only the last value, so a longer array contributes just its trailing entry: {x, 0.5}
    /// converts 0.5. An empty array throws IndexOutOfRangeException.
    /// </summary>
    protected static c_cx c_b93b76b3(object[] components)
    {
        c_hb.c_99a0cef3(components[components.Length - 1], out double gray);
        return c_cx.c_82bd44ab(gray);
    }

    /// <summary>
    /// Takes the last three values as red, green and blue and ignores any leading extras.
    /// </summary>
    protected static c_cx c_f0c9f664(object[] components)
    {
        int count = components.Length;
        c_hb.c_99a0cef3(components[count - 3], out double red);
        c_hb.c_99a0cef3(components[count - 2], out double green);
        c_hb.c_99a0cef3(components[count - 1], out double blue);
        return c_cx.c_e3610053(1, red, green, blue);
    }

    /// <summary>
    /// Takes the last four values as cyan, magenta, yellow and black, in that order.
    /// </summary>
    protected static c_cx c_410dae2(object[] components)
    {
        int count = components.Length;
        c_hb.c_99a0cef3(components[count - 4], out double cyan);
        c_hb.c_99a0cef3(components[count - 3], out double magenta);
        c_hb.c_99a0cef3(components[count - 2], out double yellow);
        c_hb.c_99a0cef3(components[count - 1], out double black);
        return c_cx.c_22cd3337(cyan, magenta, yellow, black);
    }

    /// <summary>
    /// The byte overloads read consecutive bytes starting at offset, so offset plus the component
    /// count minus one must lie inside the array.
    /// </summary>
    protected static c_cx c_b93b76b3(byte[] data, int offset)
    {
        return c_cx.c_82bd44ab(data[offset]);
    }

    protected static c_cx c_f0c9f664(byte[] data, int offset)
    {
        return c_cx.c_e3610053(255, data[offset], data[offset + 1], data[offset + 2]);
    }

    protected static c_cx c_410dae2(byte[] data, int offset)
    {
        return c_cx.c_22cd3337(data[offset], data[offset + 1], data[offset + 2], data[offset + 3]);
    }

    /// <summary>
    /// Only the four exact short names are expanded. Anything else, including null or a short name
    /// in different case, passes through unchanged.
    /// </summary>
    private static string NormalizeName(string name)
    {
        switch (name)
        {
            case GrayShortName:
                return DeviceGrayName;
            case RgbShortName:
                return DeviceRgbName;
            case CmykShortName:
                return DeviceCmykName;
            case IndexedShortName:
                return IndexedName;
            default:
                return name;
        }
    }

    /// <summary>
    /// Gray, RGB and CMYK get one 0..1 pair per component. Indexed gets 0 to 2^bitsPerComponent −
    /// 1, so 8 bits gives 0 and 255. ICC-based and separation spaces recurse into their alternate
    /// space, and any other type gives null.
    /// </summary>
    private static c_ia GetDefaultDecode(c_ip contentManager, c_qu colorSpace, int bitsPerComponent)
    {
        switch (colorSpace.Type)
        {
            case ComponentPro.Documents.Filters.ColorSpace.Gray:
                return new c_ia(contentManager, 0.0, 1.0);
            case ComponentPro.Documents.Filters.ColorSpace.RGB:
                return new c_ia(contentManager, 0.0, 1.0, 0.0, 1.0, 0.0, 1.0);
            case ComponentPro.Documents.Filters.ColorSpace.CMYK:
                return new c_ia(contentManager, 0.0, 1.0, 0.0, 1.0, 0.0, 1.0, 0.0, 1.0);
            case ComponentPro.Documents.Filters.ColorSpace.Indexed:
                return new c_ia(contentManager, 0, System.Math.Pow(2, bitsPerComponent) - 1);
            case ComponentPro.Documents.Filters.ColorSpace.ICCBased:
                return GetDefaultDecode(contentManager, ((c_wb)colorSpace).get_Profile().get_Alternate(), bitsPerComponent);
            case ComponentPro.Documents.Filters.ColorSpace.Separation:
                return GetDefaultDecode(contentManager, ((c_uu)colorSpace).get_AlternateColorSpace(), bitsPerComponent);
            default:
                return null;
        }
    }

    /// <summary>
    /// Only sizes the list up front; the decode loops still add width × height colors. The estimate
    /// is the smaller of the pixel count and the number of pixels the data can hold, plus one. For
    /// 100×100 RGB at 8 bits with 3000 bytes, that is min(10000, 24000/24 + 1) = 1001. Null data
    /// counts as zero bytes, and Max(1, …) stops a zero bit depth from dividing by zero. Negative
    /// dimensions throw first.
    /// </summary>
    private static int GetPixelCapacity(c_ym image, byte[] data, int bitsPerComponent, int componentsPerPixel)
    {
        int height = image.get_Height().get_Value();
        int width = image.get_Width().get_Value();
        if (height < 0 || width < 0)
        {
            throw new System.InvalidOperationException("Image size is invalid.");
        }

        long pixelCount = checked((long)height * width);
        long availablePixels = (data == null ? 0L : (long)data.Length * 8) / ((long)System.Math.Max(1, bitsPerComponent) * componentsPerPixel) + 1;
        return (int)System.Math.Min(System.Math.Min(pixelCount, availablePixels), int.MaxValue);
    }

    /// <summary>
    /// A missing BitsPerComponent is passed as 0, so an indexed image then gets the default pair 0
    /// and 0.
    /// </summary>
    private static c_ia GetDefaultDecode(c_ym image)
    {
        return GetDefaultDecode(image.get_ContentManager(), image.get_ColorSpace(), image.get_BitsPerComponent() == null ? 0 : image.get_BitsPerComponent().get_Value());
    }
}
