using ComponentPro.Documents.Filters;
namespace ComponentPro.Pdf.ContentManagement
{
    /// <summary>
    /// Defines input and output types for pdf objects in a more detailed way since objects are mainly not free
    /// of their types.
    /// </summary>
    abstract class PdfObjectTypeConverter : PdfObjectConverter
    {
        /// <summary>
        /// Gets if converter handles indirect reference by itself, without requiring it to dereferenced.
        /// </summary>
        public virtual bool HandlesIndirectReference { get { return false; } }
        /// <summary>
        /// Creates pdf object by the input data.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        public virtual object PdfObjectFromData(System.Type type, PdfContentManager contentProvider, object data)
        {
            // The checks run in this order and the first match wins. Data of any other type,
            // numbers included, is returned unchanged, so callers that cast the result must allow
            // for the raw input coming back.
            if (data is PdfDictionary)
                return PdfObjectFromData(type, contentProvider, (PdfDictionary)data);
            if (data is PdfName)
                return PdfObjectFromData(type, contentProvider, (PdfName)data);
            if (data is PdfStream)
                return PdfObjectFromData(type, contentProvider, (PdfStream)data);
            if (data is PdfArray)
                return PdfObjectFromData(type, contentProvider, (PdfArray)data);
            if (data is IntermediateResult)
                return PdfObjectFromData(type, contentProvider, (IntermediateResult)data);
            return data;
        }
        /// <summary>
        /// Creates pdf object by the input array data.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected virtual object PdfObjectFromData(System.Type type, PdfContentManager contentProvider, PdfArray data)
        {
            // Arrays are returned unchanged unless a subclass overrides this.
            return data;
        }
        /// <summary>
        /// Creates pdf object by the input data that may combine stream and array elements.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected virtual object PdfObjectFromData(System.Type type, PdfContentManager contentProvider, IntermediateResult data)
        {

            return data;
        }
        /// <summary>
        /// Creates pdf object by the input data stream.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected virtual object PdfObjectFromData(System.Type type, PdfContentManager contentProvider, PdfStream data)
        {
            // The created object must be a PdfStreamConvertible or the cast throws; when the
            // helper returns null, the raw stream is passed back.
            PdfStreamConvertible result = (PdfStreamConvertible)PdfTypeHelper.CreateObject(type, contentProvider);
            if (result != null)
            {
                result.LoadFromDictionary(data);
                return result;
            }
            return data;
        }
        /// <summary>
        /// Creates pdf object by the input name string.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected virtual object PdfObjectFromData(System.Type type, PdfContentManager contentProvider, PdfName data)
        {
            return data;
        }
        /// <summary>
        /// Creates pdf object by the input dictionary data.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected virtual object PdfObjectFromData(System.Type type, PdfContentManager contentProvider, PdfDictionary data)
        {
            // When the helper returns null for the requested type, the raw dictionary is the
            // result.
            PdfObjectConvertible result = (PdfObjectConvertible)PdfTypeHelper.CreateObject(type, contentProvider);
            if (result != null)
            {
                result.LoadFromDictionary(data);
                return result;
            }
            return data;
        }
    }
    /// <summary>
    /// Converts PDF objects to objects in a reference way, i.e. the converted object can directly access
    /// indirect reference of each class.
    /// </summary>
    abstract class PdfObjectReferenceConverter : PdfObjectTypeConverter
    {

        /// <summary>
        /// Gets if converter handles indirect reference by itself, without requiring it to dereferenced.
        /// </summary>
        public override bool HandlesIndirectReference { get { return true; } }
        /// <summary>
        /// Creates pdf object by the input data.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        public override object PdfObjectFromData(System.Type type, PdfContentManager contentProvider, object data)
        {
            // Indirect references are intercepted before the base dispatch, which has no case for
            // them.
            PdfIndirectReference reference = data as PdfIndirectReference;
            if (reference != null)
                return PdfObjectFromData(type, contentProvider, reference);
            return base.PdfObjectFromData(type, contentProvider, data);
        }
        /// <summary>
        /// Creates pdf object by the input reference data.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected virtual object PdfObjectFromData(System.Type type, PdfContentManager contentProvider, PdfIndirectReference data)
        {
            PdfObjectConvertible result;
            // Each reference maps to one cached object in the content manager, so repeated lookups
            // of the same reference share one instance.
            if (!contentProvider.TryGetReferencedObject(data, out result))
            {
                // The referenced value goes back through the full dispatch, so a reference to
                // another reference is resolved recursively.
                object converted = PdfObjectFromData(type, contentProvider, contentProvider.ReadObjectFromReference(data).Value);
                result = converted as PdfObjectConvertible;
                // Results that are not PdfObjectConvertible, such as arrays built by subclasses,
                // are returned without caching and are rebuilt on every lookup.
                if (result == null)
                    return converted;
                // The reference is set on the object before it is cached, so the cached instance
                // carries the reference it was read from.
                result.Reference = data;
                contentProvider.SetReferencedObject(data, result);
            }
            return result;
        }
    }
}
