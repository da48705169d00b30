/*
 * Stream and collection helpers: one reads a whole stream into a byte array, and one does a
 * recursive binary search over a sorted sequence compared through a caller-supplied handler.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace ComponentPro.PdfInspector
{
	internal static class _PslUtilities
	{
		const int BufferSize = 1024;

		public static T BinarySearch<T, U>( IEnumerable<T> collection, U key, _PslBinarySearchHandler<T, U> findHandler ) where T : class
		{

			if( collection.Count() == 0 )
			{
				return null;
			}

			return BinarySearch( collection, 0, collection.Count() - 1, key, findHandler );
		}

		/// <summary>
		/// Returns null for an unreadable stream; a seekable stream is rewound first, so its
		/// content is read from the beginning whatever its current position.
		/// </summary>
		internal static byte[] ReadAllBytes( Stream stream )
		{
			if( !stream.CanRead )
			{
				return null;
			}

			if( stream.CanSeek )
			{
				stream.Seek( 0, SeekOrigin.Begin );
			}

			var bytes = new List<byte>();

			byte[] block = new byte[BufferSize];

			int read;

			while( ( read = stream.Read( block, 0, BufferSize ) ) > 0 )
			{
				for( int i = 0; i < read; i++ )
				{
					bytes.Add( block[i] );
				}
			}

			return bytes.ToArray();
		}

		/// <summary>
		/// A positive handler result searches the upper half and a negative one the lower half.
		/// With no match it returns the element at high clamped to at least 0.
		/// </summary>
		private static T BinarySearch<T, U>( IEnumerable<T> collection, int low, int high, U key, _PslBinarySearchHandler<T, U> findHandler ) where T : class
		{

			if( high < low )
			{
				return collection.ElementAt( System.Math.Max( 0, System.Math.Min( high, collection.Count() ) ) );
			}

			var middle = low + ( high - low ) / 2;

			var current = collection.ElementAt( middle );

			var result = findHandler( current, key );

			if( result == 0 )
			{
				return current;
			}
			else if( result > 0 )
			{
				return BinarySearch( collection, middle + 1, high, key, findHandler );
			}
			else
			{
				return BinarySearch( collection, low, middle - 1, key, findHandler );
			}
		}
	}
}
