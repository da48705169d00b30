/*
 * Handles a CIDFontType0 font whose glyphs come from CFF data. It loads the font source from the
 * font descriptor once and caches it, then maps each code of an encoding array to a glyph id,
 * either directly or through the font's CID table.
 */
using System.Collections.Generic;

[c_hf (TypeName = "Font", SubtypeProperty = "Subtype", SubtypeValue = "CIDFontType0")]
internal class c_vl : c_rp
{
	private c_mk cffFontSource;

	#region Constructors

	public c_vl (c_ip context) : base (context)
	{}

	#endregion

	#region Properties

	public override c_k FontSource
	{
		get { return get_CFFFontSource (); }
	}

	private c_mk get_CFFFontSource ()
	{
		if (cffFontSource == null)
		{
			cffFontSource = get_FontDescriptor ().c_7a4ec12 ();
		}

		return cffFontSource;
	}

	#endregion

	public override IList <c_tj> c_93ee4f91 (IList <c_kp> encodingArray)
	{
		// Without font data, no code can be mapped, so an empty list is returned.
		if (get_CFFFontSource () == null)
			return new List <c_tj> ();

		if (get_CFFFontSource ().get_UsesCIDFontOperators ())
		{
			return MapCidsToGlyphIds (encodingArray);
		}

		return MapCodesToGlyphIds (encodingArray);
	}

	/// <summary>
	/// Uses each code value as its own glyph id, so code 65 selects glyph 65.
	/// </summary>
	private IList <c_tj> MapCodesToGlyphIds (IList <c_kp> encodingArray)
	{
		List <c_tj> gids = new List <c_tj> ();
		for (int i = 0; i < encodingArray.Count; i++)
		{
			c_kp code = encodingArray [i];
			c_tj item = new c_tj ();
			item.set_GlyphId ((ushort)code.get_IntValue ());
			item.set_CharId (code);

			gids.Add (item);
		}

		return gids;
	}
	
	/// <summary>
	/// Passes each code to c_938a4f6b on the font source as a CID and uses the returned glyph id.
	/// </summary>
	private IList <c_tj> MapCidsToGlyphIds (IList <c_kp> encodingArray)
	{
		List <c_tj> gids = new List <c_tj> ();
		for (int i = 0; i < encodingArray.Count; i++)
		{
			c_kp code = encodingArray [i];
			c_tj item = new c_tj ();
			item.set_GlyphId (get_CFFFontSource ().c_938a4f6b ((ushort) code.get_IntValue ()));
			item.set_CharId (code);

			gids.Add(item);
		}

		return gids;
	}
}
