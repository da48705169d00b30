/// <summary>
/// Converts a value to a c_ib, returning an existing c_ib unchanged and parsing anything else to a
/// bool through c_hb.
/// </summary>
internal class c_vq : c_qx
{
    public override object c_5fdff4b6(System.Type type, c_ip manager, object value)
    {
        c_ib existing = value as c_ib;
        if (existing != null)
        {
            return existing;
        }

        bool parsed;
        c_hb.c_94e2b4b5(value, out parsed);
        return new c_ib(manager, parsed);
    }
}
