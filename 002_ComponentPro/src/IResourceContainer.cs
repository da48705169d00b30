/// <summary>
/// Single-member contract exposing a read-only Resources property to its implementers.
/// </summary>
internal interface IResourceContainer {
    c_sh Resources {
        get;
    }
}
