using System.Windows.Forms;

namespace ComponentPro.Windows.UI
{
	/// <summary>
	/// The print settings of the viewer: a grid that edits the document's headers, footers and
	/// page settings.
	/// </summary>
	public class PdfPrintSettingsDialog : Form
	{
		public PdfPrintSettingsDialog(ProPrintDocument document)
		{
			Text = "Print settings";
			PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = document };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			buttons.Controls.Add(ok);
			Controls.Add(grid);
			Controls.Add(buttons);
			AcceptButton = ok;
		}
	}
}
