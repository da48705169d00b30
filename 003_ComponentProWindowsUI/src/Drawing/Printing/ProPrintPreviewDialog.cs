using System.Windows.Forms;
using ComponentPro.Windows;

namespace ComponentPro.Drawing.Printing
{
	/// <summary>The print preview of a ProPrintDocument.</summary>
	public class ProPrintPreviewDialog : PrintPreviewDialog
	{
		public ProPrintPreviewDialog(ProPrintDocument document)
		{
			Document = document;
		}
	}
}
