using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ComponentPro.Windows
{
	/// <summary>What a ProPrintDocument prints: it counts the pages, prints each and ends.</summary>
	public interface IPrintable
	{
		/// <summary>Returns the number of pages.</summary>
		int BeginPrint(ProPrintDocument printDocument, PrintEventArgs e);

		bool EndPrint(ProPrintDocument printDocument, PrintEventArgs e);

		/// <summary>Prints the page (1-based); returns whether more pages follow.</summary>
		bool PrintPage(int pageIndex, ProPrintDocument printDocument, PrintPageEventArgs e);

		Form GetSettingsDialog(ProPrintDocument printDocument);
	}

	/// <summary>
	/// A print document that prints its AssociatedObject page by page, with a header and a footer
	/// of three texts each (left, middle, right) in bands of HeaderHeight and FooterHeight.
	/// </summary>
	public class ProPrintDocument : PrintDocument
	{
		private int pageNumber;

		public ProPrintDocument()
		{
			HeaderHeight = 25;
			FooterHeight = 25;
		}

		public IPrintable AssociatedObject { get; set; }

		public string LeftHeader { get; set; }

		public string MiddleHeader { get; set; }

		public string RightHeader { get; set; }

		public string LeftFooter { get; set; }

		public string MiddleFooter { get; set; }

		public string RightFooter { get; set; }

		public int HeaderHeight { get; set; }

		public int FooterHeight { get; set; }

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			pageNumber = 1;
			if (AssociatedObject != null && AssociatedObject.BeginPrint(this, e) == 0)
				e.Cancel = true;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			if (AssociatedObject == null)
				return;
			Rectangle page = e.PageBounds;
			Margins margins = DefaultPageSettings.Margins;
			PrintBand(e.Graphics, new Rectangle(margins.Left, margins.Top, page.Width - margins.Left - margins.Right, HeaderHeight), LeftHeader, MiddleHeader, RightHeader);
			PrintBand(e.Graphics, new Rectangle(margins.Left, page.Height - margins.Bottom - FooterHeight, page.Width - margins.Left - margins.Right, FooterHeight), LeftFooter, MiddleFooter, RightFooter);
			e.HasMorePages = AssociatedObject.PrintPage(pageNumber++, this, e);
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			if (AssociatedObject != null)
				AssociatedObject.EndPrint(this, e);
			base.OnEndPrint(e);
		}

		private static void PrintBand(Graphics graphics, Rectangle band, string left, string middle, string right)
		{
			StringAlignment[] alignments = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
			string[] texts = { left, middle, right };
			for (int i = 0; i < texts.Length; i++)
			{
				if (string.IsNullOrEmpty(texts[i]))
					continue;
				using (StringFormat format = new StringFormat { Alignment = alignments[i], LineAlignment = StringAlignment.Center })
					graphics.DrawString(texts[i], Control.DefaultFont, Brushes.Black, band, format);
			}
		}
	}
}
