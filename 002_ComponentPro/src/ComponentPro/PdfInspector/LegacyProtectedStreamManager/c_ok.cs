namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// The generic wrapper of a PDF object. This class ensures that the contained 
    /// property value always corresponds the specified property type.
    /// <para>
    /// A property, for example, has specified the <code>Integer</code> datatype; if
    /// the value passed to c_68a4bc57() is not an Integer value then it is converted
    /// using the adapter, or the value is rejected when no adapter is set.
    /// </para>
    /// </summary>
    /// <typeparam name="T">The type of the contained object.</typeparam>
    internal class c_ok<T> : c_cm
    {
        private readonly c_cf adapter;
        private T                   content;
        private c_ed                descriptor;

        public c_ok(c_ed descriptor)
        {
            Descriptor = descriptor;
        }

        /// <summary>
        /// Without an adapter, c_68a4bc57 accepts only values that are already of type T.
        /// </summary>
        public c_ok(c_ed descriptor, c_cf adapter) : this(descriptor)
        {
            this.adapter = adapter;
        }

        public c_ok(c_ed descriptor, T value) : this(descriptor)
        {
            this.content = value;
        }

        public c_ok(c_ed descriptor, c_cf adapter, T value ) : this(descriptor)
        {
            this.content = value;
            this.adapter = adapter;
        }

        /// <summary>
        /// Gets or sets the descriptor of the current entry.
        /// </summary>
        public c_ed Descriptor
        {
            get { return descriptor; }
            set { descriptor = value; }
        }

        /// <summary>
        /// Gets the value of the declared property assoicated with the current entry.
        /// </summary>
        public T c_68a4ba03()
        {
            return content;
        }

        public bool c_68a4bc57(object value)
        {
            // A null value never matches T here, so it goes to the adapter or is rejected.
            if (value is T)
            {
                content = (T)value;
                return true;
            }
            else if (adapter != null)
            {
                // Any adapter result returns true. A result that is not a T throws
                // InvalidCastException from the cast.
                content = (T)adapter.c_5fdff4b6(typeof(T), value);
                return true;
            }

            // A rejected value leaves the stored content unchanged.
            return false;
        }
    }
}
