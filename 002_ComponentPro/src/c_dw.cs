/// <summary>
/// Keywords of the file syntax.
/// </summary>
internal static class c_dw
{
	/// <summary>The token kind of a keyword read from the file.</summary>
	public static c_ee c_d34c03b5(string text)
	{
		switch (text)
		{
			case "true":
			case "false":
				return c_ee.j;
			case "null":
				return c_ee.l;
			default:
				return c_ee.a;
		}
	}

	/// <summary>Whether the text is a keyword of the file syntax.</summary>
	public static bool c_a0ff6310(string text)
	{
		switch (text)
		{
			case "obj":
			case "endobj":
			case "stream":
			case "endstream":
			case "R":
			case "xref":
			case "trailer":
			case "startxref":
			case "true":
			case "false":
			case "null":
				return true;
			default:
				return false;
		}
	}
}
