/// <summary>
/// Converts a value to a c_ig, returning an existing c_ig unchanged and parsing anything else to a
/// double through c_hb.
/// </summary>
internal class c_vt : c_qx
{
    public override object c_5fdff4b6(System.Type type, c_ip manager, object value)
    {
        c_ig existing = value as c_ig;
        if (existing != null)
        {
            return existing;
        }

        double parsed;
        c_hb.c_99a0cef3(value, out parsed);
        return new c_ig(manager, parsed);
    }
}
