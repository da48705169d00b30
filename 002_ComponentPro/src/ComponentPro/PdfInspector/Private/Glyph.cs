namespace ComponentPro.PdfInspector.Private
{
	/// <summary>
	/// A glyph the font code draws (the engine's glyph) known by its glyph name.
	/// </summary>
	internal class Glyph : c_tj
	{
		public string Name { get; set; }
	}
}
