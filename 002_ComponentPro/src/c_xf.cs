/// <summary>
/// This is the "Special" format among the default tag codes. It is not
/// considered to be a required tag code. It is not defined for Apple
/// platform encodings.
/// </summary>
class c_xf : c_ub{
    /// <summary>
    /// Returns a cmap instance representing a table consisting of
    /// the Special format.
    /// </summary>
    public c_xf(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Gets the unicode font family for this font.
    /// </summary>
    /// <value>Unicode font family for this font.</value>
    public override string FontFamily{
        get{
            // Returns an empty string rather than null, so callers get a value without a null
            // check.
            return ""; // Not defined for Apple platforms.
        }
    }
    /// <summary>
    /// Gets the strings from a given platform with a given language.
    /// </summary>
    internal override string c_cdba1c7a(
            ushort encodingId,
            ushort languageId){
        return ""; // Not defined for Apple platforms.
    }
    /// <summary>
    /// Nothing is read here, so the stream position is left where the caller put it.
    /// </summary>
    public override void c_19bbef13(c_lh reader){
    }
}
