/// <summary>
/// Exposes the catalog's Pages, Names and Dests entries as typed properties over fields registered
/// in the constructor. It also resolves named destinations through whichever of Names or Dests is
/// present.
/// </summary>
[c_hf(TypeName = "Catalog")]
internal class PdfCatalog : c_fa {
    private readonly c_he<c_rt> pages;
    private readonly c_he<c_id> dests;
    private readonly c_he<c_rr> names;

    public PdfCatalog(c_ip document)
        : base(document) {
        var pagesField = new c_hh();
        pagesField.Name = "Pages";
        pagesField.IsRequired = true;
        pagesField.State = c_hi.b;
        pages = c_289ccf4d<c_rt>(pagesField);
        var namesField = new c_hh();
        namesField.Name = "Names";
        names = c_289ccf4d<c_rr>(namesField);
        var destsField = new c_hh();
        destsField.Name = "Dests";
        destsField.State = c_hi.b;
        dests = c_289ccf4d<c_id>(destsField);
    }

    public c_id Dests {
        get { return dests.c_68a4ba03(); }

        set { dests.c_68a4bc57(value); }
    }

    public c_rr Names {
        get { return names.c_68a4ba03(); }

        set { names.c_68a4bc57(value); }
    }

    public c_rt Pages {
        get { return pages.c_68a4ba03(); }

        set { pages.c_68a4bc57(value); }
    }

    /// <summary>
    /// Looks the name up by its text in the Dests entry of the Names object. Returns null when
    /// Names or its Dests is absent.
    /// </summary>
    public c_sg FindDestination(c_ih name) {
        if (Names != null && Names.Dests != null) {
            return Names.Dests.c_9cb6e3f9<c_sg>(name.ToString(), c_hk.get_DestinationConverter());
        }

        return null;
    }

    /// <summary>
    /// Looks the name's value up as a key of the catalog-level Dests dictionary. Returns null when
    /// that dictionary is absent.
    /// </summary>
    public c_sg FindDestination(c_if name) {
        if (Dests != null) {
            return Dests.c_d94be03d<c_sg>(name.get_Value(), c_hk.get_DestinationConverter());
        }

        return null;
    }
}
