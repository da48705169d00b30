using System.Collections.Generic;

/// <summary>
/// The script list defines which types of scripts can be handled and how.
/// </summary>
class c_me : c_t{
    /// <summary>
    /// Dictates where to read data.
    /// </summary>
    private System.Collections.Generic.Dictionary<uint, c_bg> records;
    /// <summary>
    /// Script tables which are read.
    /// </summary>
    private System.Collections.Generic.Dictionary<uint, c_md> scripts;
    /// <summary>
    /// Create a script list which reads data on-the-fly when requested.
    /// </summary>
    public c_me(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Reads script table at given offset relative to script list.
    /// </summary>
    private c_md ReadScript(
            c_lh reader,
            c_bg record){
        reader.c_ca2c603();
        long offset = get_Offset() + record.get_ScriptOffset();
        reader.c_8ae6c17e(offset, System.IO.SeekOrigin.Begin);
        c_md result = new c_md(get_FontSource(), record.get_ScriptTag());
        // The offset is set before reading so that language system offsets resolve relative to
        // this script table.
        result.set_Offset(offset);
        result.c_19bbef13(reader);
        reader.c_56f4e565();
        return result;
    }
    /// <summary>
    /// Find whatever glyph substitution rules that apply for the specific script.
    /// </summary>
    public c_md c_beffb156(
            uint script_x){
        c_md result;
        // Results, including null, are cached per tag, so a miss is not looked up twice. After
        // c_bf28eea9 only cached scripts can be found.
        if(!scripts.TryGetValue(script_x, out result) && records != null) {
            c_bg record;
            // If the requested tag is absent, the record for c_bq.a is used. The script read from
            // it keeps that record's tag but is cached under the requested one.
            if(records.TryGetValue(script_x, out record) || // Try to find a specific script
                    records.TryGetValue(c_bq.a, out record)){ // Try to get default script
                result = ReadScript(get_Reader(), record);
            }
            else{
                result = null;
            }
            // Null is stored too, so a script found in neither record is reported as missing from
            // then on.
            scripts[script_x] = result;
        }
        return result;
    }
    public override void c_19bbef13(c_lh reader){
        ushort count = reader.c_3d465abd();
        // If a tag appears twice, the later record replaces the earlier one, so records.Count can
        // be lower than count.
        records = new Dictionary<uint, c_bg>(count);
        scripts = new System.Collections.Generic.Dictionary<uint, c_md>(count);
        for(int i = 0; i < count; i++){
            c_bg record = new c_bg();
            record.c_19bbef13(reader);
            records[record.get_ScriptTag()] = record;
        }
    }
    /// <summary>
    /// Makes sure that all data is loaded and write it to file.
    /// </summary>
    internal override void c_759a07c9(c_m writer){
        // The count written is records.Count. Every record writes exactly one entry, a tag or a
        // placeholder, so the reader's count matches.
        writer.c_80961673((ushort)records.Count);
        foreach(uint tag in records.Keys){
            // Each script is read again from the source, not taken from the cache, so the source
            // reader must still be available.
            c_md script = ReadScript(get_Reader(), records[tag]);
            script.c_759a07c9(writer);
        }
    }
    /// <summary>
    /// Reads back the written scripts, skipping those written without language system.
    /// </summary>
    internal override void c_bf28eea9(c_lh reader){
        ushort count = reader.c_3d465abd();
        scripts = new Dictionary<uint, c_md>(count);
        for(int i = 0; i < count; i++){
            uint tag = reader.c_559fcf4b();
            // Skip placeholder tags of scripts without language system.
            if(tag != c_bq.p){
                c_md script = new c_md(get_FontSource(), tag);
                script.c_bf28eea9(reader);
                scripts[tag] = script;
            }
        }
    }
}
