/// <summary>
/// Abstract base for shadings that registers ColorSpace, Background and BoundingBox entries. Its
/// static factory reads ShadingType to pick a concrete class, then loads that object from a
/// dictionary or from a stream's dictionary. Subclasses turn the loaded entries into a c_ve through
/// c_261fc154.
/// </summary>
internal abstract class c_qr : c_fa
{
    public const int a = 2;

    public const int b = 3;

    private readonly c_hd<c_qu> colorSpace;

    private readonly c_hd<c_ia> background;

    private readonly c_hd<c_ia> boundingBox;

    public c_qr(c_ip contentManager) : base(contentManager)
    {
        // ColorSpace is registered with the color-space converter from c_hk. Background and
        // BoundingBox have no converter or default, so their getters return whatever was loaded,
        // which c_a216c2c8 and c_xn check for null.
        colorSpace = this.c_c97d065a<c_qu>(new c_hh("ColorSpace", true), c_hk.get_ColorSpaceConverter());
        background = this.c_3b47f1bf<c_ia>(new c_hh("Background"));
        boundingBox = this.c_3b47f1bf<c_ia>(new c_hh("BoundingBox"));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_qu get_ColorSpace()
    {
        return colorSpace.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_ColorSpace(c_qu value)
    {
        colorSpace.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_Background()
    {
        return background.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Background(c_ia value)
    {
        background.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_BoundingBox()
    {
        return boundingBox.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_BoundingBox(c_ia value)
    {
        boundingBox.c_68a4bc57(value);
    }

    public static c_qr c_acf001de(c_ip contentManager, c_id dictionary)
    {
        c_qr shading = c_347bce85(contentManager, dictionary);
        shading.c_19c1ef09(dictionary);
        return shading;
    }

    public static c_qr c_acf001de(c_ip contentManager, c_ic stream)
    {
        c_qr shading = c_347bce85(contentManager, stream.get_Dictionary());
        shading.c_19c1ef09(stream);
        return shading;
    }

    /// <summary>
    /// Only ShadingType 2 (c_xn) and 3 (c_xo) are built, and any other value throws
    /// NotSupportedException. The instance comes back unloaded, so callers use c_acf001de to get it
    /// filled.
    /// </summary>
    public static c_qr c_347bce85(c_ip contentManager, c_id dictionary)
    {
        dictionary.c_1f5be4ff("ShadingType", out int shadingType);
        switch (shadingType)
        {
            case 2:
                return new c_xn(contentManager);
            case 3:
                return new c_xo(contentManager);
            default:
                throw new System.NotSupportedException("Shading type is not supported.");
        }
    }

    public virtual void c_19c1ef09(c_ic stream)
    {
        c_19c1ef09(stream.get_Dictionary());
    }

    public abstract c_ve c_261fc154(c_b matrix, object[] components);

    /// <summary>
    /// Returns null when no Background was loaded. Otherwise the shading's own color space converts
    /// the background array's components into a color.
    /// </summary>
    protected System.Nullable<c_cx> c_a216c2c8()
    {
        if (get_Background() == null)
        {
            return null;
        }

        return get_ColorSpace().c_9234bf57(get_Background().c_c8421f94());
    }
}
