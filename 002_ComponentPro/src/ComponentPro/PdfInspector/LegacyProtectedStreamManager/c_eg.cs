namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
	/// <summary>
	/// Decrypts the bytes of a Type 1 font program one by one (r = (c + r) * 52845 + 22719, the
	/// plain byte c ^ (r >> 8)), from c_27d7701b until c_a119bdba.
	/// </summary>
	internal class c_eg
	{
		private ushort r;

		public bool HasEncryption { get; private set; }

		public void c_27d7701b(c_ef kind)
		{
			r = kind == c_ef.a ? (ushort)55665 : (ushort)4330;
			HasEncryption = true;
		}

		public byte c_56855106(byte cipher)
		{
			byte plain = (byte)(cipher ^ (r >> 8));
			r = (ushort)((cipher + r) * 52845 + 22719);
			return plain;
		}

		public void c_a119bdba()
		{
			HasEncryption = false;
		}
	}
}
