/// <summary>
/// Base for link annotations that keeps a required Rect array, with a factory that builds the link
/// subclass from a parsed dictionary.
/// </summary>
[c_hf]
internal class c_rw : c_fa
{
    public const string a = "Link";
    private readonly c_he<c_ia> rect;
    public c_rw(c_ip manager) : base(manager)
    {
        c_hh rectProperty = new c_hh();
        rectProperty.Name = "Rect";
        rectProperty.IsRequired = true;
        rect = this.c_289ccf4d<c_ia>(rectProperty);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ia get_Rect()
    {
        return rect.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Rect(c_ia value)
    {
        rect.c_68a4bc57(value);
    }

    internal static c_rw c_70d76b2c(c_ip manager, c_id dictionary)
    {
        // The Subtype is read as a c_if, and its text is compared with Link.
        c_if subtype = dictionary.c_d94be03d<c_if>("Subtype");

        if (subtype != null)
        {
            string subtypeText = subtype.ToString();
            c_vv link;
            string subtypeName = subtypeText;

            // Only an exact Link text yields a c_vv loaded from the dictionary. A missing Subtype
            // or any other subtype returns null, so callers must check the result.
            if (subtypeText != null && subtypeName == "Link")
            {
                link = new c_vv(manager);
                link.c_19c1ef09(dictionary);
                return link;
            }
        }

        return null;
    }
}
