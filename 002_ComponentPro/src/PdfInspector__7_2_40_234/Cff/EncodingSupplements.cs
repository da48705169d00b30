namespace PdfInspector__7_2_40_234.Cff
{
    internal class EncodingSupplements
    {
        private EncodingSupplement[] supplements;

        public void Read(CffReader reader)
        {
            byte count = reader.ReadByte();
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
