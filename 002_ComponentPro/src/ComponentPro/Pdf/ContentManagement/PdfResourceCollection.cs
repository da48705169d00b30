using ComponentPro.Documents.Filters;
namespace ComponentPro.Pdf.ContentManagement
{
    /// <summary>
    /// Base class for strongly typed collection indexed by keys of type <typeparamref name="TKey"/>.
    /// </summary>
    abstract class PdfResourceCollection<TKey> : PdfObjectConvertible
    {
        /// <summary>
        /// Creates a new strongly typeds collection.
        /// </summary>
        /// <param name="contentManager">Content provider of the collection.</param>
        public PdfResourceCollection(PdfContentManager contentManager) : base(contentManager) { }

        /// <summary>
        /// Gets the raw object stored by the key <paramref name="target"/>.
        /// </summary>
        protected abstract object GetObject(TKey target);

        /// <summary>
        /// Gets the resource by key <paramref name="target"/> converted to <typeparamref name="T0"/> 
        /// with <paramref name="defaultConverter"/>.
        /// </summary>
        /// <typeparam name="T0">Resource type</typeparam>
        /// <param name="defaultConverter">Converter used for the conversion</param>
        /// <returns>Converted object from the specified class</returns>
        public T0 GetObject<T0>(TKey target, PdfObjectConverter defaultConverter) where T0 : PdfObjectConvertible
        {
            // Order matters: a null entry returns null at once, a value already of type T0 is
            // returned as is, and only then is conversion attempted.
            object v = GetObject(target);
            if (v == null)
                return null;
            T0 result = v as T0;
            if (result != null)
                return result;
            // indirect references are resolved here unless the converter handles them itself

            PdfIndirectReference reference = v as PdfIndirectReference;

            // Indirect references are dereferenced here only for converters that do not resolve
            // references themselves; reference-aware converters receive the raw reference in the
            // else branch.
            if (reference != null && !defaultConverter.HandlesIndirectReference)
            {

                result = PdfObjectsConverter.IndirectReferenceToPdfObjectConverter.PdfObjectFromData<T0>(ContentManager, reference);
                // The dereferenced object is returned only after its dictionary contents are
                // loaded.
                result.LoadFromDictionary();

            }
            else
            {
                // The cast throws InvalidCastException when the converter returns something other
                // than T0, for example the unchanged raw data it could not convert.
                result = (T0)defaultConverter.PdfObjectFromData(typeof(T0), ContentManager, v);
            }

            return result;
        }
        /// <summary>
        /// Gets lazily created resource by index <paramref name="target"/> with the resources
        /// </summary>
        /// <typeparam name="T0">Resource type</typeparam>
        public T0 GetObject<T0>(TKey target) where T0 : PdfObjectConvertible
        {
            object v = GetObject(target);
            if (v == null)
                return null;
            T0 result = v as T0;
            if (result != null)
                return result;
            // Without a converter, references are always dereferenced and loaded, and dictionaries
            // go through the dictionary converter.
            PdfIndirectReference reference = v as PdfIndirectReference;
            if (reference != null)
            {
                result = PdfObjectsConverter.IndirectReferenceToPdfObjectConverter.PdfObjectFromData<T0>(ContentManager, reference);
                result.LoadFromDictionary();
                return result;
            }
            PdfDictionary resources = v as PdfDictionary;
            if (resources != null)
                result = (T0)PdfObjectsConverter.PdfDictionaryToPdfObjectConverter.PdfObjectFromData(typeof(T0), ContentManager, resources);
            else if ((result = v as T0) != null)
                result.LoadFromDictionary();

            // Values that are neither T0, an indirect reference nor a dictionary yield null.
            return result;
        }

        /// <summary>
        /// Gets the boolean data by index <paramref name="target"/> and returns wether index was found or not.
        /// </summary>
        public bool TryGetValue(TKey target, out bool result)
        {
            // Returns false only when the key holds nothing or the converter yields null; result
            // is then false.
            PdfBool temp = GetObject<PdfBool>(target, PdfObjectsConverter.PdfBoolConverter);
            result = false;
            if (temp != null)
            {
                result = temp.Value;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Gets integer data by index <paramref name="target"/> and returns wether index was found or not.
        /// </summary>
        public bool TryGetValue(TKey target, out int result)
        {
            // Returns false only when the key holds nothing or the converter yields null; result
            // is then 0.
            PdfInteger temp = GetObject<PdfInteger>(target, PdfObjectsConverter.PdfIntConverter);
            result = 0;
            if (temp != null)
            {
                result = temp.Value;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Gets real number data by index <paramref name="target"/> and returns wether index was found or not.
        /// </summary>
        public bool TryGetValue(TKey target, out double result)
        {
            // Returns false only when the key holds nothing or the converter yields null; result
            // is then 0d.
            PdfReal temp = GetObject<PdfReal>(target, PdfObjectsConverter.PdfRealConverter);
            result = 0d;
            if (temp != null)
            {
                result = temp.Value;
                return true;
            }
            return false;
        }
    }

}
