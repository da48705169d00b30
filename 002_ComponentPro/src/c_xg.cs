/// <summary>
/// Concrete implementation of PostTable for 1.0.
/// </summary>
class c_xg : c_uc{
    /// <summary>
    /// Creates an instance of any post script table. The inheriting class decides
    /// which one.
    /// </summary>
    public c_xg(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Gets the glyph id for a given name.
    /// </summary>
    public override ushort c_938a4f6b(string name){
        ushort value;
        // Version 1.0 carries no names of its own, so glyph ids are the positions in the standard
        // order.
        if(c_uc.standardIds.TryGetValue(name, out value)){
            return value;
        }
        // An unknown name gives 0, the same id as ".notdef".
        return 0;
    }
}
