/*
 * Exposes the entries of a CFF Top DICT as properties that are read on first use and then cached
 * in fields. Each getter looks up its operator once in the dictionary data held by the base
 * CffDict and stores the result. Structures found at offsets (CharStrings, charset, custom
 * encoding, Private DICT) are built from the CffFile and passed to the file's c_73bacc7f. Glyph
 * lookups chain together: a name goes through Charset to a glyph ID and then into the CharStrings
 * index, and widths come from the Private DICT. Reads depend on each other: a custom encoding
 * reads Charset first, and a custom charset reads CharStrings first to get the glyph count.
 */
using System;
using ComponentPro.PdfInspector.LegacyProtectedStreamManager;

namespace PdfInspector__7_2_40_234.Cff
{
    internal class CffFontDict : CffDict, ICffCharStringSource
    {
        private CffEncoding encoding;
        private CffCharStringsIndex charStrings;
        private CffCharset charset;
        private string familyName;
        /// <summary>
        /// Nullable caches here and below use "no value" to mean not read yet, so a legitimate zero
        /// or false is still cached.
        /// </summary>
        private System.Nullable<CffMatrix> fontMatrix;
        private CffPrivateDict privateDict;
        private System.Nullable<int> charstringType;
        private System.Nullable<int> defaultWidthX;
        private System.Nullable<int> nominalWidthX;
        private System.Nullable<bool> usesCIDFontOperators;

        /// <summary>
        /// Operators are built once per type in the static constructor and act as keys into the
        /// base dictionary data.
        /// </summary>
        public static CffOperator FamilyNameOperator { get; private set; }

        public static CffOperator WeightOperator { get; private set; }

        public static CffOperator EncodingOperator { get; private set; }

        public static CffOperator CharStringsOperator { get; private set; }

        public static CffOperator ItalicAngleOperator { get; private set; }

        public static CffOperator CharstringTypeOperator { get; private set; }

        public static CffOperator CharsetOperator { get; private set; }

        public static CffOperator FontMatrixOperator { get; private set; }

        public static CffOperator PrivateOperator { get; private set; }

        public static CffOperator DefaultWidthXOperator { get; private set; }

        public static CffOperator NominalWidthXOperator { get; private set; }

        public static CffOperator ROSOperator { get; private set; }

        public static CffOperator FDArrayOperator { get; private set; }

        public static CffOperator FDSelectOperator { get; private set; }

        static CffFontDict()
        {
            // Byte 12 is the CFF escape that starts a two-byte operator, so this pair and the
            // others below starting with 12 name two-byte operators.
            byte[] fontMatrixBytes = c_cl.c_48382e99(new byte[2]
            {
                (byte) 12,
                (byte) 7
            });
            // The 0.001 scale entries map a 1000-unit glyph space onto one unit of text space, the
            // usual CFF default.
            object[] fontMatrixDefault = new object[6]
            {
                0.001,
                0,
                0,
                0.001,
                0,
                0
            };
            FontMatrixOperator = new CffOperator(fontMatrixBytes, (object) new CffArray(fontMatrixDefault));
            FamilyNameOperator = new CffOperator((byte) 3);
            WeightOperator = new CffOperator((byte) 4);
            ItalicAngleOperator = new CffOperator(c_cl.c_48382e99(new byte[2]
            {
                (byte) 12,
                (byte) 2
            }), (object) 0);
            // The value 2 paired here is the CFF default charstring type (Type 2).
            CharstringTypeOperator = new CffOperator(c_cl.c_48382e99(new byte[2]
            {
                (byte) 12,
                (byte) 6
            }), (object) 2);
            // For Charset and Encoding the operand is either a small predefined ID such as 0 or a
            // real offset; ReadCharset and ReadEncoding tell the two apart.
            CharsetOperator = new CffOperator((byte) 15, (object) 0);
            EncodingOperator = new CffOperator((byte) 16, (object) 0);
            CharStringsOperator = new CffOperator((byte) 17);
            PrivateOperator = new CffOperator((byte) 18);
            DefaultWidthXOperator = new CffOperator((byte) 20, (object) 0);
            NominalWidthXOperator = new CffOperator((byte) 21, (object) 0);
            // A dictionary that contains ROS is a CIDFont, which is what UsesCIDFontOperators
            // checks.
            ROSOperator = new CffOperator(c_cl.c_48382e99(new byte[2]
            {
                (byte) 12,
                (byte) 30
            }));
            FDArrayOperator = new CffOperator(c_cl.c_48382e99(new byte[2]
            {
                (byte) 12,
                (byte) 36
            }));
            FDSelectOperator = new CffOperator(c_cl.c_48382e99(new byte[2]
            {
                (byte) 12,
                (byte) 37
            }));
        }

        public CffFontDict(CffFile file, long offset, int length) : base(file, offset, length)
        {
        }

        public int CharstringType
        {
            get
            {
                if (!this.charstringType.HasValue)
                {
                    this.charstringType = new System.Nullable<int>(this.c_f9dcbef7(CharstringTypeOperator));
                }
                return this.charstringType.Value;
            }
        }

        public CffEncoding Encoding
        {
            get
            {
                if (this.encoding == null)
                {
                    this.ReadEncoding();
                }
                return this.encoding;
            }
        }

        public CffCharset Charset
        {
            get
            {
                if (this.charset == null)
                {
                    this.ReadCharset();
                }
                return this.charset;
            }
        }

        public CffCharStringsIndex CharString
        {
            get
            {
                if (this.charStrings == null)
                {
                    this.ReadCharStrings();
                }
                return this.charStrings;
            }
        }

        public string FamilyName
        {
            get
            {
                if (this.familyName == null)
                {
                    // The FamilyName operand is a string ID (SID), so it is cast to ushort and
                    // resolved to text through the file.
                    this.familyName = this.File.c_faf71511((ushort) this.c_f9dcbef7(FamilyNameOperator));
                }
                return this.familyName;
            }
        }

        public CffMatrix FontMatrix
        {
            get
            {
                if (!this.fontMatrix.HasValue)
                {
                    this.fontMatrix = new System.Nullable<CffMatrix>(this.c_1fa2d60c(FontMatrixOperator).ToMatrix());
                }
                return this.fontMatrix.Value;
            }
        }

        public CffPrivateDict Private
        {
            get
            {
                if (this.privateDict == null)
                {
                    this.ReadPrivate();
                }
                return this.privateDict;
            }
        }

        public int DefaultWidthX
        {
            get
            {
                if (!this.defaultWidthX.HasValue)
                {
                    // The width is taken from the Private DICT, so the first call here also reads
                    // the Private DICT.
                    this.defaultWidthX = new System.Nullable<int>(this.Private.DefaultWidthX);
                }
                return this.defaultWidthX.Value;
            }
        }

        public int NominalWidthX
        {
            get
            {
                if (!this.nominalWidthX.HasValue)
                {
                    this.nominalWidthX = new System.Nullable<int>(this.Private.NominalWidthX);
                }
                return this.nominalWidthX.Value;
            }
        }

        public bool UsesCIDFontOperators
        {
            get
            {
                if (!this.usesCIDFontOperators.HasValue)
                {
                    // The result is true exactly when the ROS operator key is present; its
                    // operands are not read.
                    this.usesCIDFontOperators = new System.Nullable<bool>(this.Data.ContainsKey(ROSOperator));
                }
                return this.usesCIDFontOperators.Value;
            }
        }

        public byte[] GetLocalSubr(int index)
        {
            // The index is used as given; the first call reads the Private DICT and then its Subrs
            // index.
            return this.Private.Subrs[index];
        }

        public byte[] GetGlobalSubr(int index)
        {
            return this.File.GlobalSubrs[index];
        }

        public CffGlyph GetGlyph(string name)
        {
            // A name becomes a glyph ID through Charset, and that ID then selects the entry in the
            // CharStrings index.
            return this.CharString[this.GetGlyphId(name)];
        }

        public ushort GetGlyphId(string name)
        {
            return this.Charset[name];
        }

        public ushort GetGlyphId(ushort sid)
        {
            // A SID is first turned into its glyph name, and then the lookup continues by name
            // through Charset.
            return this.GetGlyphId(this.File.c_faf71511(sid));
        }

        internal string GetGlyphName(ushort code)
        {
            // Maps a character code to a glyph name through the encoding; a custom encoding also
            // reads Charset.
            return this.Encoding.c_84809a9b(this.File, code);
        }

        public ushort GetAdvanceWidth(ushort glyphId)
        {
            // Both Private DICT widths are passed along; in Type 2 charstrings a glyph's advance
            // is either defaultWidthX or nominalWidthX plus an encoded delta.
            return (ushort) this.CharString.c_a1173785(glyphId, this.DefaultWidthX, this.NominalWidthX);
        }

        private void ReadEncoding()
        {
            int offset = this.c_f9dcbef7(EncodingOperator);
            // Predefined encoding IDs are returned without reading anything from the file.
            if (PredefinedEncodings.IsPredefined(offset))
            {
                this.encoding = PredefinedEncodings.Get(offset);
                return;
            }
            // Reading Charset here happens before the custom encoding is built, which in turn
            // reads CharStrings.
            CustomEncoding customEncoding = new CustomEncoding(this.File, this.Charset, offset);
            this.File.c_73bacc7f(customEncoding);
            this.encoding = customEncoding;
        }

        private void ReadPrivate()
        {
            // The two operands of the Private operator are read in order and passed to the
            // constructor's offset and length parameters.
            CffOperands operands = this.c_8859747f(PrivateOperator);
            this.privateDict = new CffPrivateDict(this, operands.NextInt(), operands.NextInt());
            this.File.c_73bacc7f(this.privateDict);
        }

        private void ReadCharset()
        {
            int offset = this.c_f9dcbef7(CharsetOperator);
            // A predefined charset ID wraps a built-in table instead of parsing bytes from the
            // file.
            if (CffPredefinedCharsets.IsPredefined(offset))
            {
                this.charset = new CffCharset(this.File, CffPredefinedCharsets.GetCharset(offset));
                return;
            }
            // A custom charset needs the glyph count, so the CharStrings index is read first.
            this.charset = new CffCharset(this.File, (long) offset, (int) this.CharString.Count);
            this.File.c_73bacc7f(this.charset);
        }

        private void ReadCharStrings()
        {
            // The CharStrings operand is an absolute offset, and this dictionary is passed so that
            // the index can reach its font.
            this.charStrings = new CffCharStringsIndex(this, this.c_f9dcbef7(CharStringsOperator));
            this.File.c_73bacc7f(this.charStrings);
        }
    }
}
