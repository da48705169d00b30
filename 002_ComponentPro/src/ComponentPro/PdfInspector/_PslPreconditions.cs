using System;

namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// Contains general precondition definitions for this product.
	/// </summary>
	internal static class _PslPreconditions
	{
		/// <summary>
		/// Throws an exception id the reader cannot read or seek.
		/// </summary>
		public static void ThrowInvalidReaderPosition()
		{
			// Format with no arguments returns the text unchanged. The same message covers both
			// reader and algorithm failures.
			throw new System.InvalidOperationException( string.Format( "Invalid reader position or unsupported algorithm encountered." ) );
		}

		/// <summary>
		/// Throws an exception for an argument not in the expected format.
		/// </summary>
		/// <param name="paramName">The name of the argument.</param>
		public static void ThrowArgumentException( string paramName )
		{
			throw new ArgumentException( "Argument not in expected format.", paramName );
		}

		/// <summary>
		/// Throws an exception if the operation is unsupported.
		/// </summary>
		public static void ThrowNotSupported()
		{
			throw new System.NotSupportedException( string.Format( "Operation is not supported." ) );
		}

		/// <summary>
		/// Checks if the <paramref name="obj"/> value is not null.
		/// </summary>
		/// <param name="obj">The object to check.</param>
		/// <param name="paramName">The name of the argument.</param>
		public static void CheckNotNull( object obj, string paramName )
		{
			if( null == obj )
			{
				// Null is reported as ArgumentException, not ArgumentNullException, so handlers
				// catching the latter will not see it.
				ThrowArgumentException( paramName );
			}
		}

		/// <summary>
		/// Checks if the <paramref name="val"/> value is true.
		/// </summary>
		/// <param name="val">The value to check.</param>
		/// <param name="paramName">The name of the argument.</param>
		public static void CheckNotNull( bool val, string paramName )
		{
			// Despite the shared name, this overload asserts a condition: it throws whenever val
			// is false.
			if( false == val )
			{
				ThrowArgumentException( paramName );
			}
		}


		/// <summary>
		/// Checks if the string <paramref name="val"/> value is not null or empty.
		/// </summary>
		/// <param name="val">The value to check.</param>
		/// <param name="paramName">The name of the argument.</param>
		public static void CheckNotEmpty( string val, string paramName )
		{
			// An empty string fails the same way as null.
			if( string.IsNullOrEmpty( val ) )
			{
				ThrowArgumentException( paramName );
			}
		}

		/// <summary>
		/// Checks if the string array is not null or empty.
		/// </summary>
		/// <param name="val">The array to check.</param>
		/// <param name="paramName">The name of the argument.</param>
		public static void CheckNotEmpty( string[] val, string paramName )
		{
			if( null == val || val.Length == 0 )
			{
				ThrowArgumentException( paramName );
			}
		}

		/// <summary>
		/// Checks if the <paramref name="val"/> value does not exceed the upper bound.
		/// </summary>
		/// <param name="val">The value to check.</param>
		/// <param name="ubnd">Upper bound.</param>
		/// <param name="paramName">The name of the argument.</param>
		public static void CheckLBound( long val, long ubnd, string paramName )
		{
			// Equal values pass; only val greater than ubnd throws.
			if( ubnd < val )
			{
				throw new ArgumentOutOfRangeException( paramName );
			}
		}

		/// <summary>
		/// Checks if the <paramref name="val"/> value is within the bounds.
		/// </summary>
		/// <param name="lbnd">Lower bound.</param>
		/// <param name="ubnd">Upper bound.</param>
		/// <param name="val">The value to check.</param>
		/// <param name="paramName">The name of the argument.</param>
		public static void CheckInRange( long lbnd, long ubnd, long val, string paramName )
		{
			// Both bounds are inclusive: CheckInRange(0, 10, 10) passes and 11 throws. The value
			// comes last in the argument list.
			if( val < lbnd ||
				val > ubnd )
			{
				throw new ArgumentOutOfRangeException( paramName );
			}
		}
	}
}
