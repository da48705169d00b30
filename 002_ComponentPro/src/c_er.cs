/// <summary>
/// Compares an item with a search key: 0 when the item holds the key, above 0 when the key lies
/// after the item, below 0 when before.
/// </summary>
internal delegate int c_er<TItem, TKey>(TItem item, TKey key);
