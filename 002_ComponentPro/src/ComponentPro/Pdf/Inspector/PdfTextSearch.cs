using System.Collections.Generic;
using System.IO;
using ComponentPro.Documents;
using ComponentPro.Documents.FormatProviders;

namespace ComponentPro.Pdf.Inspector
{
    /// <summary>
    /// Provides methods to search text in a PDF file.
    /// </summary>
    public static class PdfTextSearch
    {
        /// <summary>
        /// Searches the text in the PDF file.
        /// </summary>
        /// <param name="filePath">The PDF file path.</param>
        /// <param name="options">The search options.</param>
        /// <param name="text">Any items to be searched.</param>
        /// <returns>A list of found text.</returns>
        public static IList<SearchResult> FindText(string filePath, TextSearchOptions options, params string[] text)
        {
            // FileShare.ReadWrite lets other handles keep the file open for writing while it is
            // read here.
            using (FileStream fileStream = new FileStream(filePath, 
                       FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The results are returned before the using block closes the file, so the whole
                // search runs while the stream is open.
                return FindText(fileStream, options, text);
            }
        }

        /// <summary>
        /// Searches the text in the PDF file.
        /// </summary>
        /// <param name="stream">The stream containing PDF file contents.</param>
        /// <param name="options">The search options.</param>
        /// <param name="text">Any items to be searched.</param>
        /// <returns>A list of found text.</returns>
        public static IList<SearchResult> FindText(Stream stream, TextSearchOptions options, params string[] text)
        {
            // With on-demand reading the caller's stream must stay open until FindText returns;
            // this overload never disposes it.
            ReadingMode readingMode = ReadingMode.OnDemand;
            PdfFormatProvider pdfImporter =
                new PdfFormatProvider(stream, new FormatProviderSettings(readingMode));
            PdfViewDocument pdfViewDocument = pdfImporter.Import();
            return pdfViewDocument.TextSearch.FindText(text, options);
        }
    }
}
