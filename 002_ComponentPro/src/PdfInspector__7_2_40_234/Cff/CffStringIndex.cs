using System.IO;

namespace PdfInspector__7_2_40_234.Cff
{
    internal class CffStringIndex : CffIndex
    {
        private string[] strings;

        public CffStringIndex(CffFile file, long offset) : base(file, offset)
        {
        }

        public string this[ushort sid]
        {
            get
            {
                if (StandardStrings.IsStandardString(sid))
                {
                    return StandardStrings.GetString(sid);
                }
                sid = (ushort) (sid - StandardStrings.StandardStringsCount);
                return this.GetCustomString(sid);
            }
        }

        private string ReadString(CffReader reader, uint offset, int length)
        {
            reader.SavePosition();
            long position = this.DataOffset + offset;
            reader.Seek(position, SeekOrigin.Begin);
            string s = reader.ReadString(length);
            reader.RestorePosition();
            return s;
        }

        private string GetCustomString(int index)
        {
            if (this.strings[index] == null)
            {
                this.strings[index] = this.ReadString(this.Reader, this.Offsets[index], this.GetItemLength(index));
            }
            return this.strings[index];
        }

        public override void Read(CffReader reader)
        {
            base.Read(reader);
            if (this.Count == 0)
            {
                return;
            }
            this.strings = new string[(int) this.Count];
        }
    }
}
