/*
 * Opens a font program held in a byte array and parses its top-level tables in a fixed order, each
 * one starting where the previous one ends. It then builds the font source from the first entry of
 * the top index. Every table reads through one shared reader, which c_73bacc7f moves to that
 * table's offset before the table parses itself.
 */
using System.IO;

internal class c_br
{
    private readonly c_mj reader;
    private c_mk fontSource;
    private c_mp header;
    private c_uj name;
    private c_uo topIndex;
    private c_ul stringIndex;
    private c_um globalSubrs;

    public c_br(byte[] data)
    {
        this.reader = new c_mj(data);
        this.Load();
    }

    public c_mk FontSource
    {
        get { return this.fontSource; }
    }

    public c_mp Header
    {
        get { return this.header; }
        private set { this.header = value; }
    }

    public c_uj Name
    {
        get { return this.name; }
        private set { this.name = value; }
    }

    public c_uo TopIndex
    {
        get { return this.topIndex; }
        private set { this.topIndex = value; }
    }

    public c_ul StringIndex
    {
        get { return this.stringIndex; }
        private set { this.stringIndex = value; }
    }

    public c_um GlobalSubrs
    {
        get { return this.globalSubrs; }
        private set { this.globalSubrs = value; }
    }

    public c_mj Reader
    {
        get { return this.reader; }
    }

    /// <summary>
    /// Resolves a string id through the string index; the charset uses this to turn ids into glyph
    /// names.
    /// </summary>
    public string c_faf71511(ushort sid)
    {
        return this.StringIndex[sid];
    }

    /// <summary>
    /// Moves the shared reader to the table's absolute offset and lets the table parse itself. The
    /// calls on either side bracket that seek, as they do around every out-of-order read in these
    /// files.
    /// </summary>
    internal void c_73bacc7f(c_bs table)
    {
        this.Reader.c_ca2c603();
        this.Reader.c_8ae6c17e(table.Offset, SeekOrigin.Begin);
        table.c_19bbef13(this.Reader);
        this.Reader.c_56f4e565();
    }

    /// <summary>
    /// The order cannot change: each index's position comes from the SkipOffset of the one before
    /// it, so a table can only be built after its predecessor has been read.
    /// </summary>
    private void Load()
    {
        this.Header = new c_mp(this);
        this.c_73bacc7f(this.Header);
        this.Name = new c_uj(this, (long) this.Header.HeaderSize);
        this.c_73bacc7f(this.Name);
        this.TopIndex = new c_uo(this, this.Name.SkipOffset);
        this.c_73bacc7f(this.TopIndex);
        this.StringIndex = new c_ul(this, this.TopIndex.SkipOffset);
        this.c_73bacc7f(this.StringIndex);
        // Only the first top dictionary is used; its glyph program type is passed on to the global
        // subroutine index.
        c_un topDict = this.TopIndex[0];
        this.GlobalSubrs = new c_um(this, topDict.CharstringType, this.StringIndex.SkipOffset);
        this.c_73bacc7f(this.GlobalSubrs);
        this.fontSource = new c_mk(this, topDict);
    }
}
