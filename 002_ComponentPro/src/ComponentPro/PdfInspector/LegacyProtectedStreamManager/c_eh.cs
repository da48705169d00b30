using System.Collections.Generic;
using System.Globalization;
using ComponentPro.PdfInspector.Private.PostScript;

namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
	/// <summary>
	/// Reads a Type 1 font program (c_oi tokenizes it, eexec section decrypted): its FontName,
	/// FontMatrix and Encoding, the Private dictionary's lenIV and Subrs, and the CharStrings;
	/// each font becomes a T1PostScriptFont (c_oh) in Fonts, by name.
	/// </summary>
	internal class c_eh
	{
		private readonly Dictionary<string, c_oh> fonts = new Dictionary<string, c_oh>();

		public Dictionary<string, c_oh> Fonts
		{
			get { return fonts; }
		}

		/// <summary>
		/// Parses one font program. If a later call has the same FontName, its font replaces the
		/// earlier entry in Fonts; a program with no FontName is stored as "Font".
		/// </summary>
		public void c_5730f05e(byte[] buffer)
		{
			c_oi reader = new c_oi(buffer);
			T1PostScriptDictionary font = new T1PostScriptDictionary();
			T1PostScriptDictionary privateDict = new T1PostScriptDictionary();
			T1PostScriptDictionary charStrings = new T1PostScriptDictionary();
			T1PostScriptArray subrs = new T1PostScriptArray();
			T1PostScriptArray encoding = null;
			string fontName = "Font";
			// This default of 4 applies until a /lenIV entry is read. Only Subrs and CharStrings
			// read after that entry use the new value.
			int lenIV = 4;
			while (!reader.EndOfFile)
			{
				c_ee token = reader.c_cc99fcb5();
				string text = reader.Result;
				if (token == c_ee.a && text == "eexec")
				{
					// the end of line after eexec, then the encrypted section; its first four bytes are random
					if (reader.c_8ae6c181(0) == 13 || reader.c_8ae6c181(0) == 10 || reader.c_8ae6c181(0) == 32)
					{
						reader.c_19bbef13();
					}
					reader.c_27d7701b(c_ef.a);
					// Stops early on a short file instead of reading past its end.
					for (int i = 0; i < 4 && !reader.EndOfFile; i++)
					{
						reader.c_19bbef13();
					}
					continue;
				}
				// These are the entries of a built-in encoding, "dup code /name put". Codes
				// outside 0..255 are skipped.
				if (token == c_ee.a && text == "dup" && encoding != null)
				{
					int code;
					if (Number(reader, out code) && reader.c_cc99fcb5() == c_ee.d && code >= 0 && code < 256)
					{
						encoding[code] = reader.Result;
					}
					continue;
				}
				// The first def or readonly after the entries closes the encoding. Until then
				// encoding stays non-null, and each dup token fills a slot.
				if (token == c_ee.a && (text == "def" || text == "readonly") && encoding != null)
				{
					font["Encoding"] = encoding;
					encoding = null;
					continue;
				}
				// Only tokens of kind c_ee.d name a key below.
				if (token != c_ee.d)
				{
					continue;
				}
				switch (text)
				{
					case "FontName":
						if (reader.c_cc99fcb5() == c_ee.d)
						{
							fontName = reader.Result;
						}
						break;
					case "FontMatrix":
						font["FontMatrix"] = ReadArray(reader);
						break;
					case "Encoding":
					{
						c_ee next = reader.c_cc99fcb5();
						// A number after /Encoding starts a 256-entry array of .notdef that the
						// dup lines fill. Any other token's text is stored as the encoding.
						if (next == c_ee.b)
						{
							encoding = new T1PostScriptArray();
							for (int i = 0; i < 256; i++)
							{
								encoding.Add(".notdef");
							}
						}
						else
						{
							font["Encoding"] = reader.Result;
						}
						break;
					}
					case "lenIV":
						Number(reader, out lenIV);
						break;
					case "Subrs":
						ReadSubrs(reader, subrs, lenIV);
						break;
					case "CharStrings":
						ReadCharStrings(reader, charStrings, lenIV);
						break;
				}
			}
			// Subrs and Private are set even when none were read, so the font always has these
			// entries.
			privateDict["Subrs"] = subrs;
			font["Private"] = privateDict;
			font["CharStrings"] = charStrings;
			c_oh result = new c_oh();
			result.Initialize(font);
			fonts[fontName] = result;
		}

		/// <summary>dup index length RD bytes NP, count times.</summary>
		private static void ReadSubrs(c_oi reader, T1PostScriptArray subrs, int lenIV)
		{
			int count;
			if (!Number(reader, out count))
			{
				return;
			}
			// Every slot is filled with null first, so the dup lines can set entries in any order.
			// An index outside 0..count-1 is read past but dropped.
			for (int i = 0; i < count; i++)
			{
				subrs.Add(null);
			}
			while (!reader.EndOfFile)
			{
				c_ee token = reader.c_cc99fcb5();
				// def, ND, |- or readonly ends the array. A missing or unparsable index or length
				// also ends it early.
				if (token == c_ee.a && (reader.Result == "def" || reader.Result == "ND" || reader.Result == "|-" || reader.Result == "readonly"))
				{
					return;
				}
				if (token != c_ee.a || reader.Result != "dup")
				{
					continue;
				}
				int index, length;
				if (!Number(reader, out index) || !Number(reader, out length))
				{
					return;
				}
				// Skips the token between the length and the binary data.
				reader.c_cc99fcb5();
				byte[] data = ReadBinary(reader, length);
				if (index >= 0 && index < subrs.Count)
				{
					subrs[index] = new T1PostScriptString(data, lenIV);
				}
			}
		}

		/// <summary>/name length RD bytes ND, up to the dictionary's end.</summary>
		private static void ReadCharStrings(c_oi reader, T1PostScriptDictionary charStrings, int lenIV)
		{
			while (!reader.EndOfFile)
			{
				c_ee token = reader.c_cc99fcb5();
				// "end" closes the CharStrings dictionary.
				if (token == c_ee.a && reader.Result == "end")
				{
					return;
				}
				if (token != c_ee.d)
				{
					continue;
				}
				string name = reader.Result;
				int length;
				if (!Number(reader, out length))
				{
					continue;
				}
				reader.c_cc99fcb5();
				charStrings[name] = new T1PostScriptString(ReadBinary(reader, length), lenIV);
			}
		}

		/// <summary>The bytes after RD: one space, then length bytes.</summary>
		private static byte[] ReadBinary(c_oi reader, int length)
		{
			// Drops the single separator byte, so exactly length bytes of data follow.
			reader.c_19bbef13();
			// A negative length reads no bytes. A file that ends early leaves the tail of the
			// array zero.
			byte[] data = new byte[System.Math.Max(0, length)];
			for (int i = 0; i < data.Length && !reader.EndOfFile; i++)
			{
				data[i] = reader.c_19bbef13();
			}
			return data;
		}

		private static T1PostScriptArray ReadArray(c_oi reader)
		{
			T1PostScriptArray array = new T1PostScriptArray();
			// Unless the next token is of kind c_ee.e, the array stays empty. The array ends at
			// c_ee.f, and only tokens that parse as numbers are added.
			if (reader.c_cc99fcb5() != c_ee.e)
			{
				return array;
			}
			while (!reader.EndOfFile)
			{
				c_ee token = reader.c_cc99fcb5();
				if (token == c_ee.f)
				{
					break;
				}
				double value;
				if ((token == c_ee.b || token == c_ee.c) && double.TryParse(reader.Result, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					array.Add(value);
				}
			}
			return array;
		}

		private static bool Number(c_oi reader, out int value)
		{
			value = 0;
			// value is 0 whenever false is returned, and the token is consumed either way.
			return reader.c_cc99fcb5() == c_ee.b && int.TryParse(reader.Result, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
		}
	}
}
