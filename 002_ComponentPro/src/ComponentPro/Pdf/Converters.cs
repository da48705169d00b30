using System;
using System.Collections.Generic;
using ComponentPro.Pdf.ContentManagement;
using ComponentPro.Documents.Filters;

namespace ComponentPro.Pdf
{
    /// <summary>
    /// Converts PDF names into objects created from the name.
    /// </summary>
    class NamedObjectConverter : PdfObjectTypeConverter
    {
        /// <summary>
        /// Creates pdf object by the input name.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected override object PdfObjectFromData(Type type, PdfContentManager contentProvider, PdfName data)
        {
            // Only names go to the named-object factory, and the requested type is ignored; other
            // data keeps the base behaviour.
            return PdfNamedObjectFactory.CreateFromName(contentProvider, data);
        }
    }
    /// <summary>
    /// Converts filter decode parameter dictionaries into decode parameters.
    /// </summary>
    class DecodeParametersConverter : PdfObjectReferenceConverter
    {
        /// <summary>
        /// Creates decode parameters from a single dictionary.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected override object PdfObjectFromData(Type type, PdfContentManager contentProvider, PdfDictionary data)
        {
            // A single dictionary is wrapped in a one-element array, so callers always receive
            // DecodeParameters[].
            DecodeParameters[] result = new DecodeParameters[1];
            result[0] = CreateDecodeParameters(contentProvider, data);
            return result;
        }
        /// <summary>
        /// Creates decode parameters from an array of dictionaries.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected override object PdfObjectFromData(Type type, PdfContentManager contentProvider, PdfArray data)
        {
            // There is one slot per array entry, so positions stay aligned with the filter list.
            // Entries that are not dictionaries leave a null slot.
            DecodeParameters[] result = new DecodeParameters[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                PdfDictionary dictionary = data.GetObject<PdfDictionary>(i);
                if (dictionary != null)
                    result[i] = CreateDecodeParameters(contentProvider, dictionary);
            }
            return result;
        }
        private static DecodeParameters CreateDecodeParameters(PdfContentManager contentProvider, PdfDictionary dictionary)
        {
            DecodeParameters parameters = new DecodeParameters();
            // Each value becomes plain data, with nested arrays and dictionaries converted
            // recursively.
            foreach (string key in dictionary.Keys)
                parameters[key] = ConvertValue(contentProvider, dictionary[key]);
            return parameters;
        }
        private static object ConvertValue(PdfContentManager contentProvider, object value)
        {
            PdfObjectConvertible pdfObject = value as PdfObjectConvertible;
            // Values that are not PdfObjectConvertible are passed through as they are.
            if (pdfObject == null)
                return value;
            // The object is loaded before its value is read.
            pdfObject.LoadFromDictionary();
            PdfSimpleObject simpleObject = pdfObject as PdfSimpleObject;
            if (simpleObject != null)
                return simpleObject.GetValue();
            PdfArray array = pdfObject as PdfArray;
            if (array != null)
                return ConvertArray(contentProvider, array);
            PdfDictionary dictionary = pdfObject as PdfDictionary;
            if (dictionary != null)
                return ConvertDictionary(contentProvider, dictionary);
            // Any other kind of PdfObjectConvertible becomes null.
            return null;
        }
        private static object[] ConvertArray(PdfContentManager contentProvider, PdfArray array)
        {
            object[] result = new object[array.Count];
            for (int i = 0; i < array.Count; i++)
                result[i] = ConvertValue(contentProvider, array[i]);
            return result;
        }
        private static Dictionary<string, object> ConvertDictionary(PdfContentManager contentProvider, PdfDictionary dictionary)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (string key in dictionary.Keys)
                result[key] = ConvertValue(contentProvider, dictionary[key]);
            return result;
        }
    }
    /// <summary>
    /// Converts a single name or an array of names into an array of names.
    /// </summary>
    class FilterNamesConverter : PdfObjectReferenceConverter
    {
        /// <summary>
        /// Creates a name array from a single name.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected override object PdfObjectFromData(Type type, PdfContentManager contentProvider, PdfName data)
        {
            // A single name is wrapped in a one-element array, so callers always receive
            // PdfName[].
            PdfName[] result = new PdfName[1];
            result[0] = data;
            return result;
        }
        /// <summary>
        /// Creates a name array from an array of names.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected override object PdfObjectFromData(Type type, PdfContentManager contentProvider, PdfArray data)
        {
            PdfName[] result = new PdfName[data.Count];
            // Each entry is converted with the name converter, and the result has the same length
            // as the input array.
            for (int i = 0; i < data.Count; i++)
                result[i] = data.GetObject<PdfName>(i, PdfObjectsConverter.PdfNameConverter);
            return result;
        }
    }
    /// <summary>
    /// Converts dictionaries into objects created by the object factory.
    /// </summary>
    class DictionaryObjectConverter : PdfObjectReferenceConverter
    {
        /// <summary>
        /// Creates pdf object by the input dictionary data.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected override object PdfObjectFromData(Type type, PdfContentManager contentProvider, PdfDictionary data)
        {
            // The factory picks the concrete type from the dictionary itself; the requested type
            // is not used.
            return PdfObjectFactory.CreateFromDictionary(contentProvider, data);
        }
    }
    /// <summary>
    /// Converts dictionaries and streams into functions.
    /// </summary>
    class FunctionConverter : PdfObjectReferenceConverter
    {
        /// <summary>
        /// Creates a function from a dictionary.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected override object PdfObjectFromData(Type type, PdfContentManager contentProvider, PdfDictionary data)
        {
            // The concrete function comes from the FunctionType entry, not the requested type. A
            // sampled function built from a plain dictionary has no sample table.
            return Function.CreateFunction(contentProvider, data);
        }
        /// <summary>
        /// Creates a function from a stream.
        /// </summary>
        /// <param name="type">Requested type out of the conversion.</param>
        /// <param name="contentProvider">Content provider of objects.</param>
        /// <param name="data">Original data of the pdf object.</param>
        protected override object PdfObjectFromData(Type type, PdfContentManager contentProvider, PdfStream data)
        {
            // The stream form lets a sampled function read its sample data.
            return Function.CreateFunction(contentProvider, data);
        }
    }
}
