using System;
using System.Collections.Generic;
using ComponentPro.PdfInspector.LegacyProtectedStreamManager;

namespace ComponentPro.PdfInspector.Private.PostScript
{
	/// <summary>
	/// A font whose charstrings a T1CharStringContext runs: it gives the glyphs by name (the
	/// parts of accented characters).
	/// </summary>
	internal interface IT1Font
	{
		T1Glyph GetGlyph(string name);
	}

	/// <summary>The key a value of a font's PostScript dictionary is read under.</summary>
	internal class T1PostScriptDescriptor
	{
		public string Name { get; set; }
	}

	/// <summary>Turns a value read from a font program into the type a property wants.</summary>
	internal interface T1PostScriptConverter
	{
		object Convert(Type targetType, object val);
	}

	/// <summary>A property of a font's PostScript object, filled from its dictionary.</summary>
	internal abstract class T1AbstractAccessCache
	{
		protected T1AbstractAccessCache(T1PostScriptDescriptor descriptor)
		{
			Descriptor = descriptor;
		}

		public T1PostScriptDescriptor Descriptor { get; private set; }

		public abstract void SetValue(object value);
	}

	/// <summary>
	/// A typed property of a font's PostScript object: the value read (through the converter when
	/// there is one), else the default.
	/// </summary>
	internal class AccessCache<T> : T1AbstractAccessCache
	{
		private readonly T1PostScriptConverter converter;

		private readonly T defaultValue;

		private object raw;

		private bool converted;

		private T value;

		public AccessCache(T1PostScriptDescriptor descriptor) : this(descriptor, null, default(T))
		{
		}

		public AccessCache(T1PostScriptDescriptor descriptor, T1PostScriptConverter converter) : this(descriptor, converter, default(T))
		{
		}

		public AccessCache(T1PostScriptDescriptor descriptor, T value) : this(descriptor, null, value)
		{
		}

		public AccessCache(T1PostScriptDescriptor descriptor, T1PostScriptConverter converter, T value) : base(descriptor)
		{
			this.converter = converter;
			this.defaultValue = value;
		}

		public override void SetValue(object newValue)
		{
			raw = newValue;
			converted = false;
		}

		public T GetValue()
		{
			if (raw == null)
			{
				return defaultValue;
			}
			if (!converted)
			{
				object result = converter != null ? converter.Convert(typeof(T), raw) : raw;
				double number;
				if (!(result is T) && typeof(T) == typeof(double) && c_cl.c_dbee26a7(result, out number))
				{
					result = number;
				}
				value = result is T ? (T)result : defaultValue;
				converted = true;
			}
			return value;
		}
	}

	/// <summary>A PostScript dictionary of a font program (font, Private, CharStrings, FontInfo).</summary>
	internal class T1PostScriptDictionary : Dictionary<string, object>
	{
		public T Get<T>(string name) where T : class
		{
			object item;
			return TryGetValue(name, out item) ? item as T : null;
		}
	}

	/// <summary>
	/// An array of a font program: a PostScript array (FontMatrix, Encoding, Subrs), or the
	/// operands of a CFF DICT operator that takes an array (CffArray).
	/// </summary>
	internal class T1PostScriptArray : List<object>
	{
		public T1PostScriptArray()
		{
		}

		public T1PostScriptArray(object[] values) : base(values)
		{
		}

		public static T1PostScriptArray MatrixIdentity
		{
			get { return new T1PostScriptArray { 0.001, 0, 0, 0.001, 0, 0 }; }
		}

		public T Get<T>(int index) where T : class
		{
			return index >= 0 && index < Count ? this[index] as T : null;
		}

		/// <summary>Six numbers as a matrix (the identity for fewer).</summary>
		public c_b ToMatrix()
		{
			double[] m = new double[6];
			for (int i = 0; i < 6 && i < Count; i++)
			{
				c_cl.c_dbee26a7(this[i], out m[i]);
			}
			return Count < 6 ? c_b.Identity : new c_b(m[0], m[1], m[2], m[3], m[4], m[5]);
		}
	}

	/// <summary>
	/// A string of a font program; a charstring (read with RD) is kept encrypted and AsByteArray
	/// decrypts it (key 4330, lenIV bytes dropped).
	/// </summary>
	internal class T1PostScriptString
	{
		private readonly byte[] bytes;

		private readonly int lenIV;

		public T1PostScriptString(byte[] bytes, int lenIV)
		{
			this.bytes = bytes;
			this.lenIV = lenIV;
		}

		public byte[] AsByteArray()
		{
			if (lenIV < 0)
			{
				return bytes;
			}
			ushort r = 4330;
			List<byte> plain = new List<byte>(bytes.Length);
			for (int i = 0; i < bytes.Length; i++)
			{
				byte c = bytes[i];
				byte p = (byte)(c ^ (r >> 8));
				r = (ushort)((c + r) * 52845 + 22719);
				if (i >= lenIV)
				{
					plain.Add(p);
				}
			}
			return plain.ToArray();
		}
	}

	/// <summary>Creates the PostScript objects of a font program by type.</summary>
	internal static class T1Factory
	{
		public static object Create(Type type)
		{
			return Activator.CreateInstance(type);
		}
	}

	/// <summary>The encodings a Type 1 font names (StandardEncoding) and its glyph names by code.</summary>
	internal static class T1StandardEncodingExtensions
	{
		public static readonly string[] StandardEncoding = c_iw.StandardEncoding.c_727903b3();

		public static T1PostScriptArray FromString(string name)
		{
			return c_iw.c_51c52d7f(name) == null ? null : c_iw.c_51c52d7f(name).c_727903b3().ToPostScriptArray();
		}

		public static T1PostScriptArray ToPostScriptArray(this string[] names)
		{
			T1PostScriptArray array = new T1PostScriptArray();
			array.AddRange(names);
			return array;
		}
	}

	internal static class T1Encodings
	{
		public static readonly string[] StandardEncoding = T1StandardEncodingExtensions.StandardEncoding;
	}

	/// <summary>The first bytes (begin to end) that start an operand of one encoding.</summary>
	internal class T1CByteEncodingRange
	{
		private readonly byte begin;

		private readonly byte end;

		public T1CByteEncodingRange(byte begin, byte end)
		{
			this.begin = begin;
			this.end = end;
		}

		public bool IsInRange(byte b)
		{
			return b >= begin && b <= end;
		}
	}
}
