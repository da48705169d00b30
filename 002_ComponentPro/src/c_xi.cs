/// <summary>
/// Concrete implementation of PostTable for 3.0.
/// </summary>
class c_xi : c_uc{
    /// <summary>
    /// Creates an instance of any post script table. The inheriting class decides
    /// which one.
    /// </summary>
    public c_xi(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Gets the glyph id for a given name.
    /// </summary>
    public override ushort c_938a4f6b(string name){
        // Always 0, the same value other versions return for a missing name, so callers cannot
        // tell the two apart.
        return 0; // Not implemented
    }
    /// <summary>
    /// Abstract method for reading all data.
    /// </summary>
    public override void c_19bbef13(c_lh reader){
        base.c_19bbef13(reader);
    }
}
