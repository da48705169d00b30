/// <summary>
/// Returns the manager's object for a reference, or builds a new T, sets its reference and hands it
/// to the manager when none is found.
/// </summary>
internal class c_hl
{
    public T c_5fdff4b6<T>(c_ip manager, c_hz reference)
        where T : c_fa
    {
        c_fa existing;
        if (!manager.c_15a474bb(reference, out existing))
        {
            T created = c_fn.c_a6c9785e<T>(manager);
            created.set_Reference(reference);
            manager.c_dbcf1614(reference, (c_fa) created);
            return created;
        }

        // A found object of another type is replaced likewise, keeping the final cast valid.
        if (!typeof(T).IsAssignableFrom(existing.GetType()))
        {
            existing = (c_fa) c_fn.c_a6c9785e<T>(manager);
            existing.set_Reference(reference);
            manager.c_dbcf1614(reference, existing);
        }

        return (T) (object) existing;
    }
}
