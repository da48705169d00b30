/// <summary>
/// Link annotation that adds an optional A entry and an optional Dest entry to the Rect kept by
/// c_rw. The attribute records the Annot type and the Link subtype, and c_rw.c_70d76b2c is the
/// factory that builds this class.
/// </summary>
[c_hf(TypeName = "Annot", SubtypeProperty = "Subtype", SubtypeValue = "Link")]
internal class c_vv : c_rw
{
    private readonly c_he<c_ro> action;
    private readonly c_he<c_sg> destination;
    public c_vv(c_ip manager) : base(manager)
    {
        c_hh actionProperty = new c_hh();
        actionProperty.Name = "A";
        action = this.c_77d66aad<c_ro>(actionProperty, c_hk.get_ActionConverter());
        c_hh destinationProperty = new c_hh();
        destinationProperty.Name = "Dest";
        // Both keys are registered with converters from c_hk. A Dest written as a dictionary,
        // array, name or string is therefore handled by c_yf, and A is handled by the action
        // converter.
        destination = this.c_77d66aad<c_sg>(destinationProperty, c_hk.get_DestinationConverter());
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_ro get_Action()
    {
        return action.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Action(c_ro value)
    {
        action.c_68a4bc57(value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public c_sg get_Destination()
    {
        return destination.c_68a4ba03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Destination(c_sg value)
    {
        destination.c_68a4bc57(value);
    }
}
