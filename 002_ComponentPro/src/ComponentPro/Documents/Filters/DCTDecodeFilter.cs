/*
 * Decodes DCTDecode stream data for a PdfObject. Decode first rewrites the object's dictionary,
 * then hands the bytes to c_dd and returns the bytes of the c_df it produces. Encode always throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using ComponentPro.Imaging;

namespace ComponentPro.Documents.Filters
{
    class DCTDecodeFilter : IPdfFilter
    {
        #region IPdfFilter Members

        public string Name
        {
            get { return "DCTDecode"; }
        }

        public byte[] Encode(PdfObject pdfObject, byte[] data)
        {
            throw new NotSupportedException();
        }

        public byte[] Decode(PdfObject pdfObject, byte[] data, DecodeParameters decodeParams)
        {
            //decode function is not allowed for type 'DCTDecode'
            if (pdfObject.Dictionary.ContainsKey("Decode"))
                pdfObject.Dictionary.Remove("Decode");

            // Any existing BitsPerComponent is overwritten with 8 on the object itself, so the
            // change outlives this call.
            pdfObject.Dictionary["BitsPerComponent"] = new c_ie(pdfObject.Dictionary.ContentManager, 8);

            c_dd jpegDecoder = new c_dd(data);
            c_df jpegImage = jpegDecoder.c_d0bd94b1();

            return jpegImage.c_67d2d61f();
        }

        #endregion
    }
}
