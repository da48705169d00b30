namespace ComponentPro.Documents.Filters
{
    /// <summary>
    /// A stream filter (FlateDecode, ASCII85Decode, ...): decodes the data of a stream object.
    /// </summary>
    internal interface IPdfFilter
    {
        /// <summary>
        /// Gets the filter name as it stands in the stream's /Filter entry.
        /// </summary>
        string Name { get; }

        byte[] Decode(PdfObject pdfObject, byte[] data, DecodeParameters decodeParams);

        byte[] Encode(PdfObject pdfObject, byte[] data);
    }
}
