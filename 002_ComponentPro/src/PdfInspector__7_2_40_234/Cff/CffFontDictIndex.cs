using System.IO;

namespace PdfInspector__7_2_40_234.Cff
{
    internal class CffFontDictIndex : CffIndex
    {
        private CffFontDict[] fontDicts;

        public CffFontDictIndex(CffFile file, long offset) : base(file, offset)
        {
        }

        public CffFontDict this[int index]
        {
            get
            {
                return this.GetFontDict(index);
            }
        }

        private CffFontDict ReadFontDict(CffReader reader, uint offset, int length)
        {
            reader.SavePosition();
            long position = this.DataOffset + offset;
            reader.Seek(position, SeekOrigin.Begin);
            CffFontDict fontDict = new CffFontDict(this.File, position, length);
            fontDict.Read(reader);
            reader.RestorePosition();
            return fontDict;
        }

        private CffFontDict GetFontDict(int index)
        {
            if (this.fontDicts[index] == null)
            {
                this.fontDicts[index] = this.ReadFontDict(this.Reader, this.Offsets[index], this.GetItemLength(index));
            }
            return this.fontDicts[index];
        }

        public override void Read(CffReader reader)
        {
            base.Read(reader);
            if (this.Count == 0)
            {
                return;
            }
            this.fontDicts = new CffFontDict[(int) this.Count];
        }
    }
}
