/*
 * Parses the index layout shared by the name, string and glyph tables: an entry count, an offset
 * size, count + 1 offsets, then the entry data. Subclasses locate entries with Offsets, DataOffset
 * and c_efd02bd5, and use SkipOffset to find where the next table begins.
 */
using System.IO;
using System.Linq;

internal class c_mm : c_bs
{
    private ushort count;
    private uint[] offsets;
    private long dataOffset;
    private long dataEnd;

    public c_mm(c_br file, long offset) : base(file, offset)
    {
    }

    /// <summary>
    /// With no entries, the next table starts right after the count. Otherwise it starts after the
    /// last entry's data; for offsets 1, 4, 9 that is DataOffset + 9.
    /// </summary>
    public long SkipOffset
    {
        get
        {
            if (this.Offsets == null)
            {
                return this.DataOffset;
            }
            return (this.DataOffset + ((long)System.Linq.Enumerable.Last<uint>(this.Offsets)));
        }
    }

    public ushort Count
    {
        get { return this.count; }
        private set { this.count = value; }
    }

    protected uint[] Offsets
    {
        get { return this.offsets; }
        private set { this.offsets = value; }
    }

    protected long DataOffset
    {
        get { return this.dataOffset; }
        private set { this.dataOffset = value; }
    }

    /// <summary>
    /// Returns the byte length of an entry from two consecutive offsets, so offsets 1 and 4 give 3.
    /// It throws when the offsets run backwards or reach past the end of the data.
    /// </summary>
    protected int c_efd02bd5(int index)
    {
        uint start = this.Offsets[index];
        uint end = this.Offsets[index + 1];
        if (end < start || this.DataOffset + (long) end > this.dataEnd)
        {
            throw new InvalidDataException("Index entry lies outside the font data.");
        }
        return (int) (end - start);
    }

    public override void c_19bbef13(c_mj reader)
    {
        this.Count = reader.c_f984136a();
        if (this.Count == 0)
        {
            this.DataOffset = reader.Position;
        }
        else
        {
            byte offSize = reader.c_6b067902();
            ushort itemCount = this.Count;
            this.Offsets = new uint[itemCount + 1];
            for (int i = 0; i <= itemCount; i++)
            {
                this.Offsets[i] = reader.c_eaca9b76(offSize);
            }
            // Offsets count from one, so subtracting one makes DataOffset + offset land on the
            // entry's first byte.
            this.DataOffset = reader.Position - 1L;
        }
        // Records where the data ends by seeking to the end, so that c_efd02bd5 can check entry
        // bounds.
        reader.c_ca2c603();
        reader.c_8ae6c17e(0L, SeekOrigin.End);
        this.dataEnd = reader.Position;
        reader.c_56f4e565();
    }
}
