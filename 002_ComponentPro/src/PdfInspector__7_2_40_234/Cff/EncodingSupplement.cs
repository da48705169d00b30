/*
 * Calls c_f95a1373 and then c_f984136a on the reader, keeping neither result.
 */
namespace PdfInspector__7_2_40_234.Cff
{
    internal class EncodingSupplement
    {
        public void Read(CffReader reader)
        {
            reader.c_f95a1373();
            reader.c_f984136a();
        }
    }
}
