/*
 * Reads a one-byte count through c_f95a1373, so there are at most 255 entries. It then reads that
 * many EncodingSupplement entries in sequence from the same reader.
 */
namespace PdfInspector__7_2_40_234.Cff
{
    internal class EncodingSupplements
    {
        private EncodingSupplement[] supplements;

        public void c_19bbef13(CffReader reader)
        {
            byte count = reader.c_f95a1373();
            this.supplements = new EncodingSupplement[(int) count];
            for (int i = 0; i < count; i++)
            {
                EncodingSupplement supplement = new EncodingSupplement();
                supplement.Read(reader);
                this.supplements[i] = supplement;
            }
        }
    }
}
