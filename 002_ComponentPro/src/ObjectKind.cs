/// <summary>
/// Object type tags; Unknown is -1, so Null is 0 and Reference is 9.
/// </summary>
internal enum ObjectKind {
    Unknown = -1,
    Null,
    Boolean,
    Integer,
    Real,
    String,
    Name,
    Array,
    Dictionary,
    Stream,
    Reference,
}
