/*
 * Low-level PostScript lexing routines: each consumes characters from a _PslReader and stops on
 * the first character after its token. The skip routines drop whitespace and '%' comments. The
 * read routines turn names, numbers, keywords, hex strings and literal strings into text or bytes.
 * Hex digits and '#' name escapes are decoded through one lookup table that the static constructor
 * fills once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ComponentPro.IO;

namespace ComponentPro.PdfInspector
{
	internal static class _PslExtensions
	{
		/// <summary>
		/// Indexed by ASCII code below 128; only '0'-'9', 'A'-'F' and 'a'-'f' hold their digit
		/// values, and every other entry stays 0.
		/// </summary>
		static int[] _sHexConversionTable;

		static _PslExtensions()
		{
			_sHexConversionTable = new int[128];
			int i = 0;

			for( ; i < 10; i++ )
			{
				_sHexConversionTable[0x30 + i] = i;
			}

			for( i = 0; i < 6; i++ )
			{
				_sHexConversionTable[0x61 + i] =
					_sHexConversionTable[0x41 + i] = 10 + i;
			}
		}

		/// <summary>
		/// The do-while consumes at least one character and stops right after the '\n', so the
		/// reader ends at the start of the next line.
		/// </summary>
		public static void SkipEOL( _PslReader reader )
		{
			do
			{
			}
			while( !reader.EndOfFile && ( reader.NextChar() != '\n' ) );
		}

		/// <summary>
		/// Alternates space skipping with skipping whole '%' lines, so input like "  % a\n % b\n
		/// 12" ends positioned on '1'.
		/// </summary>
		public static void SkipWhiteSpaces( _PslReader reader )
		{
			// skip white spaces
			SkipSpaces( reader );
			// skip comments
			while( !reader.EndOfFile && reader.Peek() == '%' )
			{
				SkipEOL( reader );
				SkipSpaces( reader );
			}
		}

		public static void SkipSpaces( _PslReader reader )
		{
			while( !reader.EndOfFile && _PslTokenizer.IsWhiteSpace( reader.Peek() ) )
			{
				reader.NextChar();
			}
		}

		public static string ReadKeyword( byte[] buffer )
		{
			return System.Text.Encoding.UTF8.GetString( buffer, 0, buffer.Length );
		}

		public static string ReadKeyword( _PslReader reader )
		{

			var builder = new System.Text.StringBuilder();

			while( !reader.EndOfFile && _PslTokenizer.IsRegular( reader ) )
			{

				builder.Append( (char)reader.NextChar() );
			}

			return builder.ToString();
		}

		/// <summary>
		/// Expects the reader on the leading '/' and stops before a delimiter without consuming it;
		/// a '#' plus two hex digits becomes one character, so "/A#20B" yields "A B".
		/// </summary>
		public static string ReadName( _PslReader reader )
		{
			var builder = new System.Text.StringBuilder();


			// ignore the leading slash

			reader.NextChar();

			while( !reader.EndOfFile && !_PslTokenizer.IsDelimiter( reader.Peek() ) )
			{
				char c = (char)reader.NextChar();

				if( c == '#' )
				{

					string converted;

					if( TryReadEscaped( reader, out converted ) )
					{
						builder.Append( converted );
					}
					else
					{
						// On a rejected escape, the '#' and any hex digits already read are kept
						// literally.
						builder.Append( c );
						builder.Append( converted );
					}
				}
				else
				{
					builder.Append( c );
				}

				// continue on invalid sequences.
			}

			return builder.ToString();
		}

		public static string ReadNumber( _PslReader reader )
		{
			var builder = new System.Text.StringBuilder();

			while( !reader.EndOfFile && !_PslTokenizer.IsDelimiter( reader.Peek() ) && _PslTokenizer.IsRegular( reader ) )
			{
				builder.Append( (char)reader.NextChar() );
			}

			return builder.ToString();
		}

		/// <summary>
		/// Non-hex characters are dropped, and an odd digit count gets a trailing '0', so
		/// "&lt;ABC&gt;" yields {0xAB, 0xC0}.
		/// </summary>
		public static byte[] ReadHexString( _PslReader reader )
		{
			var builder = new System.Text.StringBuilder();

			// ignore the leading "<"
			reader.NextChar();

			while( !reader.EndOfFile && reader.Peek() != '>' )
			{
				if( true == _PslTokenizer.IsXDigit( reader.Peek() ) )
				{
					builder.Append( (char)reader.NextChar() );
				}
				else
				{
					// ignore the unexpected.
					reader.NextChar();
				}
			}

			if( !reader.EndOfFile )
			{
				// ignore the trailing ">"
				reader.NextChar();
			}

			if( builder.Length % 2 == 1 )
			{
				builder.Append( "0" );
			}

			return ConvertHexBytes( builder.ToString() );
		}

		/// <summary>
		/// Counts nested unescaped parentheses, so "(a(b)c)" returns the bytes of "a(b)c" and
		/// consumes the final ')'.
		/// </summary>
		public static byte[] ReadString( _PslReader reader )
		{
			var buffer = new System.Collections.Generic.List<byte>();

			// ignore the leading "("
			reader.NextChar();

			// literal strings closed only with ")"
			// but can contain other parentheses as long as they are balanced
			int parenthesisBalance = 1;

			while( true )
			{

				// Captured before the step so the throw below fires only when the reader was
				// already at end of input and the step made no progress.
				bool peekedEOF = reader.EndOfFile;

				if( reader.Peek() == '\\' )
				{
					if( IsValidEscapeSequence( reader.Peek( 1 ) ) )
					{
						// ignore the backslash.
						reader.NextChar();

						// escape sequences are special
						// In such cases, the backslash shall be ignored, and the character shall be added to the string; 
						// for example, (\)) specifies a string containing a single right parenthesis.

						if( ( reader.Peek() != '\r' ) && ( reader.Peek() != '\n' ) )
						{
							buffer.Add( (byte)ConvertEscapedCharacter( reader.NextChar() ) );
						}

						else
						{
							SkipSpaces( reader );
						}

					}
					else if( _PslTokenizer.IsDigit( reader.Peek( 1 ) ) )
					{

						// ignore the backslash.
						reader.NextChar();

						// octal character code of up to three digits

						var octalSeq = new System.Collections.Generic.List<byte>();

						// Allows at most three octal digits, and shorter runs are left-padded with
						// zeros: "\7" becomes 0,0,7 = 7, and "\101" gives 64+0+1 = 65.
						int iter = 3;

						while( _PslTokenizer.IsDigit( reader.Peek() ) && --iter >= 0 )
						{
							octalSeq.Add( (byte)( reader.NextChar() - '0' ) );
						}

						while( octalSeq.Count < 3 )
						{
							octalSeq.Insert( 0, 0 );
						}

						int total = 0;
						int mul = 1;

						for( int i = 2; i >= 0; i-- )
						{
							total += ( octalSeq[i] * mul );
							mul <<= 3;
						}

						buffer.Add( (byte)total );
					}
					else
					{
						// ignore
						reader.NextChar();
					}
				}
				else
				{
					// unescaped paraenthesis, checks weither the open and close parenthesis are balanced
					if( '(' == reader.Peek() )
					{
						parenthesisBalance++;
					}
					else if( ')' == reader.Peek() )
					{
						parenthesisBalance--;

						if( 0 == parenthesisBalance )
						{
							break;
						}
					}

					buffer.Add( reader.NextChar() );

					if( peekedEOF && reader.EndOfFile )
					{
						_PslPreconditions.ThrowInvalidReaderPosition();
					}
				}
			}

			// ignore the trailing ")"
			reader.NextChar();

			return buffer.ToArray();
		}

		/// <summary>
		/// Unlike ReadHexString, odd-length input is padded at the front, so "ABC" becomes {0x0A,
		/// 0xBC}; null or empty input gives an empty array.
		/// </summary>
		public static byte[] ConvertHexBytes( string input )
		{
			if( string.IsNullOrEmpty( input ) )
			{
				return new byte[0];
			}

			if( input.Length % 2 != 0 )
			{
				input = "0" + input;
			}

			byte[] buffer = new byte[input.Length >> 1];

			for( int i = 0, len = input.Length; i < len; i += 2 )
			{
				buffer[i >> 1] = (byte)( ( _sHexConversionTable[input[i]] << 4 ) | ( _sHexConversionTable[input[i + 1]] ) );
			}

			return buffer;
		}

		/// <summary>
		/// Both line-break characters count as valid, so ReadString treats a backslash before a
		/// line break as a continuation that adds nothing.
		/// </summary>
		public static bool IsValidEscapeSequence( int ch )
		{
			switch( ch )
			{
			case '\n':
			case '\r':
			case '(':
			case ')':
			case '\\':
			case 'b':
			case 'f':
			case 'n':
			case 'r':
			case 't':
				return true;

			case 's':
			default:
				return false;
			}
		}

		public static char ConvertEscapedCharacter( int b )
		{
			switch( b )
			{
			case '(':
				return '(';

			case ')':
				return ')';

			case '\\':
				return '\\';

			case 'n':
				return '\n';

			case 'r':
				return '\r';

			case 't':
				return '\t';

			case 'b':
				return '\b';

			case 'f':
				return '\f';

			default:
				return '\0';
			}
		}

		/// <summary>
		/// Consumes up to two characters and succeeds only if both are hex digits, returning their
		/// one decoded character.
		/// </summary>
		static bool TryReadEscaped( _PslReader reader, out string result )
		{
			var builder = new System.Text.StringBuilder();

			for( int i = 0; i < 2; i++ )
			{
				char c = (char)reader.NextChar();

				if( reader.EndOfFile || _PslTokenizer.IsDelimiter( c ) || !_PslTokenizer.IsXDigit( c ) )
				{
					result = builder.ToString();
					return false;
				}

				builder.Append( c );
			}

			result = ( (char)ConvertHexBytes( builder.ToString() )[0] ).ToString();
			return true;
		}
	}
}
