/// <summary>
/// Abstract c_qu subclass that adds only a constructor; c_yh and c_yi derive from it.
/// </summary>
internal abstract class c_vx : c_qu
{
    public c_vx(c_ip manager) : base(manager)
    {
    }
}
