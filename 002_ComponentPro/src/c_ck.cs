/// <summary>
/// A byte source the tokenizer helpers (c_ej, c_dv) read from: the current byte, a look-ahead
/// byte and the position.
/// </summary>
internal interface c_ck
{
	long Position { get; }

	bool EndOfFile { get; }

	/// <summary>Returns the current byte and moves to the next one.</summary>
	byte c_19bbef13();

	/// <summary>Peeks: 0 is the current byte, 1 the one after it.</summary>
	byte c_8ae6c181(int index = 0);
}
