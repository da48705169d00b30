/// <summary>
/// Runs delegates in order on the calling thread. The enumerable overload copies them to an array
/// and reuses the array loop, and an exception from any action stops the ones after it.
/// </summary>
internal static class c_ey
{
    public static void c_4b2e45db(System.Collections.Generic.IEnumerable<System.Action> actions)
    {
        System.Collections.Generic.List<System.Action> list = new System.Collections.Generic.List<System.Action>(actions);
        c_4b2e45db(list.ToArray());
    }

    public static void c_4b2e45db(params System.Action[] actions)
    {
        for (int i = 0; i < actions.Length; i++)
        {
            actions[i].Invoke();
        }
    }
}
