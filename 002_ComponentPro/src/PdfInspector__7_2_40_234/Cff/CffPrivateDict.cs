/*
 * Reads a CFF Private DICT that belongs to one Top DICT. The Subrs index is built on first use
 * from an offset relative to this dictionary's start, and width operators are read on request.
 */
namespace PdfInspector__7_2_40_234.Cff
{
    internal class CffPrivateDict : CffDict
    {
        private readonly CffFontDict fontDict;
        private CffSubrsIndex subrs;

        public static CffOperator SubrsOperator { get; private set; }

        static CffPrivateDict()
        {
            SubrsOperator = new CffOperator((byte) 19);
        }

        public CffPrivateDict(CffFontDict fontDict, long offset, int length) : base(fontDict.File, offset, length)
        {
            this.fontDict = fontDict;
        }

        public CffSubrsIndex Subrs
        {
            get
            {
                if (this.subrs == null)
                {
                    // The Subrs offset counts from the start of the Private DICT: a dict at 500
                    // with operand 40 gives 540. The charstring type comes from the top dict.
                    this.subrs = new CffSubrsIndex(this.File, this.fontDict.CharstringType, this.Offset + this.c_f9dcbef7(SubrsOperator));
                    this.File.c_73bacc7f(this.subrs);
                }
                return this.subrs;
            }
        }

        // The widths are Private DICT operators; the top dict's own are not used.
        public int DefaultWidthX
        {
            // Nothing is cached here, so each call reads the data again; CffFontDict caches the
            // value it gets.
            get { return this.c_f9dcbef7(CffFontDict.DefaultWidthXOperator); }
        }

        public int NominalWidthX
        {
            get { return this.c_f9dcbef7(CffFontDict.NominalWidthXOperator); }
        }
    }
}
