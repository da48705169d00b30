/*
 * Gives indexed access to the font dictionaries in a CFF INDEX, parsing each one only on its first
 * request and caching it. c_19bbef13 must run first, since it does the base INDEX parse and
 * creates the cache.
 */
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

        /// <summary>
        /// Seeks to DataOffset plus the entry's relative offset and has the new CffFontDict parse
        /// itself from there, between calls to c_ca2c603 and c_56f4e565.
        /// </summary>
        private CffFontDict ReadFontDict(CffReader reader, uint offset, int length)
        {
            reader.c_ca2c603();
            long position = this.DataOffset + offset;
            reader.c_8ae6c17e(position, SeekOrigin.Begin);
            CffFontDict fontDict = new CffFontDict(this.File, position, length);
            fontDict.c_19bbef13(reader);
            reader.c_56f4e565();
            return fontDict;
        }

        private CffFontDict GetFontDict(int index)
        {
            // A null slot marks an entry that has not been read yet.
            if (this.fontDicts[index] == null)
            {
                this.fontDicts[index] = this.ReadFontDict(this.Reader, this.Offsets[index], this.c_efd02bd5(index));
            }
            return this.fontDicts[index];
        }

        public override void c_19bbef13(CffReader reader)
        {
            base.c_19bbef13(reader);
            if (this.Count == 0)
            {
                return;
            }
            this.fontDicts = new CffFontDict[(int) this.Count];
        }
    }
}
