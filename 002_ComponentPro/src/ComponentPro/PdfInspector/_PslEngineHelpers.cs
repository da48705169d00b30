/*
 * Bit helpers that treat bit 0 as the least significant; ToBiArray and ToByte use the same
 * ordering, so one undoes the other.
 */
namespace ComponentPro.PdfInspector
{
	internal static class _PslEngineHelpers
	{
		#region Helpers

		internal static bool GetBit( int value, byte bit )
		{
			return ( value & ( 1 << bit ) ) != 0;
		}

		/// <summary>
		/// Bits come out least significant first, so 6 gives {0,1,1,0,0,0,0,0}, and ToByte over its
		/// first three entries gives 6 again.
		/// </summary>
		internal static byte[] ToBiArray( byte v )
		{
			var result = new byte[8];

			for( int i = 0; i < 8; i++ )
			{
				result[i] = (byte)( v % 2 );
				v /= 2;
			}

			return result;
		}

		internal static byte ToByte( byte[] array, int index, int numBits )
		{
			byte result = 0;
			int mul = 1;

			for( int i = 0; i < numBits; i++ )
			{
				result += (byte)( array[index + i] * mul );
				mul <<= 1;
			}

			return result;
		}

		#endregion

	}
}
