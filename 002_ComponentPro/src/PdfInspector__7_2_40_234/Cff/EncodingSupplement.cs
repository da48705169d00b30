namespace PdfInspector__7_2_40_234.Cff
{
    internal class EncodingSupplement
    {
        public void Read(CffReader reader)
        {
            reader.ReadByte();
            reader.ReadUInt16();
        }
    }
}
