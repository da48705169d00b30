/*
 * Turns a charset table into a two-way mapping between glyph names and glyph ids. The table lists
 * a string id for every glyph after glyph 0, either one by one or as ranges. Each id is resolved
 * to a name through the file's string index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class c_ml : c_bs
{
    internal const ushort NotDefGlyphId = 0;
    private readonly int glyphCount;
    private Dictionary<string, ushort> glyphIds;
    private string[] glyphNames;

    public c_ml(c_br file, long offset, int glyphCount) : base(file, offset)
    {
        this.glyphCount = glyphCount;
    }

    /// <summary>
    /// Built from ids that are already in hand rather than read from the file, so it has no offset
    /// and uses -1.
    /// </summary>
    public c_ml(c_br file, ushort[] sids) : base(file, -1L)
    {
        this.BuildNames(sids);
    }

    /// <summary>
    /// An unknown name returns NotDefGlyphId instead of throwing.
    /// </summary>
    public ushort this[string name]
    {
        get
        {
            ushort glyphId;
            if (this.glyphIds.TryGetValue(name, out glyphId))
            {
                return glyphId;
            }
            return 0;
        }
    }

    public string this[ushort index]
    {
        get
        {
            return this.glyphNames[index];
        }
    }

    /// <summary>
    /// Reads one two-byte string id per glyph. Glyph 0 has no entry, which is why the count is
    /// glyphCount - 1.
    /// </summary>
    private List<ushort> ReadFormat0(c_mj reader)
    {
        int count = this.glyphCount - 1;
        List<ushort> list = new List<ushort>(count);
        for (int i = 0; i < count; i++)
        {
            list.Add(reader.c_e07658f0());
        }
        return list;
    }

    /// <summary>
    /// Each range gives a first id and a one-byte count of the ids that follow it; first 5 with
    /// left 2 yields 5, 6, 7. Ranges are read until enough ids have been collected.
    /// </summary>
    private List<ushort> ReadFormat1(c_mj reader)
    {
        int count = this.glyphCount - 1;
        List<ushort> list = new List<ushort>(count);
        while (list.Count < count)
        {
            ushort first = reader.c_e07658f0();
            byte left = reader.c_f95a1373();
            list.Add(first);
            for (int i = 0; i < left; i++)
            {
                list.Add((ushort) (first + i + 1));
            }
        }
        return list;
    }

    /// <summary>
    /// Same as format 1, except that the count of following ids is two bytes wide, so one range can
    /// cover more glyphs.
    /// </summary>
    private List<ushort> ReadFormat2(c_mj reader)
    {
        int count = this.glyphCount - 1;
        List<ushort> list = new List<ushort>(count);
        while (list.Count < count)
        {
            ushort first = reader.c_e07658f0();
            ushort left = reader.c_f984136a();
            list.Add(first);
            for (int i = 0; i < left; i++)
            {
                list.Add((ushort) (first + i + 1));
            }
        }
        return list;
    }

    /// <summary>
    /// Position i in sids describes glyph i + 1, so the name-to-id map stores i + 1 while
    /// glyphNames is filled at position i. A repeated name maps to its last glyph.
    /// </summary>
    private void BuildNames(ushort[] sids)
    {
        this.glyphIds = new Dictionary<string, ushort>(sids.Length);
        this.glyphNames = new string[sids.Length];
        for (ushort i = 0; i < sids.Length; i++)
        {
            string name = this.File.c_faf71511(sids[i]);
            this.glyphIds[name] = (ushort) (i + 1);
            this.glyphNames[i] = name;
        }
    }

    /// <summary>
    /// The first byte selects the layout; any format other than 0, 1 or 2 throws.
    /// </summary>
    public override void c_19bbef13(c_mj reader)
    {
        List<ushort> list;
        switch (reader.c_f95a1373())
        {
            case 0:
                list = this.ReadFormat0(reader);
                break;

            case 1:
                list = this.ReadFormat1(reader);
                break;

            case 2:
                list = this.ReadFormat2(reader);
                break;

            default:
                throw new NotSupportedException("Charset format is not supported.");
        }
        this.BuildNames(list.ToArray());
    }
}
