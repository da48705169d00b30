/// <summary>
/// A two-state load flag and a generic element factory delegate.
/// </summary>
internal enum ObjectState : int {
	Unloaded = 0,
	Loaded = 1,
}

internal delegate T ElementFactory<T>(c_li owner, c_lh context);
