/// <summary>
/// Event arguments that carry one untyped result object, which is null until set_Result assigns it.
/// </summary>
internal class c_ez : System.EventArgs
{
    private object result;

    [System.Runtime.CompilerServices.SpecialName]
    public object get_Result()
    {
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Result(object value)
    {
        result = value;
    }
}
