/// <summary>
/// An image XObject. c_57270df7 turns its data into pixels: DCT (JPEG) data is decoded by the
/// platform codec, other data is read sample by sample through the image's colour space.
/// </summary>
[c_hf(TypeName = "XObject", SubtypeProperty = "Subtype", SubtypeValue = "Image")]
internal class c_ym : c_wp
{
	private readonly c_hd<c_ie> width;

	private readonly c_hd<c_ie> height;

	private readonly c_hd<c_ie> bitsPerComponent;

	private readonly c_hd<c_qu> colorSpace;

	private readonly c_he<c_ia> decode;

	private readonly c_hd<c_ib> imageMask;

	public c_ym(c_ip contentManager) : base(contentManager)
	{
		width = this.c_3b47f1bf<c_ie>(new c_hh("Width|W", true) { IsMultipleProperties = true });
		height = this.c_3b47f1bf<c_ie>(new c_hh("Height|H", true) { IsMultipleProperties = true });
		bitsPerComponent = this.c_3b47f1bf<c_ie>(new c_hh("BitsPerComponent|BPC") { IsMultipleProperties = true });
		colorSpace = this.c_c97d065a<c_qu>(new c_hh("ColorSpace|CS") { IsMultipleProperties = true }, c_hk.get_ColorSpaceConverter());
		decode = this.c_289ccf4d<c_ia>(new c_hh("Decode|D") { IsMultipleProperties = true });
		imageMask = this.c_3b47f1bf<c_ib>(new c_hh("ImageMask|IM") { IsMultipleProperties = true }, new c_ib(contentManager, false));
	}

	public c_ie get_Width() { return width.c_68a4ba03(); }

	public c_ie get_Height() { return height.c_68a4ba03(); }

	public c_ie get_BitsPerComponent() { return bitsPerComponent.c_68a4ba03(); }

	public c_qu get_ColorSpace() { return colorSpace.c_68a4ba03(); }

	public c_ia get_Decode() { return decode.c_68a4ba03(); }

	public c_ib get_ImageMask() { return imageMask.c_68a4ba03(); }

	/// <summary>Decodes the image data (the stream's Data, filters other than codecs removed).</summary>
	public c_kq c_57270df7(byte[] data)
	{
		System.Collections.Generic.IList<string> codecs = get_Stream() == null ? new string[0] : get_Stream().c_5b2e2f35();
		if (codecs.Contains("DCTDecode"))
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(data))
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(ms))
			{
				return c_kq.c_0bd3d5f2(bitmap);
			}
		}
		if (codecs.Count > 0)
		{
			return c_979d3ca5();
		}
		if (get_ImageMask().get_Value())
		{
			return c_cdfdf162(data, c_cx.get_Black());
		}
		c_qu space = get_ColorSpace() ?? new c_vz(get_ContentManager());
		return new c_kq(get_Width().get_Value(), get_Height().get_Value(), space.c_3b1f3bdb(this, data));
	}

	/// <summary>
	/// Decodes a 1-bit stencil mask: samples equal to the Decode's first value (0 by default) are
	/// painted with the colour, the others are transparent.
	/// </summary>
	public c_kq c_cdfdf162(byte[] data, c_cx color)
	{
		int w = get_Width().get_Value();
		int h = get_Height().get_Value();
		double paintValue = 0;
		if (get_Decode() != null)
		{
			get_Decode().c_ed085ef9(0, out paintValue);
		}
		c_cx[] pixels = new c_cx[w * h];
		int stride = (w + 7) / 8;
		for (int y = 0; y < h; y++)
		{
			for (int x = 0; x < w; x++)
			{
				int index = y * stride + x / 8;
				int bit = index < data.Length ? (data[index] >> (7 - x % 8)) & 1 : 1;
				pixels[y * w + x] = bit == (int)paintValue ? color : c_cx.get_Transparent();
			}
		}
		return new c_kq(w, h, pixels);
	}

	/// <summary>An image that cannot be decoded: transparent pixels of the image's size.</summary>
	public c_kq c_979d3ca5()
	{
		int w = get_Width() == null ? 1 : get_Width().get_Value();
		int h = get_Height() == null ? 1 : get_Height().get_Value();
		c_cx[] pixels = new c_cx[w * h];
		for (int i = 0; i < pixels.Length; i++)
		{
			pixels[i] = c_cx.get_Transparent();
		}
		return new c_kq(w, h, pixels);
	}
}
