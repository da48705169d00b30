/*
 * Decodes the operand number formats of compact font data and maps parsed PostScript font
 * dictionaries onto typed font objects. A parser peeks a lead byte and takes the first T1COperator
 * whose inclusive byte range holds it, from one of two shared tables. That operator consumes the
 * bytes and returns a boxed number. T1PostScriptObject subclasses register named accessors in
 * their constructors, and Initialize copies matching dictionary entries into them, with converters
 * turning strings and nested dictionaries into encodings and objects. T1PostScriptFont builds each
 * glyph once by running its charstring through one shared context, then caches it by name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ComponentPro.PdfInspector.Private.PostScript.Parser;
using ComponentPro.Drawing;
using System.Globalization;
using ComponentPro.PdfInspector.Private;

namespace ComponentPro.PdfInspector.Private.PostScript
{
    /// <summary>
    /// Holds a glyph's outlines and, when the charstring set one, its advance width. Without a
    /// width, AdvancedWidth stays 0 and HasWidth stays false, so callers can tell a real 0 width
    /// from none.
    /// </summary>
    class T1Glyph
    {
        public T1Glyph(T1Outlines outlines, ushort? aw)
        {
            this.Oultlines = outlines;
            if (aw.HasValue)
            {
                this.AdvancedWidth = aw.Value;
                this.HasWidth = true;
            }
        }

        public T1Outlines Oultlines { get; private set; }

        public ushort AdvancedWidth { get; private set; }

        public bool HasWidth { get; private set; }
    }

    /// <summary>
    /// Base for one number encoding, chosen when the lead byte falls inside [begin, end]. Parse
    /// reads from the parser's current position and returns the value boxed as sbyte, short, int or
    /// double depending on the subclass here, so callers must not assume one boxed type.
    /// </summary>
    abstract class T1COperator
    {
        private readonly T1CByteEncodingRange m_ByteEncodingRange;

        public T1COperator(byte begin, byte end)
        {
            this.m_ByteEncodingRange = new T1CByteEncodingRange(begin, end);
        }

        public bool IsCandidate(byte candidate)
        {
            return this.m_ByteEncodingRange.IsInRange(candidate);
        }

        public abstract object Parse(T1CParser parser);

        #region Properties

        /// <summary>
        /// Shared table for dictionary operands, covering bytes 32–254 and the markers 28, 29 and
        /// 30; 255 is not covered. The ranges do not overlap, so list order only affects lookup
        /// time.
        /// </summary>
        public static T1CByteEncodings DictByteEncodings { get; private set; }
        /// <summary>
        /// Shared table for charstring operands, covering 28 and 32–255; 29 and 30 are not covered
        /// here, so FindByteEncoding returns null for them.
        /// </summary>
        public static T1CByteEncodings CharStringByteEncodings { get; private set; }

        #endregion

        #region Construct

        private static void InitializeDictEncodings()
        {
            DictByteEncodings = new T1CByteEncodings();
            DictByteEncodings.Add(new T1CIntegerEncoding());
            DictByteEncodings.Add(new T1CByteEncodingPosInteger());
            DictByteEncodings.Add(new T1CByteEncodingNegInteger());
            DictByteEncodings.Add(new T1CS2Encoding());
            DictByteEncodings.Add(new T1CS4Encoding());
            DictByteEncodings.Add(new T1CR8Encoding());
        }

        private static void IniitializeCharStringEncodings()
        {
            CharStringByteEncodings = new T1CByteEncodings();
            CharStringByteEncodings.Add(new T1CS2Encoding());
            CharStringByteEncodings.Add(new T1CIntegerEncoding()); // for [32, 246]
            CharStringByteEncodings.Add(new T1CByteEncodingPosInteger()); // for [247, 250]
            CharStringByteEncodings.Add(new T1CByteEncodingNegInteger()); // for [251, 254]
            CharStringByteEncodings.Add(new T1C255()); // for byte 255.
        }

        /// <summary>
        /// Both tables are built once, before the first use of any T1COperator member, and are then
        /// shared by every parser handed one of them.
        /// </summary>
        static T1COperator()
        {
            InitializeDictEncodings();
            IniitializeCharStringEncodings();
        }

        #endregion
    }

    class T1CByteEncodings : List<T1COperator>
    {
        /// <summary>
        /// Linear search that returns the first encoding whose range holds b, or null when none
        /// does, e.g. byte 29 against CharStringByteEncodings.
        /// </summary>
        public T1COperator FindByteEncoding(byte b)
        {
            foreach (T1COperator p in this)
            {
                if (p.IsCandidate(b)) return p;
            }
            return null;
        }
    }

    class T1C255 : T1COperator
    {
        public T1C255() : base(255, 255)
        {
        }

        public override object Parse(T1CParser parser)
        {
            parser.ReadByte();
            byte byte0 = parser.ReadByte();
            byte byte1 = parser.ReadByte();
            byte byte2 = parser.ReadByte();
            byte byte3 = parser.ReadByte();
            // Bytes 00 05 give val1 = 5, while FF FF give 65535, which the short cast turns into
            // -1.
            int val1 = ((int)byte0 << 8) | byte1;
            int val2 = ((int)byte2 << 8) | byte3;
            // a 16.16 fixed number: the operands are integers, so its integer part
            return (int)(short)val1;
        }
    }

    /// <summary>
    /// Marker 29 followed by a big-endian 32-bit signed integer. For example, 00 00 01 00 gives
    /// 256, and FF FF FF FF gives -1 because the top byte shifted by 24 sets the sign bit.
    /// </summary>
    class T1CS4Encoding : T1COperator
    {
        public T1CS4Encoding() : base(29, 29)
        {
        }

        public override object Parse(T1CParser parser)
        {
            // The parser only peeked the marker byte, so it is consumed here before the four value
            // bytes.
            parser.ReadByte();
            byte byte0 = parser.ReadByte();
            byte byte1 = parser.ReadByte();
            byte byte2 = parser.ReadByte();
            byte byte3 = parser.ReadByte();
            return ((int)byte0 << 24) | ((int)byte1 << 16) | ((int)byte2 << 8) | byte3;
        }
    }

    /// <summary>
    /// Marker 30 followed by a real number packed as 4-bit values, which are turned into decimal
    /// text and then parsed.
    /// </summary>
    class T1CR8Encoding : T1COperator
    {
        /// <summary>
        /// Maps each 4-bit value to the text it adds, while value 15 is kept apart in s_EonDataBits
        /// as the terminator. Lookups depend on T1CDataBits comparing by value, because these keys
        /// are separate instances from those SplitByte returns.
        /// </summary>
        private static Dictionary<T1CDataBits, string> s_DataBitsStrings;
        private static T1CDataBits s_EonDataBits;

        static T1CR8Encoding()
        {
            s_DataBitsStrings = new Dictionary<T1CDataBits, string>();
            s_DataBitsStrings[new T1CDataBits(0)] = "0";
            s_DataBitsStrings[new T1CDataBits(1)] = "1";
            s_DataBitsStrings[new T1CDataBits(2)] = "2";
            s_DataBitsStrings[new T1CDataBits(3)] = "3";
            s_DataBitsStrings[new T1CDataBits(4)] = "4";
            s_DataBitsStrings[new T1CDataBits(5)] = "5";
            s_DataBitsStrings[new T1CDataBits(6)] = "6";
            s_DataBitsStrings[new T1CDataBits(7)] = "7";
            s_DataBitsStrings[new T1CDataBits(8)] = "8";
            s_DataBitsStrings[new T1CDataBits(9)] = "9";
            s_DataBitsStrings[new T1CDataBits(10)] = ".";
            s_DataBitsStrings[new T1CDataBits(11)] = "E";
            s_DataBitsStrings[new T1CDataBits(12)] = "E-";
            s_DataBitsStrings[new T1CDataBits(13)] = "";
            s_DataBitsStrings[new T1CDataBits(14)] = "-";
            s_EonDataBits = new T1CDataBits(15);
        }

        public T1CR8Encoding() : base(30, 30)
        {
        }

        public override object Parse(T1CParser parser)
        {
            bool end = false;
            parser.ReadByte(); // read the first 30 flag.
            StringBuilder builder = new StringBuilder();
            // Each byte read yields the values SplitByte returns. Reading stops in the byte
            // holding the terminator, and any value after it in that byte is ignored. For example,
            // values 14, 2, 10, 5, 15 build "-2.5", and 1, 12, 3, 15 build "1E-3".
            do
            {
                byte bits = parser.ReadByte();
                T1CDataBits[] bitsArray = T1CDataBits.SplitByte(bits);
                foreach (T1CDataBits b in bitsArray)
                {
                    if (b == s_EonDataBits)
                    {
                        end = true;
                        break;
                    }

                    string converted = s_DataBitsStrings[b];
                    builder.Append(converted);
                }
            } while (!end);
            // The invariant culture keeps "." as the decimal point whatever the thread culture,
            // and NumberStyles.Any accepts the leading "-" and the exponent text.
            return double.Parse(builder.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
        }
    }

    /// <summary>
    /// A lead byte of 251–254 plus one more byte gives -108 to -1131. For example, 251,0 is -108,
    /// and 254,255 is -(3*256)-255-108 = -1131.
    /// </summary>
    class T1CByteEncodingNegInteger : T1COperator
    {
        public T1CByteEncodingNegInteger() : base(251, 254)
        {
        }

        public override object Parse(T1CParser parser)
        {
            // The lead byte is part of the value, so unlike the marker encodings it is not
            // skipped.
            byte byte0 = parser.ReadByte();
            byte byte1 = parser.ReadByte();
            return (short)(-(byte0 - 251) * 256 - byte1 - 108);
        }
    }

    /// <summary>
    /// A lead byte of 247–250 plus one more byte gives 108 to 1131. For example, 247,0 is 108, and
    /// 250,255 is 3*256+255+108 = 1131.
    /// </summary>
    class T1CByteEncodingPosInteger : T1COperator
    {
        public T1CByteEncodingPosInteger() : base(247, 250)
        {
        }

        public override object Parse(T1CParser parser)
        {
            byte byte0 = parser.ReadByte();
            byte byte1 = parser.ReadByte();
            return (short)(((byte0 - 247) * 256) + byte1 + 108);
        }
    }

    /// <summary>
    /// A single byte of 32–246 stands for b - 139, so 139 is 0, 32 is -107 and 246 is 107; the
    /// result is boxed as sbyte.
    /// </summary>
    class T1CIntegerEncoding : T1COperator
    {
        public T1CIntegerEncoding()
            : base(32, 246)
        {
        }

        public override object Parse(T1CParser parser)
        {
            byte b = parser.ReadByte();
            return ((sbyte)(b - 139));
        }
    }

    /// <summary>
    /// Marker 28 followed by a big-endian 16-bit signed integer. For example, FF 38 gives 0xFF38,
    /// which the unchecked cast wraps to -200.
    /// </summary>
    class T1CS2Encoding : T1COperator
    {
        public T1CS2Encoding()
            : base(28, 28)
        {
        }

        public override object Parse(T1CParser parser)
        {
            parser.ReadByte();
            byte byte0 = parser.ReadByte();
            byte byte1 = parser.ReadByte();
            return unchecked((short)((short)byte0 << 8 | (short)byte1));
        }
    }

    /// <summary>
    /// Converter for the Encoding entry. An array passes through unchanged, a string is resolved by
    /// T1StandardEncodingExtensions.FromString, and any other value, including null, gives null.
    /// </summary>
    class T1EncodingConverter : T1PostScriptConverter
    {
        public object Convert(Type targetType, object val)
        {
            if (val is T1PostScriptArray) return val;
            if (val is String) return T1StandardEncodingExtensions.FromString((String)val);
            return null;
        }

        public T1EncodingConverter()
        {
        }
    }

    /// <summary>
    /// Converter for nested dictionaries, which builds an instance of targetType through T1Factory
    /// and fills it with Initialize. A non-dictionary value, or a null from the factory, yields
    /// null.
    /// </summary>
    class T1PostScriptObjectConverter : T1PostScriptConverter
    {
        public object Convert(Type targetType, object val)
        {
            T1PostScriptDictionary dict = val as T1PostScriptDictionary;
            if (null == dict) return null;

            T1PostScriptObject obj = (T1PostScriptObject)T1Factory.Create(targetType);
            if (null == obj) return null;

            obj.Initialize(dict);
            return obj;
        }

        public T1PostScriptObjectConverter()
        {
        }
    }

    /// <summary>
    /// Holds one shared instance of each converter, so every font accessor uses the same converter
    /// objects.
    /// </summary>
    static class T1SConverterFactory
    {
        static T1SConverterFactory()
        {
            EncodingConverter = new T1EncodingConverter();
            PostScriptObjectConverter = new T1PostScriptObjectConverter();
        }

        public static T1EncodingConverter EncodingConverter { get; private set; }

        public static T1PostScriptObjectConverter PostScriptObjectConverter { get; private set; }
    }

    /// <summary>
    /// Base for typed views over a PostScript dictionary. Subclasses create their accessors in
    /// their constructors, which registers them by descriptor name. Initialize must run after that,
    /// because it only fills names already registered.
    /// </summary>
    abstract class T1PostScriptObject
    {
        /// <summary>
        /// Keyed by descriptor name, so a later accessor with the same name replaces the earlier
        /// one. An accessor whose name is null is held only by the subclass field and is never
        /// filled by Initialize.
        /// </summary>
        private readonly Dictionary<String, T1AbstractAccessCache> m_Accessors;

        public T1PostScriptObject()
        {
            m_Accessors = new Dictionary<string, T1AbstractAccessCache>();
        }

        /// <summary>
        /// Dictionary entries with no registered accessor are ignored, and accessors with no
        /// matching entry are left as they were created.
        /// </summary>
        public void Initialize(T1PostScriptDictionary vals)
        {
            T1AbstractAccessCache cache;
            foreach (KeyValuePair<String, Object> pair in vals)
            {
                if (this.m_Accessors.TryGetValue(pair.Key, out cache))
                {
                    cache.SetValue(pair.Value);
                }
            }
        }

        /// <summary>
        /// The four overloads differ only in passing a converter, an initial value, or both to
        /// AccessCache. Each one registers the cache before returning it.
        /// </summary>
        protected AccessCache<T> CreateAccessor<T>(T1PostScriptDescriptor descriptor)
        {
            AccessCache<T> cache = new AccessCache<T>(descriptor);
            RegisterAccessorCache(cache);
            return cache;
        }

        protected AccessCache<T> CreateAccessor<T>(T1PostScriptDescriptor descriptor, T1PostScriptConverter converter)
        {
            AccessCache<T> cache = new AccessCache<T>(descriptor, converter);
            RegisterAccessorCache(cache);
            return cache;
        }

        protected AccessCache<T> CreateAccessor<T>(T1PostScriptDescriptor descriptor, T value)
        {
            AccessCache<T> cache = new AccessCache<T>(descriptor, value);
            RegisterAccessorCache(cache);
            return cache;
        }

        protected AccessCache<T> CreateAccessor<T>(T1PostScriptDescriptor descriptor, T1PostScriptConverter converter, T value)
        {
            AccessCache<T> cache = new AccessCache<T>(descriptor, converter, value);
            RegisterAccessorCache(cache);
            return cache;
        }

        private void RegisterAccessorCache(T1PostScriptDescriptor descriptor, T1AbstractAccessCache cache)
        {
            if (null != descriptor.Name) m_Accessors[descriptor.Name] = cache;
        }

        private void RegisterAccessorCache(T1AbstractAccessCache cache)
        {
            RegisterAccessorCache(cache.Descriptor, cache);
        }
    }

    /// <summary>
    /// View over the FontInfo dictionary; ItalicAngle is created with 0.0 as its value argument,
    /// and the two names are created with none.
    /// </summary>
    class T1PostScriptFontInfo : T1PostScriptObject
    {
        private readonly AccessCache<String> m_FamilyName;
        private readonly AccessCache<String> m_Weight;
        private readonly AccessCache<Double> m_ItalicAngle;

        public T1PostScriptFontInfo()
        {
            this.m_FamilyName = CreateAccessor<String>(new T1PostScriptDescriptor { Name = "FamilyName" });
            this.m_Weight = CreateAccessor<String>(new T1PostScriptDescriptor { Name = "Weight" });
            this.m_ItalicAngle = CreateAccessor<Double>(new T1PostScriptDescriptor { Name = "ItalicAngle" }, 0.0);
        }

        public String FamilyName
        {
            get { return this.m_FamilyName.GetValue(); }
        }

        public String Weight
        {
            get { return this.m_Weight.GetValue(); }
        }

        public Double ItalicAngle
        {
            get { return m_ItalicAngle.GetValue(); }
        }
    }

    /// <summary>
    /// View over the Private dictionary, exposing the Subrs and OtherSubrs arrays.
    /// </summary>
    class T1PostScriptPrivate : T1PostScriptObject
    {
        private readonly AccessCache<T1PostScriptArray> m_Subrs;
        private readonly AccessCache<T1PostScriptArray> m_OtherSubrs;
        /// <summary>
        /// Per-index cache for DecrptySubr, filled on the first request for each index.
        /// </summary>
        private readonly Dictionary<int, byte[]> m_DecryptedSubrs;

        public T1PostScriptPrivate()
        {
            this.m_Subrs = CreateAccessor<T1PostScriptArray>(new T1PostScriptDescriptor { Name = "Subrs" });
            this.m_OtherSubrs = CreateAccessor<T1PostScriptArray>(new T1PostScriptDescriptor { Name = "OtherSubrs" });
            this.m_DecryptedSubrs = new Dictionary<int, byte[]>();
        }

        public T1PostScriptArray Subrs
        {
            get { return this.m_Subrs.GetValue(); }
        }

        public T1PostScriptArray OtherSubrs
        {
            get { return this.m_OtherSubrs.GetValue(); }
        }

        /// <summary>
        /// Returns the bytes AsByteArray gives for Subrs entry index and stores them, so later
        /// calls for the same index return that same array without touching Subrs again.
        /// </summary>
        public byte[] DecrptySubr(int index)
        {
            byte[] decrypted;
            
            if(!this.m_DecryptedSubrs.TryGetValue(index, out decrypted))
            {
                decrypted = this.Subrs.Get<T1PostScriptString>(index).AsByteArray();
                this.m_DecryptedSubrs[index] = decrypted;
            }

            return decrypted;
        }
    }

    /// <summary>
    /// Font built from the top-level dictionary. FontMatrix, FontInfo and Encoding get initial
    /// values (MatrixIdentity, a new FontInfo, and the standard encoding as an array), CharStrings
    /// gets none, and Private is built from its dictionary by the object converter.
    /// </summary>
    class T1PostScriptFont : T1PostScriptObject, IT1Font
    {
        /// <summary>
        /// A single charstring interpreter is handed this font and shared by every glyph build, so
        /// CreateGlyph reads its outputs right after each Execute.
        /// </summary>
        private readonly T1CharStringContext m_Context;
        /// <summary>
        /// Glyph cache by name. No code here removes entries, so each charstring runs at most once
        /// per font instance.
        /// </summary>
        private readonly Dictionary<string, T1Glyph> m_Glyphs;
        private readonly AccessCache<T1PostScriptArray> m_FontMatrix;
        private readonly AccessCache<T1PostScriptFontInfo> m_FontInfo;
        private readonly AccessCache<T1PostScriptArray> m_Encoding;
        private readonly AccessCache<T1PostScriptDictionary> m_CharStrings;
        private readonly AccessCache<T1PostScriptPrivate> m_Private;

        public T1PostScriptFont()
        {
            this.m_Context = new T1CharStringContext(this);
            this.m_Glyphs = new Dictionary<string, T1Glyph>();
            this.m_FontMatrix = CreateAccessor<T1PostScriptArray>(new T1PostScriptDescriptor { Name = "FontMatrix" }, T1PostScriptArray.MatrixIdentity);
            this.m_FontInfo = CreateAccessor<T1PostScriptFontInfo>(new T1PostScriptDescriptor { Name = "FontInfo" }, new T1PostScriptFontInfo());
            this.m_Encoding = CreateAccessor<T1PostScriptArray>(new T1PostScriptDescriptor { Name = "Encoding" }, T1SConverterFactory.EncodingConverter, T1Encodings.StandardEncoding.ToPostScriptArray());
            this.m_CharStrings = CreateAccessor<T1PostScriptDictionary>(new T1PostScriptDescriptor { Name = "CharStrings" });
            this.m_Private = CreateAccessor<T1PostScriptPrivate>(new T1PostScriptDescriptor { Name = "Private" }, T1SConverterFactory.PostScriptObjectConverter);
        }

        public T1PostScriptArray FontMatrix
        {
            get { return this.m_FontMatrix.GetValue(); }
        }

        public T1PostScriptFontInfo FontInfo
        {
            get { return this.m_FontInfo.GetValue(); }
        }

        public T1PostScriptArray Encoding
        {
            get { return this.m_Encoding.GetValue(); }
        }

        public T1PostScriptDictionary CharStrings
        {
            get { return this.m_CharStrings.GetValue(); }
        }

        public T1PostScriptPrivate Private
        {
            get { return this.m_Private.GetValue(); }
        }

        /// <summary>
        /// Builds the glyph on first use and returns 0 when its charstring set no width.
        /// </summary>
        public ushort GetAdvancedWidth(Glyph glyph)
        {
            T1Glyph data = GetGlyph(glyph.Name);
            return data.AdvancedWidth;
        }

        /// <summary>
        /// Uses the font matrix after c_eea0436a is called with size for the first factor and -size
        /// for the second. It passes that matrix to c_65aaba64 on the outlines returned by
        /// c_d24ac227, then stores those outlines on glyph.Outlines.
        /// </summary>
        public void LoadOutlines(Glyph glyph, double size)
        {
            T1Glyph data = GetGlyph(glyph.Name);
            T1Outlines outlines = data.Oultlines.c_d24ac227();
            c_b matrix = this.FontMatrix.ToMatrix();
            matrix.c_eea0436a(size, -size, 0d, 0d);
            outlines.c_65aaba64(matrix);
            glyph.Outlines = outlines;
        }

        /// <summary>
        /// A missing name goes through CreateGlyph once and is then cached under the name exactly
        /// as given.
        /// </summary>
        public T1Glyph GetGlyph(string name)
        {
            T1Glyph glyph;
            if (!this.m_Glyphs.TryGetValue(name, out glyph))
            {
                glyph = CreateGlyph(name);
                this.m_Glyphs[name] = glyph;
            }
            return glyph;
        }

        public byte[] DecrptySubr(int index)
        {
            return this.Private.DecrptySubr(index);
        }

        /// <summary>
        /// Maps a character code to a glyph name through the Encoding array, or returns ".notdef"
        /// when the font has no Encoding.
        /// </summary>
        internal string GetGlyphName(ushort code)
        {
            if (this.Encoding == null)
                return ".notdef";
            return this.Encoding.Get<string>(code);
        }

        /// <summary>
        /// Runs the named charstring through the shared context and takes its outlines and width at
        /// once, before any other glyph runs. A missing width gives a T1Glyph with HasWidth false.
        /// </summary>
        private T1Glyph CreateGlyph(string name)
        {
            T1PostScriptString charString = this.CharStrings.Get<T1PostScriptString>(name);
            this.m_Context.Execute(charString.AsByteArray());
            T1Outlines outlines = this.m_Context.GlyphOutlines;
            int? width = this.m_Context.Width;
            ushort? advancedWidth;
            if (!width.HasValue)
                advancedWidth = null;
            else
                advancedWidth = (ushort)width.Value;
            return new T1Glyph(outlines, advancedWidth);
        }
    }
}
