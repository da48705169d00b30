/*
 * Reads unsigned integers one to four bytes wide, and UTF-8 strings, from the font bytes. The
 * three-byte read fills only part of a four-byte buffer, so its value widens to a uint.
 */
using System;
using System.Text;

internal class c_mj : c_q
{
    public c_mj(byte[] data) : base(data)
    {
    }

    public byte c_f95a1373()
    {
        return this.c_19bbef13();
    }

    public ushort c_f984136a()
    {
        byte[] buffer = new byte[2];
        this.c_d255ade7(buffer, 2);
        return BitConverter.ToUInt16(buffer, 0);
    }

    public uint c_f986136d()
    {
        byte[] buffer = new byte[4];
        this.c_d255ade7(buffer, 3);
        return BitConverter.ToUInt32(buffer, 0);
    }

    public uint c_f988136c()
    {
        byte[] buffer = new byte[4];
        this.c_d255ade7(buffer, 4);
        return BitConverter.ToUInt32(buffer, 0);
    }

    /// <summary>
    /// Reads an offset of the given width. Any width outside 1 to 4 throws NotSupportedException,
    /// so a corrupt offset-size byte stops parsing.
    /// </summary>
    public uint c_eaca9b76(byte offSize)
    {
        switch (offSize)
        {
            case 1:
                return (uint) this.c_f95a1373();
            case 2:
                return (uint) this.c_f984136a();

            case 3:
                return this.c_f986136d();

            case 4:
                return this.c_f988136c();
        }
        throw new NotSupportedException();
    }

    public byte c_6b067902()
    {
        return this.c_f95a1373();
    }

    public ushort c_e07658f0()
    {
        return this.c_f984136a();
    }

    /// <summary>
    /// Decodes exactly length bytes as UTF-8.
    /// </summary>
    public string c_faf71511(int length)
    {
        byte[] buffer = new byte[length];
        this.c_19bbef13(buffer, length);
        return Encoding.UTF8.GetString(buffer, 0, buffer.Length);
    }
}
