/*
 * Maps string IDs to strings. IDs in the standard range come from StandardStrings, and all others
 * are read lazily from this CFF INDEX and cached. c_19bbef13 must first parse the INDEX and size
 * the cache.
 */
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
                // Custom strings are numbered after the standard ones, so an sid of
                // StandardStringsCount + 2 reads INDEX entry 2.
                sid = (ushort) (sid - StandardStrings.StandardStringsCount);
                return this.GetCustomString(sid);
            }
        }

        /// <summary>
        /// Seeks to DataOffset plus the entry offset and reads length bytes as a string through
        /// c_faf71511.
        /// </summary>
        private string ReadString(CffReader reader, uint offset, int length)
        {
            reader.c_ca2c603();
            long position = this.DataOffset + offset;
            reader.c_8ae6c17e(position, SeekOrigin.Begin);
            string s = reader.c_faf71511(length);
            reader.c_56f4e565();
            return s;
        }

        private string GetCustomString(int index)
        {
            if (this.strings[index] == null)
            {
                this.strings[index] = this.ReadString(this.Reader, this.Offsets[index], this.c_efd02bd5(index));
            }
            return this.strings[index];
        }

        public override void c_19bbef13(CffReader reader)
        {
            base.c_19bbef13(reader);
            if (this.Count == 0)
            {
                return;
            }
            this.strings = new string[(int) this.Count];
        }
    }
}
