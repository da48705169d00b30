/// <summary>
/// Abstract base for patterns, with a Matrix entry that defaults to the array from c_ia.c_8645a159.
/// Its factory reads PatternType, builds c_uw for 1 or c_uv for 2, then loads from the dictionary
/// or the stream's dictionary. Any other value throws InvalidOperationException, unlike the
/// NotSupportedException the shading factory throws.
/// </summary>
internal abstract class c_qt : c_fa
{
    private readonly c_hd<c_ia> matrix;

    /// <summary>
    /// Not registered as a property, so dictionary loading never fills it; it changes only through
    /// set_UnderlyingColorSpace.
    /// </summary>
    private c_qu underlyingColorSpace;

    public c_qt(c_ip contentManager) : base(contentManager)
    {
        matrix = this.c_3b47f1bf<c_ia>(new c_hh("Matrix"), c_ia.c_8645a159(contentManager));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_Matrix()
    {
        return matrix.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Matrix(c_ia value)
    {
        matrix.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_qu get_UnderlyingColorSpace()
    {
        return underlyingColorSpace;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_UnderlyingColorSpace(c_qu value)
    {
        underlyingColorSpace = value;
    }

    public static c_qt c_c5275427(c_ip contentManager, c_id dictionary)
    {
        c_qt pattern = CreatePattern(contentManager, dictionary);
        pattern.c_19c1ef09(dictionary);
        return pattern;
    }

    public static c_qt c_c5275427(c_ip contentManager, c_ic stream)
    {
        c_qt pattern = CreatePattern(contentManager, stream.get_Dictionary());
        pattern.c_19c1ef09(stream);
        return pattern;
    }

    public virtual void c_19c1ef09(c_ic stream)
    {
        c_19c1ef09(stream.get_Dictionary());
    }

    protected abstract c_qy c_f970de1e(c_b transform, object[] components);

    /// <summary>
    /// Converts the Matrix array with c_eae4930a and passes it, with the components unchanged, to
    /// the subclass's c_f970de1e.
    /// </summary>
    public c_ff c_261fc154(object[] components)
    {
        return c_f970de1e(get_Matrix().c_eae4930a(), components);
    }

    private static c_qt CreatePattern(c_ip contentManager, c_id dictionary)
    {
        dictionary.c_1f5be4ff("PatternType", out int patternType);
        switch (patternType)
        {
            case 1:
                return new c_uw(contentManager);
            case 2:
                return new c_uv(contentManager);
            default:
                throw new System.InvalidOperationException("Pattern type is not supported.");
        }
    }
}
