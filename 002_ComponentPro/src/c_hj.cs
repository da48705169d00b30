/*
 * Builds the PDF header line from a version number, 1.7 when none is given.
 */
using System.Globalization;
using ComponentPro.Drawing;

internal class c_hj
{
	public const double a = 1.3333333333333333;

	public const int aea = 2048;

	private const double Dpi = 96.0;

	private const double DefaultVersion = 1.7;

	private readonly string header;

	[System.Runtime.CompilerServices.SpecialName]
	public string get_PdfHeader()
	{
		return header;
	}

	public c_hj(double version = 1.7)
	{
		// Invariant culture keeps '.' as separator in every locale, giving "%PDF-1.7".
		header = string.Format(CultureInfo.InvariantCulture, "%PDF-{0}", version);
	}
}
