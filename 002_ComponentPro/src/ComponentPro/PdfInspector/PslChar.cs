using System;
using System.Reflection;
using System.IO;

using ComponentPro.IO;

namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// Contains internal methods crucial to the recognition of invalid or special characters in PostScript.
	/// </summary>
	internal static class PslChar
	{
		/// <summary>
		/// The standard PostScript's NUL character.
		/// </summary>
		public const char Nul = '\0';

		/// <summary>
		/// The standard PostScript's TAB character.
		/// </summary>
		public const char Tab = '\t';

		/// <summary>
		/// The standard PostScript's EOL character.
		/// </summary>
		public const char Eol = '\n';

		/// <summary>
		/// The standard PostScript's whitespace character.
		/// </summary>
		public const char Whitespace = ' ';

		/// <summary>
		/// The universally opaque character. Used for unspecified characters.
		/// </summary>
		public const char Opaque = 'X';

		/// <summary>
		/// Gets a URI to the assembly resource file.
		/// </summary>
		/// <param name="uri"></param>
		/// <returns>A URI to the assembly resource file.</returns>
		public static Uri GetResourceUri( string uri )
		{
			// AssemblyName parses the full display name, so only the simple name goes into the
			// path.
			var assembly = new System.Reflection.AssemblyName( typeof( PslChar ).Assembly.FullName );

			// For an assembly named Foo and uri "img/a.png" this gives "/Foo;component/img/a.png".
			string overrideUri = "/" + assembly.Name + ";component/" + uri;

			var result = new Uri( overrideUri, UriKind.Relative );
			return result;
		}

		/// <summary>
		/// Gets a stream to the aseembly resource file.
		/// </summary>
		/// <param name="uri"></param>
		/// <returns>A stream to the aseembly resource file.</returns>
		public static Stream GetResource( string uri )
		{
			// The uri is the manifest resource name, not the component path that GetResourceUri
			// builds. Returns null when no such resource exists.
			Stream result = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( uri );

			return result;
		}

		/// <summary>
		/// Determines whether the specified character is an EOL.
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		public static bool IsEol( char ch )
		{
			// Only '\n' counts as an end of line here; a lone '\r' does not.
			return ( ch == '\n' );
		}

		/// <summary>
		/// Determines whether the specified character is a TAB.
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		public static bool IsTab( char ch )
		{
			return ( ch == '\t' );
		}

		/// <summary>
		/// Determines whether the specified character is a NUL.
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		public static bool IsNul( char ch )
		{
			return ( ch == '\0' );
		}
	}
}
