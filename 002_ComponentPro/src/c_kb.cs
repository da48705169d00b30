/// <summary>
/// Two-type comparison delegate and small enums for sort order, match degree, side and priority.
/// </summary>
internal delegate int PairComparison<TFirst, TSecond>(TFirst first, TSecond second);

internal enum SortOrder {
    Ascending = 0,
    Descending = 1,
}

internal enum MatchKind {
    None = 0,
    Partial = 1,
    Full = 2,
}

/// <summary>
/// Both is written first but holds 2; Left is 0, so default(Side) is Left.
/// </summary>
internal enum Side {
    Both = 2,
    Left = 0,
    Right = 1,
}

internal enum Priority {
    Override = 100,
    Default = 0,
    Level1 = 1,
    Level2 = 2,
    Level10 = 10,
    Level20 = 20,
    Level30 = 30,
}
