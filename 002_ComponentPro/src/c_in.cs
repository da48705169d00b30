using System.Collections.Generic;
using ComponentPro.Drawing;

/// <summary>
/// Reads a content stream: operands are gathered until an operator, which is run on the content
/// state (c_ij). Painted paths, text runs, images and forms are added to the current clipping
/// group; the result is the content of the outermost group.
/// </summary>
internal class c_in
{
	private readonly c_ip contentManager;

	private readonly byte[] data;

	private readonly Rect clip;

	private readonly c_sh resources;

	private readonly Dictionary<string, c_se> fonts = new Dictionary<string, c_se>();

	public c_in(c_ip contentManager, byte[] data, Rect clip, c_sh resources)
	{
		this.contentManager = contentManager;
		this.data = data ?? new byte[0];
		this.clip = clip;
		this.resources = resources;
	}

	public IEnumerable<c_ti> c_7670712d()
	{
		c_ij state = new c_ij(contentManager, clip);
		c_wz root = state.get_GraphicsState().get_ClippingContainer();
		c_ws reader = new c_ws(data);
		List<object> operands = new List<object>();
		while (true)
		{
			c_ee token = reader.c_cc99fcb5();
			if (token == c_ee.m)
			{
				break;
			}
			if (token == c_ee.a || token == c_ee.g)
			{
				string op = reader.Result;
				try
				{
					Run(state, reader, op, operands);
				}
				catch (System.Exception ex) when (ex is System.InvalidCastException || ex is System.ArgumentException || ex is System.NullReferenceException || ex is System.NotSupportedException || ex is System.InvalidOperationException)
				{
					// an operator with operands of the wrong kind, or on a missing resource, is skipped
				}
				operands.Clear();
				continue;
			}
			operands.Add(c_st.ReadObject(reader, contentManager, token));
		}
		return root.get_Content();
	}

	private void Run(c_ij state, c_ws reader, string op, List<object> o)
	{
		switch (op)
		{
			case "q": state.c_78d4e8fe(); break;
			case "Q": state.c_29761cf0(); break;
			case "cm": state.c_4e59b1e7(N(o, 0), N(o, 1), N(o, 2), N(o, 3), N(o, 4), N(o, 5)); break;
			case "w": state.c_d5ea6fbf(N(o, 0)); break;
			case "J": state.c_760860d((int)N(o, 0)); break;
			case "j": state.c_587fb423((int)N(o, 0)); break;
			case "M": state.c_a687bcca(N(o, 0)); break;
			case "d": state.c_e4c4a3d9((c_ia)o[0], N(o, 1)); break;
			case "ri": state.c_c12c5703(((c_if)o[0]).get_Value()); break;
			case "i": state.c_ed0380e(N(o, 0)); break;
			case "gs": state.c_1a1c6f73(resources.get_ExtGState().c_d94be03d<c_sb>(Name(o, 0))); break;
			case "m": state.c_4a12a9e9(N(o, 0), N(o, 1)); break;
			case "l": state.c_60684e62(N(o, 0), N(o, 1)); break;
			case "c": state.c_2e03cfd3(N(o, 0), N(o, 1), N(o, 2), N(o, 3), N(o, 4), N(o, 5)); break;
			case "v": state.c_857bbbff(N(o, 0), N(o, 1), N(o, 2), N(o, 3)); break;
			case "y": state.c_857bbcbd(N(o, 0), N(o, 1), N(o, 2), N(o, 3)); break;
			case "h": state.c_cfa1c227(); break;
			case "re": state.c_13741c03(N(o, 0), N(o, 1), N(o, 2), N(o, 3)); break;
			case "S": Add(state, state.c_551d80a()); break;
			case "s": Add(state, state.c_e32419df()); break;
			case "f": case "F": Add(state, state.c_47aaa7f8()); break;
			case "f*": Add(state, state.c_47aaa7f8(c_el.a)); break;
			case "B": Add(state, state.c_9b919772()); break;
			case "B*": Add(state, state.c_9b919772(c_el.a)); break;
			case "b": Add(state, state.c_c8aca33f()); break;
			case "b*": Add(state, state.c_c8aca33f(c_el.a)); break;
			case "n": state.c_b55600e(); break;
			case "W": state.c_d7497456(); break;
			case "W*": state.c_d7497456(c_el.a); break;
			case "G": state.c_aa5a365(N(o, 0)); break;
			case "g": state.c_b93bc79f(N(o, 0)); break;
			case "RG": state.c_470ee583(c_cx.c_e3610053(1.0, N(o, 0), N(o, 1), N(o, 2))); break;
			case "rg": state.c_f0ca4488(c_cx.c_e3610053(1.0, N(o, 0), N(o, 1), N(o, 2))); break;
			case "K": state.c_377460c0(c_cx.c_22cd3337(N(o, 0), N(o, 1), N(o, 2), N(o, 3))); break;
			case "k": state.c_4112636(c_cx.c_22cd3337(N(o, 0), N(o, 1), N(o, 2), N(o, 3))); break;
			case "CS": state.c_ee2564c1(ColorSpace(Name(o, 0))); break;
			case "cs": state.c_c7510396(ColorSpace(Name(o, 0))); break;
			case "SC": case "SCN": state.c_7b439fc1(state.get_GraphicsState().get_StrokeColorSpace().c_d2cda326(resources, o.ToArray())); break;
			case "sc": case "scn": state.c_9234c1a3(state.get_GraphicsState().get_ColorSpace().c_d2cda326(resources, o.ToArray())); break;
			case "BT": state.c_fc8199f5(); break;
			case "ET": state.c_b5e3327e(); break;
			case "Tc": state.c_6fc2945a(N(o, 0)); break;
			case "Tw": state.c_defd0e5f(N(o, 0)); break;
			case "Tz": state.c_ded09d7(N(o, 0)); break;
			case "TL": state.c_4a850579(N(o, 0)); break;
			case "Tf": state.c_201647b6(Font(Name(o, 0)), N(o, 1)); break;
			case "Tr": state.c_be6b2972((c_hs)(int)N(o, 0)); break;
			case "Ts": state.c_4d8c05ff(N(o, 0)); break;
			case "Td": state.c_fa088091(N(o, 0), N(o, 1)); break;
			case "TD": state.c_8f5f26(N(o, 0), N(o, 1)); break;
			case "Tm": state.c_5ec577f9(N(o, 0), N(o, 1), N(o, 2), N(o, 3), N(o, 4), N(o, 5)); break;
			case "T*": state.c_34562d6a(); break;
			case "Tj": Text(state, state.c_c8300601((c_ih)o[0])); break;
			case "TJ": Text(state, state.c_c8300601((c_ia)o[0])); break;
			case "'": Text(state, state.c_79516fd8((c_ih)o[0])); break;
			case "\"": Text(state, state.c_79516fd8((c_ih)o[2], N(o, 0), N(o, 1))); break;
			case "Do":
				c_wp xObject = resources.get_XObject().c_d94be03d<c_wp>(Name(o, 0), c_hk.get_XObjectConverter());
				if (xObject != null)
				{
					Add(state, state.c_fdc89723(resources, xObject));
				}
				break;
			case "BI": Add(state, InlineImage(state, reader)); break;
		}
	}

	private static void Add(c_ij state, c_ti element)
	{
		state.get_GraphicsState().get_ClippingContainer().get_Content().c_feeb8e1d(element);
	}

	/// <summary>Invisible text (Tr 3, 7) is kept, so it can still be found and selected.</summary>
	private static void Text(c_ij state, c_xa run)
	{
		if (run.get_Glyphs().Count > 0)
		{
			Add(state, run);
		}
	}

	private c_se Font(string name)
	{
		c_se font;
		if (!fonts.TryGetValue(name, out font))
		{
			font = resources == null || resources.get_Font() == null ? null : resources.get_Font().c_d94be03d<c_se>(name, c_hk.get_FontConverter());
			if (font == null)
			{
				throw new System.NotSupportedException("Font " + name + " is not found.");
			}
			if (font.get_Reference() == null)
			{
				c_hz reference = resources.get_Font().get_Item(name) as c_hz;
				font.set_Reference(reference ?? new c_hz(0, 0));
			}
			fonts[name] = font;
		}
		return font;
	}

	private c_qu ColorSpace(string name)
	{
		if (resources != null && resources.get_ColorSpace() != null && resources.get_ColorSpace().c_5af5f161(name))
		{
			return resources.get_ColorSpace().c_d94be03d<c_qu>(name, c_hk.get_ColorSpaceConverter());
		}
		return c_qu.c_69b345b1(contentManager, name);
	}

	/// <summary>
	/// An inline image (BI keys ID data EI): its abbreviated keys and filter names are written out
	/// in full, a colour space named in the resources is looked up, and its data (up to the EI
	/// that stands between white-space) is decoded like an image XObject's.
	/// </summary>
	private c_ti InlineImage(c_ij state, c_ws reader)
	{
		c_id dictionary = new c_id(contentManager);
		while (true)
		{
			c_ee token = reader.c_cc99fcb5();
			if (token == c_ee.m || (token == c_ee.a || token == c_ee.g) && reader.Result == "ID")
			{
				break;
			}
			if (token != c_ee.d)
			{
				continue;
			}
			string key = c_gs.c_93e31eb0(reader.Result);
			object value = c_st.ReadObject(reader, contentManager);
			c_if name = value as c_if;
			if (name != null && key == "Filter")
			{
				value = new c_if(contentManager, c_gs.c_93e31eb0(name.get_Value()));
			}
			c_ia names = value as c_ia;
			if (names != null && key == "Filter")
			{
				c_ia expanded = new c_ia(contentManager);
				foreach (object item in names)
				{
					expanded.Add(item is c_if ? new c_if(contentManager, c_gs.c_93e31eb0(((c_if)item).get_Value())) : item);
				}
				value = expanded;
			}
			if (name != null && key == "ColorSpace" && !c_qu.c_7f72f394(name.get_Value()) && resources != null && resources.get_ColorSpace() != null)
			{
				value = resources.get_ColorSpace().get_Item(name.get_Value());
			}
			dictionary.set_Item(key, value);
		}
		int start = (int)reader.Position + 1;
		int end = start;
		while (end + 1 < data.Length && !(data[end] == (byte)'E' && data[end + 1] == (byte)'I' && IsSpace(data[end - 1]) && (end + 2 >= data.Length || IsSpace(data[end + 2]))))
		{
			end++;
		}
		byte[] raw = new byte[System.Math.Max(0, end - 1 - start)];
		System.Array.Copy(data, start, raw, 0, raw.Length);
		reader.c_8ae6c17e(System.Math.Min(end + 2, data.Length), System.IO.SeekOrigin.Begin);
		c_ic stream = new c_ic(contentManager, dictionary, raw);
		c_ym image = new c_ym(contentManager);
		image.c_19c1ef09(stream);
		c_kq pixels = image.get_ImageMask().get_Value()
			? image.c_cdfdf162(stream.get_Data(), ((c_qz)state.get_GraphicsState().c_ca8b047e()).get_Color())
			: image.c_57270df7(stream.get_Data());
		return state.c_779ddcee(pixels);
	}

	private static bool IsSpace(byte b)
	{
		return b == 32 || b == 10 || b == 13 || b == 9 || b == 12 || b == 0;
	}

	private static string Name(List<object> o, int index)
	{
		return ((c_if)o[index]).get_Value();
	}

	private static double N(List<object> o, int index)
	{
		double value;
		if (index >= o.Count || !c_hb.c_99a0cef3(o[index], out value))
		{
			throw new System.ArgumentException("operand");
		}
		return value;
	}
}
