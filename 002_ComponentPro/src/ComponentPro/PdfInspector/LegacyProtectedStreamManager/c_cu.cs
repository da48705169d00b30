namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// Represents a single range of characters contained in the current <see cref="c_eh"/> font instance.
    /// </summary>
    internal class c_cu
    {
        private int rangeStart;
        private int rangeEnd;

        /// <summary>
        /// Initialize a new instance of the <see cref="c_cu"/> class.
        /// </summary>
        public c_cu()
        {
            // A default range covers only code 0.
            RangeEnd = RangeStart = 0;
        }

        public c_cu(int start, int end)
        {
            RangeStart = start;
            RangeEnd = end;
        }

        /// <summary>
        /// Gets first character in the range.
        /// </summary>
        public int RangeStart
        {
            get { return rangeStart; }
            private set { rangeStart = value; }
        }

        /// <summary>
        /// Gets last character in the range. No undefined character should occur between the start and end of a range.
        /// </summary>
        public int RangeEnd
        {
            get { return rangeEnd; }
            private set { rangeEnd = value; }
        }

        public bool c_c0784f53(int code)
        {
            // Both ends are inclusive: with start 65 and end 90, codes 65 and 90 both match. If
            // start exceeds end, no code matches.
            return (RangeStart <= code) && (code <= RangeEnd);
        }
    }
}
