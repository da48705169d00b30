using System.Collections.Generic;
using ComponentPro.PdfInspector.LegacyProtectedStreamManager;

namespace PdfInspector__7_2_40_234.Cff
{
	/// <summary>
	/// The operands of a DICT operator that takes an array (FontMatrix, ...).
	/// </summary>
	internal class CffArray : List<object>
	{
		public CffArray()
		{
		}

		public CffArray(object[] values) : base(values)
		{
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
}
