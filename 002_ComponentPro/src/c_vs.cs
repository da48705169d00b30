/// <summary>
/// Converts a value to a c_ie, returning an existing c_ie unchanged and parsing anything else to an
/// int through c_hb.
/// </summary>
internal class c_vs : c_qx
{
    public override object c_5fdff4b6(System.Type type, c_ip manager, object value)
    {
        c_ie existing = value as c_ie;
        if (existing != null)
        {
            return existing;
        }

        int parsed;
        c_hb.c_50fab639(value, out parsed);
        return new c_ie(manager, parsed);
    }
}
