/// <summary>
/// Reads the fixed header at offset 0. It skips two bytes, then reads the header size, which tells
/// c_br where the name index begins, and the default offset size.
/// </summary>
internal class c_mp : c_bs
{
    private byte headerSize;
    private byte offSize;

    public c_mp(c_br file) : base(file, 0L)
    {
    }

    public byte HeaderSize
    {
        get { return this.headerSize; }
        set { this.headerSize = value; }
    }

    public byte OffSize
    {
        get { return this.offSize; }
        set { this.offSize = value; }
    }

    public override void c_19bbef13(c_mj reader)
    {
        reader.c_f95a1373();
        reader.c_f95a1373();
        this.HeaderSize = reader.c_f95a1373();
        this.OffSize = reader.c_6b067902();
    }
}
