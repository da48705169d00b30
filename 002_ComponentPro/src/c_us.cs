/// <summary>
/// Abstract base for shadings driven by a one-parameter function. It registers Coords, Domain
/// (default [0, 1]), Function (through the c_hk function converter) and Extend (default [false,
/// false]). c_9234bf57 evaluates Function at a parameter value and turns the output into a color in
/// the shading's color space, which c_xn uses for its end colors and its stops.
/// </summary>
internal abstract class c_us : c_qr
{
    private readonly c_hd<c_ia> coords;

    private readonly c_hd<c_ia> domain;

    private readonly c_he<c_qv> function;

    private readonly c_hd<c_ia> extend;

    public c_us(c_ip contentManager) : base(contentManager)
    {
        coords = this.c_3b47f1bf<c_ia>(new c_hh("Coords", true));
        // The defaults are built from boxed doubles and booleans, which c_xn reads back with the
        // double and bool array accessors.
        System.Collections.Generic.IEnumerable<object> defaultDomain = new object[] { 0d, 1d };
        domain = this.c_3b47f1bf<c_ia>(new c_hh("Domain"), new c_ia(get_ContentManager(), defaultDomain));
        function = this.c_77d66aad<c_qv>(new c_hh("Function", true), c_hk.get_FunctionConverter());
        System.Collections.Generic.IEnumerable<object> defaultExtend = new object[] { false, false };
        extend = this.c_3b47f1bf<c_ia>(new c_hh("Extend"), new c_ia(get_ContentManager(), defaultExtend));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_Coords()
    {
        return coords.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Coords(c_ia value)
    {
        coords.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_Domain()
    {
        return domain.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Domain(c_ia value)
    {
        domain.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_qv get_Function()
    {
        return function.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Function(c_qv value)
    {
        function.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_Extend()
    {
        return extend.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Extend(c_ia value)
    {
        extend.c_68a4bc57(value);
    }

    /// <summary>
    /// The one-element input {t} goes to the function. c_gz.c_e325575b converts the double output
    /// into the object array that the color space's c_9234bf57 takes.
    /// </summary>
    protected c_cx c_9234bf57(double t)
    {
        c_qv shadingFunction = get_Function();
        double[] output = shadingFunction.c_5730f05e(new double[] { t });
        return get_ColorSpace().c_9234bf57(c_gz.c_e325575b<double>(output));
    }
}
