namespace ComponentPro.Documents.Filters
{
    /// <summary>
    /// Provides a set of PDF filter names.
    /// </summary>
    public class PdfFilterNames
    {
        /// <summary>
        /// File Stream Data filter: ASCIIHexDecode.
        /// </summary>
        public const string ASCIIHexDecode = "ASCIIHexDecode";

        /// <summary>
        /// File Stream Data filter: ASCII85Decode.
        /// </summary>
        public const string ASCII85Decode = "ASCII85Decode";

        /// <summary>
        /// File Stream Data filter: LZWDecode.
        /// </summary>
        public const string LZWDecode = "LZWDecode";

        /// <summary>
        /// File Stream Data filter: FlateDecode.
        /// </summary>
        public const string FlateDecode = "FlateDecode";

        /// <summary>
        /// File Stream Data filter: RunLengthDecode.
        /// </summary>
        public const string RunLengthDecode = "RunLengthDecode";

        /// <summary>
        /// File Stream Data filter: CCITTFaxDecode.
        /// </summary>
        public const string CCITTFaxDecode = "CCITTFaxDecode";

        /// <summary>
        /// File Stream Data filter: JBIG2Decode.
        /// </summary>
        public const string JBIG2Decode = "JBIG2Decode";

        /// <summary>
        /// File Stream Data filter: DCTDecode.
        /// </summary>
        public const string DCTDecode = "DCTDecode";

        /// <summary>
        /// File Stream Data filter: JPXDecode.
        /// </summary>
        public const string JPXDecode = "JPXDecode";
    }
}
