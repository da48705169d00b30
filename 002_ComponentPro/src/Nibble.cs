/*
 * Wraps a single byte value in a reference type with value-based equality and hex formatting.
 * SplitByte turns one byte into two of these: c_eq supplies a bit array, and four-bit slices of it
 * are taken.
 */
using System;

internal class Nibble
{
    private readonly byte value;

    public static Nibble[] SplitByte(byte source)
    {
        // The slice starting at bit 0 goes into index 1, and the slice starting at bit 4 goes into
        // index 0.
        byte[] bits = c_eq.c_e816a341(source);
        Nibble[] nibbles = new Nibble[2];
        nibbles[1] = new Nibble(c_eq.c_d4138e96(bits, 0, 4));
        nibbles[0] = new Nibble(c_eq.c_d4138e96(bits, 4, 4));

        return nibbles;
    }

    /// <summary>
    /// A null left side is equal only to a null right side. Otherwise Equals compares the stored
    /// bytes.
    /// </summary>
    public static bool operator ==(Nibble left, Nibble right)
    {
        if (ReferenceEquals(left, null))
            return ReferenceEquals(right, null);
        return left.Equals(right);
    }

    public static bool operator !=(Nibble left, Nibble right)
    {
        return !(left == right);
    }

    public Nibble(byte value)
    {
        this.value = value;
    }

    public override bool Equals(object obj)
    {
        Nibble other = obj as Nibble;
        if (other == null)
            return false;
        return this.value == other.value;
    }

    public override int GetHashCode()
    {
        int hash = 17;
        hash = hash * 23 + value.GetHashCode();
        return hash;
    }

    /// <summary>
    /// The byte is formatted as uppercase hex without padding, so 10 prints as "A".
    /// </summary>
    public override string ToString()
    {
        return string.Format("{0:X}", value);
    }
}
