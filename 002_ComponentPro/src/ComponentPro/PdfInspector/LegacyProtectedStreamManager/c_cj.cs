namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// Header record at an absolute document offset; the header spans HeaderLength bytes starting
    /// there.
    /// </summary>
    internal class c_cj
    {
        private readonly long offset;
        private readonly int headerLength;
        private uint   nextHeaderOffset;

        /// <summary>
        /// Gets absolute position of the header in the document.
        /// </summary>
        public long Offset
        {
            get { return offset; }
        }

        /// <summary>
        /// Gets length of the current header in bytes.
        /// </summary>
        public int HeaderLength
        {
            get { return headerLength;  }
        }

        /// <summary>
        /// Gets offset of the next header relative to the current.
        /// </summary>
        public uint NextHeaderOffset
        {
            get { return nextHeaderOffset;  }
            private set { nextHeaderOffset = value; }
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="c_cj"/> class.
        /// </summary>
        /// <param name="offset">The offset of the header in the file.</param>
        /// <param name="length">The byte length of the header.</param>
        public c_cj(long offset, int length = 6)
        {
            // Length defaults to 6 bytes when the caller does not pass one.
            this.offset = offset;
            this.headerLength = length;
        }
        
        /// <summary>
        /// Loads the record item using the specified data stream.
        /// </summary>
        /// <param name="dataStream">The data stream containing stream data.</param>
        public void c_19bbef13(c_ci dataStream)
        {
            // The first two values are read and discarded so that the next-header offset is read
            // from its position.
            dataStream.ReadByte();
            dataStream.ReadByte();
            NextHeaderOffset = dataStream.ReadUInt32();
        }

        /// <summary>
        /// Check whether the specified position is inside the current header item.
        /// </summary>
        /// <param name="position">The specific position in the underlying data stream.</param>
        /// <returns><c>true</c> if the specified position is contained in the header item; otherwise, <c>false</c>.</returns>
        public bool c_33ecf96a(long position)
        {
            // Half-open range. With Offset 100 and HeaderLength 6, positions 100 through 105 match
            // and 106 does not.
            return Offset <= position && position < Offset + HeaderLength;
        }
    }
}
