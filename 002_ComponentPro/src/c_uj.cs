/*
 * Reads the name index and decodes each name from UTF-8 the first time it is asked for, then
 * caches it.
 */
using System.IO;

internal class c_uj : c_mm
{
    private string[] names;

    public c_uj(c_br file, long offset) : base(file, offset)
    {
    }

    public string this[ushort index]
    {
        get
        {
            return this.GetName(index);
        }
    }

    /// <summary>
    /// Seeks to the entry inside the index data and reads its bytes as a string, with the paired
    /// calls around the read.
    /// </summary>
    private string ReadName(c_mj reader, uint offset, int length)
    {
        reader.c_ca2c603();
        reader.c_8ae6c17e(this.DataOffset + offset, SeekOrigin.Begin);
        string str = reader.c_faf71511(length);
        reader.c_56f4e565();
        return str;
    }

    private string GetName(int index)
    {
        if (this.names[index] == null)
        {
            this.names[index] = this.ReadName(base.Reader, this.Offsets[index], this.c_efd02bd5(index));
        }
        return this.names[index];
    }

    public override void c_19bbef13(c_mj reader)
    {
        base.c_19bbef13(reader);
        // With no entries the cache stays null, so any lookup then fails.
        if (this.Count != 0)
        {
            this.names = new string[this.Count];
        }
    }
}
