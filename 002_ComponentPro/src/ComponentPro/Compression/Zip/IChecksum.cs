namespace ComponentPro.Compression.Zip
{
    /// <summary>
    /// A running checksum over blocks of data (Adler32).
    /// </summary>
    internal interface IChecksum
    {
        /// <summary>
        /// Updates the checksum with buffer[index..index+length); an adler of 1 restarts it.
        /// </summary>
        long Update(long adler, byte[] buffer, int index, int length);
    }
}
