/// <summary>
/// Concrete implementation of PostTable for 2.0.
/// </summary>
class c_xh : c_uc{
    /// <summary>
    /// Glyph name look up table.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, ushort> glyphIds;
    /// <summary>
    /// Creates an instance of any post script table. The inheriting class decides
    /// which one.
    /// </summary>
    public c_xh(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Constructs the lookup table.
    /// </summary>
    private void CreateLookupTable(
            ushort[] names,
            string[] stringData){
        glyphIds = new System.Collections.Generic.Dictionary<string, ushort>(names.Length);
        for(int i = 0; i < names.Length; i++){
            ushort value = names[i];
            // Indices below 258 name a standard glyph. Higher ones point into the font's own
            // strings after subtracting 258; for example, 260 gives stringData[2].
            if(value < c_uc.standardNames.Length){
                // If a name appears twice, the later glyph index overwrites the earlier one.
                glyphIds[c_uc.standardNames[value]] = (ushort)i;
            }
            else{
                value = (ushort)(value - c_uc.standardNames.Length);
                glyphIds[stringData[value]] = (ushort)i;
            }
        }
    }
    /// <summary>
    /// Gets the glyph id for a given name.
    /// </summary>
    public override ushort c_938a4f6b(string name){
        ushort result;
        if(glyphIds.TryGetValue(name, out result)){
            return result;
        }
        // An unknown name gives 0, the same as ".notdef".
        return 0;
    }
    /// <summary>
    /// Abstract method for reading all data.
    /// </summary>
    public override void c_19bbef13(c_lh reader){
        base.c_19bbef13(reader);
        ushort numberOfGlyphs = reader.c_3d465abd();
        ushort[] names = new ushort[numberOfGlyphs];
        // The search starts at 257 so that fonts using only standard names read no extra strings.
        int largestIndex = c_uc.standardIds.Count -1;
        for(int i = 0; i < numberOfGlyphs; i++){
            names[i] = reader.c_3d465abd();
            if(names[i] > largestIndex){
                largestIndex = names[i];
            }
        }
        // Example: a largest index of 261 gives 261 - 258 + 1 = 4 strings. A largest index of 257
        // gives 0.
        int numberOfAdditionalStrings = largestIndex - c_uc.standardIds.Count + 1;
        string[] stringData = new string[numberOfAdditionalStrings];
        for(int i = 0; i < numberOfAdditionalStrings; i++){
            // The strings follow the index array directly and are read in order.
            stringData[i] = reader.c_faf71511();
        }
        CreateLookupTable(names, stringData);
    }
}
