/// <summary>
/// Embedding choice of None, Subset or Full, with None as the default.
/// </summary>
internal enum EmbeddingMode {
	None = 0,
	Subset = 1,
	Full = 2,
}
