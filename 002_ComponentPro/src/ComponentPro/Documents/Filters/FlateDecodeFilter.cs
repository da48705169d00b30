using System.IO;
using System.IO.Compression;
using ComponentPro.Documents.Filters.Predictor;

namespace ComponentPro.Documents.Filters
{
    /// <summary>
    /// Represents the Flate Decode filter.
    /// </summary>
    class FlateDecodeFilter : IPdfFilter
    {
        #region IPdfFilter Members

        /// <summary>
        /// Gets the filter name.
        /// </summary>
        public string Name { get { return "FlateDecode"; } }

        /// <summary>
        /// The stream overload always throws. Only the byte-array overload below decodes.
        /// </summary>
        public byte[] Decode(PdfObject pdfObject, Stream inputStream, DecodeParameters decodeParameters)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Inflates the data and applies the predictor given by the decode parameters.
        /// </summary>
        public byte[] Decode(PdfObject pdfObject, byte[] data, DecodeParameters decodeParams)
        {
            using (MemoryStream inputStream = new MemoryStream(data))
            {
                using (c_gm flateStream = new c_gm(inputStream))
                {
                    // The whole inflated output is held in memory, because the predictor works on
                    // the complete buffer.
                    byte[] bytes = c_eu.c_119d55c6(flateStream);

                    //predict
                    if (decodeParams == null)
                        return bytes;
                    else
                        return PredictorDecoder.Decode(bytes, decodeParams);
                }
            }
        }

        /// <summary>
        /// Encoding is not supported, so this always throws.
        /// </summary>
        public byte[] Encode(PdfObject pdfObject, byte[] data)
        {
            throw new System.NotSupportedException();
        }
        
        #endregion
    }
}
