using System.Collections.Generic;

/// <summary>
/// Character lookup table.
/// </summary>
internal static partial class CharacterMapping
{
    #region Static Fields

    /// <summary>Mapping of keys to characters.</summary>
    private static Dictionary<string, char> charMap;

    #endregion

    #region Static Constructors

    /// <summary>
    /// Runs once per AppDomain before first access to this class, so the map is filled exactly
    /// once.
    /// </summary>
    static CharacterMapping()
    {
        // Fills charMap; lookups before this completes cannot happen because the type initializer
        // blocks them.
        InitializeMap();
    }

    #endregion
}
