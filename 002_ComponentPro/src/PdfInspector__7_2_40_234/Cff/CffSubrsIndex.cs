/*
 * Holds the charstring subroutines from a CFF INDEX and returns each as raw bytes, read on first
 * use and then cached. c_19bbef13 parses the INDEX, sizes the cache and picks the bias added to
 * every lookup.
 */
using System.IO;

namespace PdfInspector__7_2_40_234.Cff
{
    internal class CffSubrsIndex : CffIndex
    {
        private readonly int charstringType;
        private byte[][] subrs;
        private ushort bias;

        public CffSubrsIndex(CffFile file, int charstringType, long offset) : base(file, offset)
        {
            this.charstringType = charstringType;
        }

        public byte[] this[int index]
        {
            get
            {
                // Callers pass the biased subroutine number taken from a charstring, and adding
                // the bias gives the stored index. With a bias of 107, the number -107 fetches
                // entry 0.
                return this.GetSubr(index + this.bias);
            }
        }

        private byte[] ReadSubr(CffReader reader, uint offset, int length)
        {
            reader.c_ca2c603();
            long position = this.DataOffset + offset;
            reader.c_8ae6c17e(position, SeekOrigin.Begin);
            byte[] data = new byte[length];
            reader.c_19bbef13(data, length);
            reader.c_56f4e565();
            return data;
        }

        private byte[] GetSubr(int index)
        {
            if (this.subrs[index] == null)
            {
                this.subrs[index] = this.ReadSubr(this.Reader, this.Offsets[index], this.c_efd02bd5(index));
            }
            return this.subrs[index];
        }

        public override void c_19bbef13(CffReader reader)
        {
            base.c_19bbef13(reader);
            if (this.Count == 0)
            {
                return;
            }
            this.subrs = new byte[(int) this.Count][];
            ushort c = this.Count;
            // Type 1 charstrings use no bias. For other charstring types the bias depends on the
            // subroutine count: under 1240 gives 107, under 33900 gives 1131, and anything larger
            // gives 32768.
            if (this.charstringType == 1)
            {
                this.bias = 0;
                return;
            }
            if (c < 1240)
            {
                this.bias = 107;
                return;
            }
            if (c < 33900)
            {
                this.bias = 1131;
                return;
            }
            this.bias = 32768;
        }
    }
}
