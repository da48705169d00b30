/*
 * Parses a dictionary table, which repeats a run of operands followed by an operator, and stores
 * it as operator-to-operands pairs. Typed getters let subclasses read an operator's value as an
 * int, a double, raw operands or a list. When an operator is absent, the getters fall back to its
 * default value.
 */
using System;
using System.Collections.Generic;
using ComponentPro.PdfInspector.LegacyProtectedStreamManager;

internal class c_mn : c_bs
{
    private readonly int length;
    private Dictionary<c_bx, c_dy> data;

    /// <summary>
    /// Bytes 0 to 21 are operators and any other byte begins an operand; the lower bound always
    /// holds for a byte.
    /// </summary>
    private static bool IsOperator(byte value)
    {
        return ((0 <= value) && (value <= 0x15));
    }

    /// <summary>
    /// Byte 12 introduces a two-byte operator.
    /// </summary>
    private static bool IsEscape(byte value)
    {
        return (value == 12);
    }

    public c_mn(c_br file, long offset, int length) : base(file, offset)
    {
        this.length = length;
    }

    protected Dictionary<c_bx, c_dy> Data
    {
        get { return this.data; }
        private set { this.data = value; }
    }

    /// <summary>
    /// Gives the byte just after this dictionary, from its absolute start plus its length.
    /// </summary>
    public long SkipOffset
    {
        get { return (this.Offset + ((long) this.length)); }
    }

    /// <summary>
    /// Returns the stored operands converted to an int. An absent operator with no default throws
    /// ArgumentException.
    /// </summary>
    protected int c_f9dcbef7(c_bx op)
    {
        c_dy operands;
        if (!this.Data.TryGetValue(op, out operands))
        {
            if (op.DefaultValue == null)
            {
                throw new ArgumentException("Operator not found");
            }
            return (int) op.DefaultValue;
        }
        return operands.c_77be93b0();
    }

    /// <summary>
    /// There is no default here, so an absent operator always throws.
    /// </summary>
    protected c_dy c_8859747f(c_bx op)
    {
        c_dy operands;
        if (!this.Data.TryGetValue(op, out operands))
        {
            throw new ArgumentException("Operator not found");
        }
        return operands;
    }

    protected double c_4428acf9(c_bx op)
    {
        c_dy operands;
        if (!this.Data.TryGetValue(op, out operands))
        {
            if (op.DefaultValue == null)
            {
                throw new ArgumentException("Operator not found");
            }
            return (double) op.DefaultValue;
        }
        return operands.c_3a809538();
    }

    /// <summary>
    /// Moves the stored operands one by one into a new list. When the default is used instead, it
    /// is cast to the list type unchanged.
    /// </summary>
    protected c_pe c_1fa2d60c(c_bx op)
    {
        c_dy operands;
        if (!this.Data.TryGetValue(op, out operands))
        {
            if (op.DefaultValue == null)
            {
                throw new ArgumentException("Operator not found");
            }
            return (c_pe) op.DefaultValue;
        }
        c_pe result = new c_pe();
        while (operands.Count > 0)
        {
            result.Add(operands.c_c524a341());
        }
        return result;
    }

    /// <summary>
    /// Reads exactly length bytes, then walks them. Operands pile up until an operator byte closes
    /// the group, and the group becomes that operator's entry. A repeated operator keeps only its
    /// last group, and operands after the final operator are dropped.
    /// </summary>
    public override void c_19bbef13(c_mj reader)
    {
        byte[] buffer = new byte[this.length];
        reader.c_19bbef13(buffer, this.length);
        c_nv parser = new c_nv(buffer, c_cd.DictByteEncodings);
        this.Data = new Dictionary<c_bx, c_dy>();
        c_dy operands = new c_dy();
        while (!parser.EndOfFile)
        {
            byte next;
            next = parser.PeekByte(0);
            if (IsOperator(next))
            {
                c_bx op;
                if (IsEscape(next))
                {
                    byte[] bytes = new byte[] { parser.ReadByte(), parser.ReadByte() };
                    op = new c_bx(c_cl.c_48382e99(bytes));
                }
                else
                {
                    op = new c_bx(parser.ReadByte());
                }
                this.Data[op] = operands;
                operands = new c_dy();
            }
            else
            {
                operands.c_f48c32fe(parser.ParseOperand());
            }
        }
    }
}
