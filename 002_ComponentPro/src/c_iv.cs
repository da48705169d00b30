using System;
using System.Collections.Generic;
using System.Globalization;

internal static partial class c_iv {

	private static Dictionary<string, char> s_glyphNameMap;

    /// <summary>
    ///   It returns a unicode char of the first part of the given glyph name.
    /// </summary>
    /// <param name="b"> The glyph name to resolve. </param>
    /// <returns>
    ///   The unicode char.
    /// </returns>
    public static char c_69ae23d3(c_if b) {
        if (b == null || b.get_Value() == null) {
            return '\0';
        }

        return c_69ae23d3(b.get_Value());
    }

	/// <summary>
    /// Determines whether the specified glyph name is a known name.
    /// </summary>
    /// <param name="b">The glyph name.</param>
    /// <returns>
    ///   <c>true</c> if the glyph name is known; otherwise, <c>false</c>.
    /// </returns>
    public static bool c_decc38bb(c_if b) {
        return s_glyphNameMap.ContainsKey(b.get_Value());
    }

	/// <summary>
    /// Determines whether the specified glyph name is a known name.
    /// </summary>
    /// <param name="b">The glyph name.</param>
    /// <returns>
    ///   <c>true</c> if the glyph name is known; otherwise, <c>false</c>.
    /// </returns>
    public static bool c_decc38bb(string b) {
        return s_glyphNameMap.ContainsKey(b);
    }

	/// <summary>
    ///   It returns a unicode char of the first part of the given glyph name.
    /// </summary>
    /// <param name="b"> The glyph name to resolve. </param>
    /// <returns>
    ///   The unicode char.
    /// </returns>
    public static char c_69ae23d3(string b) {
        if (b == null) {
            return '\0';
        }

        int dotIndex = b.IndexOf('.');
        // A leading dot (index 0) is kept, so ".notdef" is looked up whole rather than as an empty
        // name.
        if (dotIndex > 0) {
            b = b.Substring(0, dotIndex);
        }

        string[] array = b.Split('_');
        if (array.Length > 0) {
            // Only the part before the first '_' is resolved, so "uni0041_alt" yields the same
            // char as "uni0041". Split always returns at least one element, so the fallback below
            // is not reached.
            return ResolveGlyphName(array[0]);
        }

        return '\0';
    }

    /// <summary>
    ///   Parses a hexadecimal character code.
    /// </summary>
    /// <param name="b"> The input string to parse. </param>
    /// <returns> The unicode char. </returns>
    private static char ParseHexChar(string b) {
        char result = '\0';
        // Parse failures (empty, non-hex, too long) are swallowed and return '\0'.
        try {
            int intvalue = int.Parse(b, NumberStyles.HexNumber);
            result = unchecked((char)intvalue);
        } catch {
        }
        return result;
    }

    /// <summary>
    ///   It returns a unicode char for a single glyph name.
    /// </summary>
    /// <param name="b"> The glyph name to resolve. </param>
    /// <returns>
    ///   The unicode char.
    /// </returns>
    private static char ResolveGlyphName(string b) {
        char result;
        // Map entries win over the "uni"/"u" forms, so a name like "u" itself is resolved from the
        // map first.
        if (s_glyphNameMap.TryGetValue(b, out result)) {
            return result;
        }
        // Only the first four hex digits after "uni" are read: "uni00410042" gives 'A'; fewer than
        // four digits gives '\0'.
        if (b.StartsWith("uni")) {
            int num = 0;
            b = b.Substring(3);
            result = ((num + 4 <= b.Length)
                    ? ParseHexChar(b.Substring(num, 4))
                       : '\0');
        } else {
            // Names that are neither in the map nor start with "u" throw, while malformed hex
            // after "u" quietly gives '\0'.
            if (!b.StartsWith("u")) {
                throw new ArgumentException("The encoding is not supported.");
            }

            // "u" accepts any length; values above 0xFFFF wrap to 16 bits, so "u1F600" gives
            // 0xF600.
            result = ParseHexChar(b.Substring(1, b.Length - 1));
        }

        return result;
    }
}
