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
                return this.GetSubr(index + this.bias);
            }
        }

        private byte[] ReadSubr(CffReader reader, uint offset, int length)
        {
            reader.SavePosition();
            long position = this.DataOffset + offset;
            reader.Seek(position, SeekOrigin.Begin);
            byte[] data = new byte[length];
            reader.Read(data, length);
            reader.RestorePosition();
            return data;
        }

        private byte[] GetSubr(int index)
        {
            if (this.subrs[index] == null)
            {
                this.subrs[index] = this.ReadSubr(this.Reader, this.Offsets[index], this.GetItemLength(index));
            }
            return this.subrs[index];
        }

        public override void Read(CffReader reader)
        {
            base.Read(reader);
            if (this.Count == 0)
            {
                return;
            }
            this.subrs = new byte[(int) this.Count][];
            ushort c = this.Count;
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
