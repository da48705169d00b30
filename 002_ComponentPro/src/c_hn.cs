/// <summary>
/// Plain holder pairing an int named first with an array of c_hy entries; both setters store what
/// they are given, and get_Entries returns that same array.
/// </summary>
internal class c_hn
{
    private int first;
    private c_hy[] entries;
    [System.Runtime.CompilerServices.SpecialName]
    public int get_First()
    {
        return first;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_First(int value)
    {
        first = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_hy[] get_Entries()
    {
        return entries;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Entries(c_hy[] value)
    {
        entries = value;
    }
}
