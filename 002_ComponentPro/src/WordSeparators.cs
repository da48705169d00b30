/// <summary>
/// Keeps a shared static set of separator characters in a dictionary whose keys act as the set. The
/// static constructor seeds it with seven defaults: period, comma, exclamation mark, question mark,
/// space, colon and semicolon. Add calls Dictionary.Add, so adding a character that is already
/// present throws. Clear also removes the defaults, and only the private AddDefaults can restore
/// them. ToCharacterClass wraps the characters in square brackets, or returns an empty string when
/// the set is empty.
/// </summary>
internal static class WordSeparators {
    internal static bool Contains(char separator) {
        return separators.ContainsKey(separator);
    }
    internal static void Add(char separator) {
        separators.Add(separator, true);
    }
    internal static void Clear() {
        separators.Clear();
    }
    internal static string ToCharacterClass() {
        if (separators.Count == 0) {
            return "";
        }
        var builder = new System.Text.StringBuilder();
        builder.Append('[');
        foreach (var entry in separators) {
            char separator = entry.Key;
            builder.Append(separator);
        }
        builder.Append(']');
        return builder.ToString();
    }
    private static readonly System.Collections.Generic.Dictionary<char, bool> separators;
    private static readonly char[] defaultSeparators;
    static WordSeparators() {
        defaultSeparators = new char[] { '.', ',', '!', '?', ' ', ':', ';' };
        separators = new System.Collections.Generic.Dictionary<char, bool>();
        AddDefaults();
    }
    private static void AddDefaults() {
        foreach (char separator in defaultSeparators) {
            Add(separator);
        }
    }
}
