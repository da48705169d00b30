/*
 * Maps character codes to glyph names. The encoding table lists the code of each glyph after glyph
 * 0, and a code's position in that list is also the index of its name in the charset.
 */
using System;
using System.Collections.Generic;

internal class c_mo : c_bs, c_bt
{
    private readonly c_ml charset;
    private List<ushort> codes;
    private c_bv supplementalEncoding;

    public c_mo(c_br file, c_ml charset, long offset) : base(file, offset)
    {
        this.charset = charset;
    }

    public c_bv SupplementalEncoding
    {
        get { return this.supplementalEncoding; }
        private set { this.supplementalEncoding = value; }
    }

    private void ReadFormat0(c_mj reader)
    {
        byte count = reader.c_f95a1373();
        this.codes = new List<ushort>(count);
        for (int i = 0; i < count; i++)
        {
            this.codes.Add((ushort) reader.c_f95a1373());
        }
    }

    /// <summary>
    /// Each range gives a first code and a count of the codes that follow; first 65 with left 2
    /// yields 65, 66, 67. The byte cast wraps any value past 255.
    /// </summary>
    private void ReadFormat1(c_mj reader)
    {
        byte rangeCount = reader.c_f95a1373();
        this.codes = new List<ushort>();
        for (int i = 0; i < rangeCount; i++)
        {
            byte first = reader.c_f95a1373();
            byte left = reader.c_f95a1373();
            this.codes.Add(first);
            for (int j = 0; j < left; j++)
            {
                this.codes.Add((byte) ((first + j) + 1));
            }
        }
    }

    /// <summary>
    /// The format byte, tested through c_eq against 0, chooses between the range layout and the
    /// plain list. A second test against 7 decides whether a supplemental block follows and is
    /// read.
    /// </summary>
    public override void c_19bbef13(c_mj reader)
    {
        byte format = reader.c_f95a1373();
        if (c_eq.c_134fbefe(format, 0))
        {
            this.ReadFormat1(reader);
        }
        else
        {
            this.ReadFormat0(reader);
        }
        if (c_eq.c_134fbefe(format, 7))
        {
            this.SupplementalEncoding = new c_bv();
            this.SupplementalEncoding.c_19bbef13(reader);
        }
    }

    /// <summary>
    /// Position index in codes describes glyph index + 1, which is the same position in the
    /// charset's name array. An unknown code gives ".notdef", and a repeated code resolves to its
    /// first position.
    /// </summary>
    public string c_84809a9b(c_br file, ushort code)
    {
        int index = this.codes.IndexOf(code);
        if (index < 0)
        {
            return ".notdef";
        }
        return this.charset[(ushort) index];
    }
}
