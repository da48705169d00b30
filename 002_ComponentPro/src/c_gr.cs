/// <summary>
/// Names the seven CMap keywords that open a mapping section; c_fdbae5db reports whether a token is
/// one of them, matching case-sensitively.
/// </summary>
internal static class c_gr
{
	public const string a = "beginbfrange";
	public const string b = "beginbfchar";
	public const string c = "begincodespacerange";

	public const string d = "begincidchar";
	public const string e = "begincidrange";
	public const string f = "beginnotdefchar";
	public const string g = "beginnotdefrange";

	public static bool c_fdbae5db (string keyword)
	{
		switch (keyword)
		{
			case b:
			case a:
			case c:
			case d:
			case e:
			case f:
			case g:
				return true;
			default:
				return false;
		}
	}
}
