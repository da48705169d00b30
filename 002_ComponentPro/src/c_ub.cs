/// <summary>
/// Represents a subtable in the cmap table.
/// </summary>
abstract class c_ub : c_lj{
    /// <summary>
    /// Returns an instance representing a subtable of a given format.
    /// </summary>
    internal static c_ub c_8f17088d(
            c_li fontSource,
            ushort subtableFormat){
        // Only formats 4 and 6 are recognised.
        switch(subtableFormat){
            case 4:
                return new c_xe(fontSource);
            case 6:
                return new c_xf(fontSource);
        }
        // Any other format gives null, so callers must check the result before using it.
        return null;
    }
    /// <summary>
    /// Returns a subtable of a specific format.
    /// </summary>
    public c_ub(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Gets the font family Unicode string.
    /// </summary>
    /// <value>Unicode font family name string.</value>
    abstract public string FontFamily{get;}
    /// <summary>
    /// Gets the name of this font with the given language and encoding.
    /// </summary>
    /// <param name="encodingId">Encoding to look for.</param>
    /// <param name="languageId">Language to look for.</param>
    /// <returns>Name of font in given language.</returns>
    internal abstract string c_cdba1c7a(
            ushort encodingId,
            ushort languageId);
}
