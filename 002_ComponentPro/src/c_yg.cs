/// <summary>
/// Builds c_sa objects from dictionaries and caches each result in the manager under the indirect
/// reference it came from.
/// </summary>
internal class c_yg : c_vb
{
    protected override object c_bbc02b88(System.Type type, c_ip manager, c_hz reference)
    {
        c_fa result;
        if (!manager.c_15a474bb(reference, out result))
        {
            // On a cache miss, the reference is resolved with the flag set to false and its value
            // is converted.
            result = c_5fdff4b6(type, manager, manager.c_d5123d2b(reference, false).get_Value()) as c_fa;
            
            if (result != null)
            {
                result.set_Reference(reference);
            }

            // The result is stored in the manager's cache even when the conversion gave null.
            manager.c_dbcf1614(reference, result);
        }

        return result;
    }

    protected override object c_8b38aca0(System.Type type, c_ip manager, c_id dictionary)
    {
        return c_sa.c_b7899c83(manager, dictionary);
    }
}
