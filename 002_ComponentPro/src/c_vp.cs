/// <summary>
/// Converts a name into a new c_sd encoding loaded from that name.
/// </summary>
internal class c_vp : c_qx
{
    protected override object c_ab7efa77(System.Type type, c_ip manager, c_if name)
    {
        c_sd encoding = new c_sd(manager);
        encoding.c_19c1ef09(name);
        return encoding;
    }
}
