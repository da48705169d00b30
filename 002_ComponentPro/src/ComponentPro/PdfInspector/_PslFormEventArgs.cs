using System;
using System.Linq;

namespace ComponentPro.PdfInspector
{
	#region PslArguments

	/// <summary>
	/// Arguments for the Form event.
	/// An event is raised upon access of an element within a form.
	/// </summary>
	internal class _PslFormEventArgs : EventArgs
	{

		/// <summary>
		/// Custom object of the 'FormCallback' method.
		/// 'Form' element will be passed in 'Argument' property.
		/// </summary>
		public Object Argument { get; set; }

		/// <summary>
		/// Custom outputs from the 'FormCallback' method.
		/// Returns 'true' or 'false' normally.
		/// </summary>
		public Object Result { get; set; }

		/// <summary>
		/// A plain settable flag. This class attaches no behaviour to it, so the raiser decides
		/// what a cancel means.
		/// </summary>
		public bool Canceled { get; set; }
	}
	#endregion
}
