/*
 * Stores a colour as four byte channels: alpha, red, green and blue. The static factories take
 * fractions in the 0 to 1 range, integers of a given bit depth, gray levels, CMYK inks or a packed
 * 32-bit value. Each one scales or clamps its inputs to bytes and then builds the struct through
 * the byte constructor. Equality, the operators and the hash all compare or combine the four
 * channels in the same order.
 */
using System;
using System.Linq;

internal struct ArgbColor
{
    private byte alpha;
    private byte red;
    private byte green;
    private byte blue;

    /// <summary>
    /// Alpha is 0 and the colour channels are black, so this is fully transparent. Each access
    /// builds a new value.
    /// </summary>
    public static ArgbColor Transparent
    {
        get { return FromArgb(0, 0, 0, 0); }
    }

    public static ArgbColor Black
    {
        get { return FromArgb(255, 0, 0, 0); }
    }

    public static ArgbColor White
    {
        get { return FromArgb(255, 255, 255, 255); }
    }

    public byte A
    {
        get { return alpha; }
        set { alpha = value; }
    }

    public byte R
    {
        get { return red; }
        set { red = value; }
    }

    public byte G
    {
        get { return green; }
        set { green = value; }
    }

    public byte B
    {
        get { return blue; }
        set { blue = value; }
    }

    public ArgbColor(byte a, byte r, byte g, byte b)
        : this()
    {
        alpha = a;
        red = r;
        green = g;
        blue = b;
    }

    /// <summary>
    /// The alpha channel is fixed at 255, so colours made this way are always opaque.
    /// </summary>
    public ArgbColor(byte r, byte g, byte b)
        : this(255, r, g, b)
    { }

    /// <summary>
    /// Values above 1 clamp to 255 and values below 0 clamp to 0. Values in between are truncated
    /// rather than rounded, so 0.5 gives 127.5, which becomes 127.
    /// </summary>
    public static byte ToByte(double fraction)
    {
        if (fraction > 1)
            return 255;
        if (fraction < 0)
            return 0;
        return (byte)(fraction * 255);
    }

    public static ArgbColor WithAlpha(byte a, ArgbColor color)
    {
        return FromArgb(a, color.red, color.green, color.blue);
    }

    /// <summary>
    /// Each component is scaled against the largest value its bit depth can hold before it becomes
    /// a byte.
    /// </summary>
    public static ArgbColor FromArgb(int a, int r, int g, int b, int bitsPerComponent)
    {
        byte alphaByte = ToByte(a, bitsPerComponent);
        byte redByte = ToByte(r, bitsPerComponent);
        byte greenByte = ToByte(g, bitsPerComponent);
        byte blueByte = ToByte(b, bitsPerComponent);
        return FromArgb(alphaByte, redByte, greenByte, blueByte);
    }

    public static ArgbColor FromArgb(double a, double r, double g, double b)
    {
        byte alphaByte = ToByte(a);
        byte redByte = ToByte(r);
        byte greenByte = ToByte(g);
        byte blueByte = ToByte(b);
        return FromArgb(alphaByte, redByte, greenByte, blueByte);
    }

    public static ArgbColor FromArgb(byte a, byte r, byte g, byte b)
    {
        return new ArgbColor(a, r, g, b);
    }

    public static ArgbColor FromGray(double gray)
    {
        return FromGray(ToByte(gray));
    }

    public static ArgbColor FromGray(int gray, int bitsPerComponent)
    {
        return FromGray(ToByte(gray, bitsPerComponent));
    }

    public static ArgbColor FromGray(byte gray)
    {
        return new ArgbColor(gray, gray, gray);
    }

    /// <summary>
    /// Each ink is first scaled to a byte using its bit depth, and then the byte overload does the
    /// mixing.
    /// </summary>
    public static ArgbColor FromCmyk(int cyan, int magenta, int yellow, int black, int bitsPerComponent)
    {
        byte cyanByte = ToByte(cyan, bitsPerComponent);
        byte magentaByte = ToByte(magenta, bitsPerComponent);
        byte yellowByte = ToByte(yellow, bitsPerComponent);
        byte blackByte = ToByte(black, bitsPerComponent);
        return FromCmyk(cyanByte, magentaByte, yellowByte, blackByte);
    }

    public static ArgbColor FromCmyk(double cyan, double magenta, double yellow, double black)
    {
        byte cyanByte = ToByte(cyan);
        byte magentaByte = ToByte(magenta);
        byte yellowByte = ToByte(yellow);
        byte blackByte = ToByte(black);
        return FromCmyk(cyanByte, magentaByte, yellowByte, blackByte);
    }

    /// <summary>
    /// Each channel is 255 minus the sum of its ink and black, capped at 255. The sum is taken as
    /// an int, so it cannot wrap. For example, cyan 100 with black 50 gives red 105. Cyan 200 with
    /// black 100 sums to 300, which caps at 255 and gives red 0.
    /// </summary>
    public static ArgbColor FromCmyk(byte cyan, byte magenta, byte yellow, byte black)
    {
        byte r = (byte)(255 - Math.Min((int)255, (int)(cyan + black)));
        byte g = (byte)(255 - Math.Min((int)255, (int)(magenta + black)));
        byte b = (byte)(255 - Math.Min((int)255, (int)(yellow + black)));
        return new ArgbColor(r, g, b);
    }

    /// <summary>
    /// Alpha is read from the top byte. The mask keeps the sign bit of a negative int from leaking
    /// in, so 0x80FF0000 gives alpha 128 and red 255.
    /// </summary>
    public static ArgbColor FromArgbValue(int argb)
    {
        byte b = (byte)(argb & 0xff);
        byte g = (byte)((argb >> 8) & 0xff);
        byte r = (byte)((argb >> 16) & 0xff);
        byte a = (byte)((argb >> 24) & 0xff);
        return FromArgb(a, r, g, b);
    }

    /// <summary>
    /// The largest value is 2 to the power bitsPerComponent, minus 1. With 4 bits this is 15, so 15
    /// maps to 255 and anything larger clamps to 255.
    /// </summary>
    private static byte ToByte(int component, int bitsPerComponent)
    {
        double max = (1 << bitsPerComponent) - 1;
        return ToByte(component / max);
    }

    public static bool operator ==(ArgbColor left, ArgbColor right)
    {
        return left.IsSameAs(right);
    }

    public static bool operator !=(ArgbColor left, ArgbColor right)
    {
        return !(left == right);
    }

    public byte GetRed()
    {
        return red;
    }

    /// <summary>
    /// This packs the channels in the same order that FromArgbValue reads them. When alpha is 128
    /// or more, the sign bit is set and the result is negative.
    /// </summary>
    public int ToArgb()
    {
        return alpha << 24 | red << 16 | green << 8 | blue;
    }

    public override int GetHashCode()
    {
        int hash = 17;
        hash = hash * 23 + alpha.GetHashCode();
        hash = hash * 23 + red.GetHashCode();
        hash = hash * 23 + green.GetHashCode();
        hash = hash * 23 + blue.GetHashCode();
        return hash;
    }

    /// <summary>
    /// A null or any non-ArgbColor object is never equal. Otherwise the boxed value is unboxed and
    /// compared channel by channel.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || !(obj is ArgbColor))
            return false;

        return this.IsSameAs((ArgbColor)obj);
    }

    public bool IsSameAs(ArgbColor other)
    {
        return this.alpha == other.alpha && this.red == other.red
            && this.green == other.green && this.blue == other.blue;
    }
}
