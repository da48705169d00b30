/*
 * Stack operators: _PslReadString fills a popped string from the reader, _PslNewString pushes a
 * new string of a popped size, and _PslDict pushes the system dictionary.
 */
using ComponentPro.IO;

namespace ComponentPro.PdfInspector
{
	internal class _PslReadString : _PslOperator
	{
		public override void DoWork( _PslParser parser )
		{
			_PslString s = parser.Operands.Pop<_PslString>();
			parser.Operands.Pop();
			int n = 0;
			while( !parser.Reader.EndOfFile && n < s.Capacity )
			{
				s[n++] = (char)parser.Reader.NextChar();
			}
			parser.Operands.Push( s );
			// True only when the input filled the whole capacity before ending.
			parser.Operands.Push( n == s.Capacity );
		}
	}

	internal class _PslNewString : _PslOperator
	{
		public override void DoWork( _PslParser parser )
		{
			int n = parser.Operands.PopInt();
			parser.Operands.Push( new _PslString( n ) );
		}
	}

	internal class _PslDict : _PslOperator
	{
		public override void DoWork( _PslParser parser )
		{
			parser.Operands.Push( parser.SystemDict );
		}
	}
}
