namespace ComponentPro.Compression.Zip
{
    using System;

    /// <summary>
    /// Computes Adler32 checksum for a stream of data. An Adler32
    /// checksum is not as reliable as a CRC32 checksum, but a lot faster to
    /// compute.
    /// <para>
    /// The specification for Adler32 may be found in RFC 1950. ZLIB Compressed Data Format Specification version 3.3)
    /// </para>
    /// <para>
    /// From that document: "ADLER32 (Adler-32 checksum)
    ///    This contains a checksum value of the uncompressed data
    ///    (excluding any dictionary data) computed according to Adler-32
    ///    algorithm."
    /// </para>
    /// </summary>
    internal class Adler32 : IChecksum
    {
        /// <summary>
        /// The Adler32 checksum divisor.
        /// </summary>
        private const long DIVISOR = 65521;

        /// <summary>
        /// Adler-32 starts from 1: s1 = 1 and s2 = 0.
        /// </summary>
        private long _checksum = 1;  // The Adler32 checksum we're going to use

        /// <summary>
        /// Updates the checksum with the buf [index..(index+length)] array.
        /// </summary>
        /// <param name="adler">The previous checksum; 1 restarts the computation.</param>
        /// <param name="buffer">The array to compute the checksum.</param>
        /// <param name="index">The start offset of the checksum update.</param>
        /// <param name="length">The number of bytes to compute in the given buffer.</param>
        /// <returns>The updated checksum.</returns>
        public long Update(long adler, byte[] buffer, int index, int length)
        {
            // The adler argument is only compared with 1; any other value continues from the
            // stored checksum, not from the value passed in.
            if (adler == 1 || buffer == null)
                _checksum = 1;

            if (buffer != null)
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException("index",
                       "cannot be negative");
                }
                if (length < 0)
                {
                    throw new ArgumentOutOfRangeException("length",
                       "cannot be negative");
                }
                // This rejects index == buffer.Length even when length is 0, so an empty array
                // always throws.
                if (index >= buffer.Length)
                {
                    throw new ArgumentOutOfRangeException("index",
                       "not a valid index into buffer");
                }
                if (index + length > buffer.Length)
                {
                    throw new ArgumentOutOfRangeException("index",
                       "exceeds buffer size");
                }

                // The low 16 bits hold s1, the running byte sum; the high 16 bits hold s2, the sum
                // of the s1 values.
                long s1 = _checksum & 0xffff;
                long s2 = (_checksum >> 16) & 0xffff;
                while (length > 0)
                {
                    //
                    // We can defer the modulo operation.
                    //
                    int n = (length < 5552) ? length : 5552;
                    length -= n;
                    while (--n >= 0)
                    {
                        s1 = s1 + (buffer[index++] & 0xff);
                        s2 = s2 + s1;
                    }
                    s1 %= DIVISOR;
                    s2 %= DIVISOR;
                }
                // For the single byte "a" (97): s1 = 98, s2 = 98, giving 0x00620062.
                _checksum = (s2 << 16) | s1;
            }

            return _checksum;
        }
    }
}
