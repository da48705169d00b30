/// <summary>
/// Models a page tree node whose Parent, Kids, Count, Resources, MediaBox and CropBox entries are
/// each bound to a descriptor in the constructor. The Resources and MediaBox getters walk up the
/// Parent chain until a node holds a value, and return null if no node does. CropBox falls back to
/// the effective MediaBox.
/// </summary>
[c_hf (TypeName = "Pages")]
internal class c_rt : c_fa {
    public c_rt (c_ip context) : base (context) {
        c_hh parentDescriptor = new c_hh ();

        parentDescriptor.Name = "Parent";
        parentDescriptor.IsRequired = true;
        parentDescriptor.State = c_hi.b;

        parent = this.c_289ccf4d<c_rt> (parentDescriptor);

        c_hh kidsDescriptor = new c_hh ();

        kidsDescriptor.Name = "Kids";
        kidsDescriptor.IsRequired = true;
        kidsDescriptor.State = c_hi.d;

        kids = this.c_289ccf4d<c_ia> (kidsDescriptor);

        c_hh countDescriptor = new c_hh ();

        countDescriptor.Name = "Count";
        countDescriptor.IsRequired = true;

        count = this.c_3b47f1bf<c_ie> (countDescriptor);

        c_hh resourcesDescriptor = new c_hh ();

        resourcesDescriptor.Name = "Resources";
        resourcesDescriptor.IsRequired = true;
        resourcesDescriptor.IsInheritable = true;

        // Resources is the only entry read through a converter from c_hk, which yields a c_sh.
        resources = this.c_77d66aad <c_sh> (resourcesDescriptor, c_hk.get_PdfDictionaryToPdfObjectConverter ());

        c_hh mediaBoxDescriptor = new c_hh ();

        mediaBoxDescriptor.Name = "MediaBox";
        mediaBoxDescriptor.IsRequired = true;
        mediaBoxDescriptor.IsInheritable = true;

        mediaBox = this.c_289ccf4d<c_ia> (mediaBoxDescriptor);

        c_hh cropBoxDescriptor = new c_hh ();

        cropBoxDescriptor.Name = "CropBox";
        cropBoxDescriptor.IsInheritable = true;

        cropBox = this.c_289ccf4d<c_ia> (cropBoxDescriptor);
    }

    public c_rt get_Parent () {
        return parent.c_68a4ba03 ();
    }

    public void set_Parent (c_rt value) {
        parent.c_68a4bc57 (value);
    }

    public c_ia get_Children () {
        return kids.c_68a4ba03 ();
    }

    public void set_Children (c_ia value) {
        kids.c_68a4bc57 (value);
    }

    public c_ie get_Count () {
        return count.c_68a4ba03 ();
    }

    public void set_Count (c_ie value) {
        count.c_68a4bc57 (value);
    }

    public c_sh get_Resources () {
        c_sh value = resources.c_68a4ba03 ();
        // The node's own value comes first; otherwise the call recurses to the parent. A node two
        // levels below a root that alone holds Resources therefore makes two parent hops.
        if (value == null && get_Parent () != null)
            return get_Parent ().get_Resources ();

        return value;
    }

    public void set_Resources (c_sh value) {
        resources.c_68a4bc57 (value);
    }

    public c_ia get_MediaBox () {
        c_ia value = mediaBox.c_68a4ba03 ();
        if (value == null && get_Parent () != null)
            return get_Parent ().get_MediaBox ();

        return value;
    }

    public void set_MediaBox (c_ia value) {
        mediaBox.c_68a4bc57 (value);
    }

    public c_ia get_CropBox () {
        c_ia value = cropBox.c_68a4ba03 ();
        // A missing CropBox becomes the effective MediaBox, including one inherited from an
        // ancestor.
        if (value == null)
            value = get_MediaBox ();

        return value;
    }

    public void set_CropBox (c_ia value) {
        cropBox.c_68a4bc57 (value);
    }

    /// <summary>
    /// The descriptors fix each holder's key in the constructor; the setters only change the stored
    /// values.
    /// </summary>
    private readonly c_he<c_rt> parent;
    private readonly c_he<c_ia> kids;
    private readonly c_hd<c_ie> count;
    private readonly c_he<c_sh> resources;
    private readonly c_he<c_ia> mediaBox;
    private readonly c_he<c_ia> cropBox;
}
