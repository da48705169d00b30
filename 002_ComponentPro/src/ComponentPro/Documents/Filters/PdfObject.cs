namespace ComponentPro.Documents.Filters
{
    /// <summary>
    /// Represents a PDF object backed by a dictionary.
    /// </summary>
    public class PdfObject
    {
        private c_id dictionary;

        internal c_id get_Dictionary()
        {
            return dictionary;
        }

        internal void set_Dictionary(c_id value)
        {
            dictionary = value;
        }

        #region Methods

        /// <summary>
        /// Gets the color space of the object.
        /// </summary>
        public ColorSpace ColorSpace
        {
            get { return GetColorSpace(); }
        }

        /// <summary>
        /// Gets the number of bits used to represent each color component of the object.
        /// </summary>
        public int BitsPerComponent
        {
            get
            {
                // 0 when no dictionary is attached.
                if (get_Dictionary() == null)
                    return 0;

                int bitsPerComponent;
                get_Dictionary().c_1f5be4ff("BitsPerComponent", out bitsPerComponent);

                return bitsPerComponent;
            }
        }

        private ColorSpace GetColorSpace()
        {
            if (get_Dictionary() == null)
                return ColorSpace.Undefined;

            // Presence is checked first, so a missing key gives Undefined without calling the
            // converter.
            if (!get_Dictionary().c_5af5f161("ColorSpace"))
                return ColorSpace.Undefined;

            c_qu colorSpace = get_Dictionary().c_d94be03d<c_qu>("ColorSpace", c_hk.get_ColorSpaceConverter());

            return colorSpace.Type;
        }

        #endregion
    }
}
