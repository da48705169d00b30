using System.Collections.Generic;

/// <summary>
/// This is the EncodingFormat used by Microsoft fonts compared to
/// the Apple EncodingFormat used on OpenType fonts.
/// </summary>
class c_xe : c_ub{
    /// <summary>
    /// Offset from the beginning of this subtable to the encoding string.
    /// </summary>
    private ushort stringOffset;
    /// <summary>
    /// Table with encoding names.
    /// </summary>
    private c_be[] records;
    /// <summary>
    /// Dictionary to cache encoding names we have read from file.
    /// </summary>
    private Dictionary<c_be, string> stringCache;
    /// <summary>
    /// Unicode font family for this font.
    /// </summary>
    private string fontFamily;
    /// <summary>
    /// Returns a cmap instance representing a table consisting of
    /// the Microsoft EncodingFormat used by all OpenType fonts.
    /// </summary>
    public c_xe(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Gets the unicode font family for this font.
    /// </summary>
    /// <value>Unicode font family for this font.</value>
    public override string FontFamily{
        get{
            // The name is read on first access and then cached. A null result is not cached, so
            // the lookup runs again on the next access.
            if(fontFamily == null){
                // Open type fonts always contains a Microsoft subtable in windows font family
                // since OpenType is a Microsoft standard. We look for the English US name.
                fontFamily = ReadFontFamily(get_Reader(),
                    1033,
                    1);
            }
            return fontFamily;
        }
    }
    /// <summary>
    /// Gets a string with a font family with a given language id (platform independent) and
    /// encoding id (platform dependent).
    /// </summary>
    private string ReadFontFamily(c_lh reader,
            ushort languageId,
            ushort encodingId){
        // Microsoft cmap encodings are always unicode which is 3,1 in platform independent encoding.
        IEnumerable<c_be> encodings =
            FindRecords(
                3,
                languageId,
                encodingId);
        // Records are tried in table order. The first one whose encoding id maps to a charset
        // wins, and later matches are ignored.
        foreach(c_be encoding in encodings){
            // Microsoft cmap table should always be big endian unicode.
            System.Text.Encoding charset = c_p.c_170ee7f3(encoding.get_EncodingID());
            // A null charset means the encoding id is not supported, so the next matching record
            // is tried.
            if(charset != null){
                return ReadString(reader, encoding, charset);
            }
        }
        // No supported encoding type was found.
        return null;
    }
    /// <summary>
    /// Gets a string with the font family from a given encoding record.
    /// </summary>
    private string ReadString(c_lh reader,
            c_be name,
            System.Text.Encoding charset){
        string result;
        // The cache is keyed by the record object, so each record is read from the stream at most
        // once per load.
        if(!stringCache.TryGetValue(name, out result)){
            // Keep the seek and the read between this call and the matching call after the read.
            reader.c_ca2c603();
            // The offset is the sum of three parts. Example: subtable at 100, strings at 30 and
            // record at 12 give 142.
            long offset =
                get_Offset() +  // Subtable
                stringOffset +  // Offset to strings relative to subtable
                name.get_Offset();      // Offset to string relative to strings
            reader.c_8ae6c17e(offset, System.IO.SeekOrigin.Begin);
            // The length is in bytes. How many characters it decodes to depends on the charset.
            byte[] bytes = new byte[name.get_Length()];
            reader.c_19bbef13(bytes, name.get_Length());
            reader.c_56f4e565();
            result = charset.GetString(bytes, 0, bytes.Length);
            stringCache[name] = result;
        }
        return result;
    }
    /// <summary>
    /// Gets a sequence of all encodings which matches given values.
    /// </summary>
    private IEnumerable<c_be> FindRecords(int platformId,
            ushort languageId,
            ushort nameId){
        // Where is deferred, so the records are filtered again each time the result is enumerated.
        return
            System.Linq.Enumerable.Where<c_be>(
                records,
                delegate(c_be encoding){
                    return encoding.get_PlatformID() == platformId &&
                        encoding.get_LanguageID() == languageId &&
                        encoding.get_NameID() == nameId;
                }
            );
    }
    /// <summary>
    /// Gets the string from a given platform with a given language.
    /// </summary>
    /// <param name="encodingId">Encoding to look for.</param>
    /// <param name="languageId">Language to look for.</param>
    /// <returns>Requested string or <c>null</c> if the string wasn't found.</returns>
    internal override string c_cdba1c7a(
            ushort encodingId,
            ushort languageId){
        return ReadFontFamily(get_Reader(),languageId, encodingId);
    }
    public override void c_19bbef13(c_lh reader){
        // WARNING: We assume a open type font here.
        // No checks for Mac true type font with Microsoft cmap table is done.
        ushort length = reader.c_3d465abd();
        // Read order is fixed: record count, then string offset, then the records themselves.
        stringOffset = reader.c_3d465abd();
        records = new c_be[length];
        // The cache is replaced on every load, so strings from an earlier load are dropped.
        stringCache = new Dictionary<c_be, string>();
        // With a count of zero the record array is empty and every name lookup returns null.
        for(int i = 0; i < length; i++){
            records[i] = new c_be();
            records[i].c_19bbef13(reader);
        }
    }
}
