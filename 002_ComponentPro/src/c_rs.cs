/// <summary>
/// Walks one name tree node through its Kids, Names and Limits arrays. c_9cb6e3f9 returns default
/// if Limits excludes the key, and uses FindInNode when Names is present. Otherwise it searches the
/// first kid whose Limits covers the key. c_78e1c1cf treats both limits as inclusive, compares
/// ordinally, and returns false without Limits, so such kids are never searched. FindInNode
/// recurses into a covering kid, or scans Names as key/value pairs. For example, with ["a" v1 "b"
/// v2], key "b" matches at index 2 and index 3 is converted.
/// </summary>
internal class c_rs : c_fa {
    public c_rs (c_ip context) : base (context) {
        c_hh kidsDescriptor = new c_hh ();

        kidsDescriptor.Name = "Kids";

        child = this.c_289ccf4d<c_ia> (kidsDescriptor);

        c_hh namesDescriptor = new c_hh ();

        namesDescriptor.Name = "Names";

        names = this.c_289ccf4d<c_ia> (namesDescriptor);

        c_hh limitsDescriptor = new c_hh ();

        limitsDescriptor.Name = "Limits";

        limits = this.c_289ccf4d<c_ia> (limitsDescriptor);
    }

    public c_ia get_Names () {
        return names.c_68a4ba03 ();
    }

    public void set_Names (c_ia value) {
        names.c_68a4bc57 (value);
    }

    public c_ia get_Children () {
        return child.c_68a4ba03 ();
    }

    public void set_Children (c_ia value) {
        child.c_68a4bc57 (value);
    }

    public c_ia get_Limits () {
        return limits.c_68a4ba03 ();
    }

    public void set_Limits (c_ia value) {
        limits.c_68a4bc57 (value);
    }

    public T c_9cb6e3f9 <T> (string name, c_fc converter = null) where T:c_fa {

        if (get_Limits () != null && !c_78e1c1cf (name)) {
            return default (T);
        }

        if (get_Names () != null) {
            return FindInNode <T> (name, converter);
        }

        if (get_Children () != null) {
            for (int i = 0; i < get_Children ().get_Count (); i++) {
                c_rs node = get_Children ().c_d94be03d <c_rs> (i);
                if (node.c_78e1c1cf (name))
                    return node.FindInNode <T> (name, converter);
            }
        }

        return default (T);
    }

    protected bool c_78e1c1cf (string name) {

        if (get_Limits () == null)
            return false;

        c_ih least = get_Limits ().c_d94be03d <c_ih> (0);
        c_ih upper = get_Limits ().c_d94be03d <c_ih> (1);

        // Both ends are inclusive; keys are ordered by their bytes, so the comparison is ordinal.
        return ((string.CompareOrdinal (name, least.ToString ()) >= 0) && !(string.CompareOrdinal (name, upper.ToString ()) > 0));
    }

    private T FindInNode <T> (string name, c_fc converter = null) where T:c_fa {

        if (get_Children () != null) {
            for (int index = 0; index < get_Children ().get_Count (); index++) {
                c_rs node = get_Children ().c_d94be03d <c_rs> (index);
                if (node.c_78e1c1cf (name))
                    return node.c_9cb6e3f9 <T> (name, converter);
            }
        }

        if (get_Names () != null) {
            for (int index = 0; index < get_Names ().get_Count (); index += 2) {
                c_ih item = get_Names ().c_d94be03d <c_ih> (index);
                if (item.ToString () == name) {
                    T result = converter == null ? get_Names ().c_d94be03d <T> (index + 1) : get_Names ().c_d94be03d <T> (index + 1, converter);
                    return result;
                }
            }
        }

        return default (T);
    }

    private readonly c_he<c_ia> child;
    private readonly c_he<c_ia> names;
    private readonly c_he<c_ia> limits;
}
