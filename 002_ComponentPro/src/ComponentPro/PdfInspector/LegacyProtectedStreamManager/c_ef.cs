namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
	/// <summary>
	/// The encryptions of Type 1 font programs: a the eexec section (key 55665), b charstrings
	/// and subroutines (key 4330).
	/// </summary>
	internal enum c_ef
	{
		a,
		b
	}
}
