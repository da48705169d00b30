using ComponentPro.Drawing;

/// <summary>
/// A page (/Type /Page): its boxes, rotation, resources, contents and annotations. MediaBox,
/// CropBox and Resources are inherited from the page tree when the page lacks them.
/// </summary>
[c_hf(TypeName = "Page")]
internal class c_wo : c_fa
{
	private readonly c_he<c_ia> mediaBox;

	private readonly c_he<c_ia> cropBox;

	private readonly c_hd<c_ie> rotate;

	private readonly c_he<c_sh> resources;

	private readonly c_he<c_rx> contents;

	private readonly c_he<c_ia> annots;

	private c_rt parent;

	public c_wo(c_ip manager) : base(manager)
	{
		mediaBox = this.c_289ccf4d<c_ia>(new c_hh("MediaBox"));
		cropBox = this.c_289ccf4d<c_ia>(new c_hh("CropBox"));
		rotate = this.c_3b47f1bf<c_ie>(new c_hh("Rotate"));
		resources = this.c_77d66aad<c_sh>(new c_hh("Resources"), c_hk.get_PdfDictionaryToPdfObjectConverter());
		contents = this.c_77d66aad<c_rx>(new c_hh("Contents"), c_hk.get_ContentsConverter());
		annots = this.c_289ccf4d<c_ia>(new c_hh("Annots"));
	}

	public c_rt Parent
	{
		get { return parent; }
		set { parent = value; }
	}

	public c_ia MediaBox
	{
		get
		{
			c_ia value = mediaBox.c_68a4ba03();
			if (value == null && parent != null)
			{
				value = parent.get_MediaBox();
			}
			return value ?? new c_ia(get_ContentManager(), 0, 0, 612, 792);
		}
	}

	/// <summary>The crop box; the media box when the page has none.</summary>
	public c_ia CropBox
	{
		get
		{
			c_ia value = cropBox.c_68a4ba03();
			if (value == null && parent != null)
			{
				value = parent.get_CropBox();
			}
			return value ?? MediaBox;
		}
	}

	public c_ie Rotate
	{
		get { return rotate.c_68a4ba03(); }
	}

	public c_sh Resources
	{
		get
		{
			c_sh value = resources.c_68a4ba03();
			if (value == null && parent != null)
			{
				value = parent.get_Resources();
			}
			return value;
		}
	}

	public c_rx Contents
	{
		get { return contents.c_68a4ba03(); }
	}

	public c_ia Annots
	{
		get { return annots.c_68a4ba03(); }
	}

	/// <summary>The area content is clipped to: the crop box.</summary>
	public Rect Clip
	{
		get { return CropBox.c_6a8144d3(); }
	}
}
