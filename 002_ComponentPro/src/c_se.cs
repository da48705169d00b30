/*
 * Base class for PDF font objects that turns encoded text strings into positioned, styled glyphs.
 * A static factory reads the dictionary's Subtype, creates the matching subclass and loads the
 * dictionary into it. To layout text, the code decodes the bytes into glyphs through a lazily
 * fetched mapping, or one byte per glyph when there is none. It then copies each glyph's text and
 * graphics state and takes its outline and width from the subclass's FontSource. Outlines are
 * cached per character id for the lifetime of the font object.
 */
using System.Collections.Generic;

internal abstract class c_se : c_fa
{
	public c_se(c_ip context) : base(context)
	{
		this.toUnicode = this.c_c97d065a<c_vw>(new c_hh
		{
			Name = "ToUnicode"
		}, c_hk.get_CMapStreamConverter());
		this.outlineCache = new Dictionary<c_kp, c_o>();
	}

	[c_188(true)]
	public c_vw ToUnicode
	{
		get
		{
			return this.toUnicode.c_68a4ba03();
		}
		set
		{
			this.toUnicode.c_68a4bc57(value);
		}
	}

	protected c_fd FontsManager
	{
		get
		{
			return base.get_ContentManager().FontsManager;
		}
	}

	/// <summary>
	/// Fetched from the fonts manager on first use and cached; a null result is requested again on
	/// every access.
	/// </summary>
	protected c_iu Mapping
	{
		get
		{
			if (this.mapping == null)
			{
				this.mapping = this.FontsManager.c_ebb6a5cb(this);
			}
			return this.mapping;
		}
	}

	protected abstract c_k FontSource { get; }

	/// <summary>
	/// An unrecognized Subtype yields null, and no dictionary is loaded in that case.
	/// </summary>
	public static c_se c_b4ef2d88(c_ip context, c_id dictionary)
	{
		c_se font;
		c_if subtype = dictionary.c_d94be03d<c_if>("Subtype");
		string value = subtype.get_Value();
		switch (value)
		{
			case Type0Name:
				font = new c_wl(context);
				break;
			case Type1Name:
				font = new c_yj(context);
				break;
			case Type3Name:
				font = new c_wm(context);
				break;
			case MMType1Name:
				font = new c_yq(context);
				break;
			case TrueTypeName:
				font = new c_yk(context);
				break;
			default:
				return null;
		}
		font.c_19c1ef09(dictionary);
		return font;
	}

	/// <summary>
	/// Without a FontSource every glyph advances by 1.0; otherwise the source writes AdvancedWidth
	/// onto the glyph.
	/// </summary>
	public virtual double c_79b6f4ce(c_tj glyph)
	{
		if (this.FontSource != null)
		{
			this.FontSource.c_a1173785(glyph);
		}
		else
		{
			glyph.AdvancedWidth = 1.0;
		}
		return glyph.AdvancedWidth;
	}

	public virtual IList<c_tj> c_534957a3(c_ij state, c_ih text)
	{
		IList<c_tj> list = new List<c_tj>();
		foreach (c_tj glyph in this.c_93ee4f91(text))
		{
			this.c_8e2a57a3(state, glyph);
			list.Add(glyph);
		}
		return list;
	}

	/// <summary>
	/// With no mapping, each byte is one glyph, and its Unicode text is the byte value taken as a
	/// char; for example, byte 65 gives "A".
	/// </summary>
	protected virtual IEnumerable<c_tj> c_93ee4f91(c_ih text)
	{
		if (text == null || text.get_Value() == null)
		{
			yield break;
		}
		if (this.Mapping != null)
		{
			foreach (c_e<string, c_kp> entry in this.Mapping.c_8777654b(text.get_Value()))
			{
				yield return new c_tj
				{
					CharId = entry.Item2,
					ToUnicode = entry.Item1
				};
			}
		}
		else
		{
			foreach (byte code in text.get_Value())
			{
				yield return new c_tj
				{
					CharId = new c_kp(code),
					ToUnicode = ((char)code).ToString()
				};
			}
		}
	}

	/// <summary>
	/// The cache is keyed by CharId, so repeated characters reuse the first outline built at size
	/// 100.0. Whatever outline the source leaves on the glyph, even none, is stored.
	/// </summary>
	protected void c_edf0f790(c_tj glyph)
	{
		if (this.FontSource != null)
		{
			c_o outlines;
			if (this.outlineCache.TryGetValue(glyph.CharId, out outlines))
			{
				glyph.Outlines = outlines;
				return;
			}
			this.FontSource.c_edf0f790(glyph, 100.0);
			c_o outlines2 = glyph.Outlines;
			this.outlineCache[glyph.CharId] = outlines2;
		}
	}

	/// <summary>
	/// The order below matters: the state fields are copied first, then the outline, Unicode text
	/// and width are filled in, and only after that is the glyph passed to state.c_963f8a03.
	/// </summary>
	protected virtual void c_8e2a57a3(c_ij state, c_tj glyph)
	{
		glyph.FontId = base.get_Reference().get_ObjectNumber();
		glyph.FontSize = state.get_TextState().get_FontSize();
		glyph.CharSpacing = state.get_TextState().get_CharSpacing();
		// Word spacing is applied only to glyphs flagged as spaces; every other glyph gets zero.
		bool isSpace = glyph.IsSpace;
		if (isSpace)
		{
			glyph.WordSpacing = state.get_TextState().get_WordSpacing();
		}
		else
		{
			glyph.WordSpacing = 0.0;
		}
		glyph.Rise = state.get_TextState().get_Rise();
		glyph.Fill = state.get_GraphicsState().c_ca8b047e();
		glyph.Stroke = state.get_GraphicsState().c_52f36a03();
		glyph.HorizontalScaling = state.get_TextState().get_HorizontalScaling();
		c_hs renderingMode = state.get_TextState().get_RenderingMode();
		// Rendering modes c and g count as both filled and stroked, a and e as filled only, and b
		// and f as stroked only.
		bool isFilled = renderingMode == c_hs.a || renderingMode == c_hs.e || renderingMode == c_hs.c || renderingMode == c_hs.g;
		glyph.IsFilled = isFilled;
		bool isStroked = renderingMode == c_hs.c || renderingMode == c_hs.g || renderingMode == c_hs.b || renderingMode == c_hs.f;
		glyph.IsStroked = isStroked;
		glyph.StrokeThickness = state.get_GraphicsState().get_LineWidth();
		// The flag passed here is true only for c_wm, the class the factory creates for Type3
		// fonts.
		glyph.TransformMatrix = state.c_edecc83f(this is c_wm);
		this.c_edf0f790(glyph);
		this.SetUnicode(glyph);
		glyph.Width = this.c_79b6f4ce(glyph);
		state.c_963f8a03(glyph);
	}

	/// <summary>
	/// This overwrites the ToUnicode text set during decoding, looking it up again by CharId, or
	/// using the char of its integer value when there is no mapping.
	/// </summary>
	private void SetUnicode(c_tj glyph)
	{
		if (this.Mapping == null)
		{
			glyph.ToUnicode = ((char)glyph.CharId.get_IntValue()).ToString();
			return;
		}
		glyph.ToUnicode = this.Mapping.c_8777654b(glyph.CharId);
	}

	public const int a = 100;

	private const string Type0Name = "Type0";

	private const string Type1Name = "Type1";

	private const string Type3Name = "Type3";

	private const string TrueTypeName = "TrueType";

	private const string MMType1Name = "MMType1";

	private readonly c_hd<c_vw> toUnicode;

	private readonly Dictionary<c_kp, c_o> outlineCache;

	private c_iu mapping;
}
