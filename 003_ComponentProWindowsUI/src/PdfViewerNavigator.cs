using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentPro.Documents;
using ComponentPro.Windows.Localization;

namespace ComponentPro.Windows.UI
{
	/// <summary>
	/// A bar for a PdfViewer (AssociatedViewer): open and print, the previous and next page, the
	/// current page (Enter goes to the page typed) of the page count, zoom out and in, and a search
	/// box (Enter finds its text in the document and selects it).
	/// </summary>
	[ToolboxItem(true)]
	public class PdfViewerNavigator : ProControl
	{
		private PdfViewer associatedViewer;
		private ProButtonElement openButton;
		private ProButtonElement printButton;
		private ProLabelElement totalPagesLabel;
		private TextBox currentPageTextBox;
		private TextBox searchTextBox;

		protected override void CreateChildItems(ProElement parent)
		{
			base.CreateChildItems(parent);
			StackLayoutElement strip = new StackLayoutElement();
			strip.Orientation = Orientation.Horizontal;
			strip.DrawFill = true;
			strip.BackColor = SystemColors.Control;
			strip.Padding = new Padding(2);

			openButton = AddButton(strip, PdfViewerLocalizationStrings.NavigatorOpenButton, OnOpenClick);
			printButton = AddButton(strip, PdfViewerLocalizationStrings.NavigatorPrintButton, OnPrintClick);
			// These handlers use associatedViewer directly, so AssociatedViewer must be set before
			// the buttons are used.
			AddButton(strip, PdfViewerLocalizationStrings.NavigatorPreviousPageButton, delegate { associatedViewer.PageUp(); });
			AddButton(strip, PdfViewerLocalizationStrings.NavigatorNextPageButton, delegate { associatedViewer.PageDown(); });
			currentPageTextBox = new TextBox { Width = 40 };
			currentPageTextBox.KeyDown += OnCurrentPageKeyDown;
			strip.Children.Add(new ProHostItem(currentPageTextBox) { ScreenTip = Localize(PdfViewerLocalizationStrings.NavigatorCurrentPageTextBox) });
			// The label shows "/ 0" until a viewer with a document is set.
			totalPagesLabel = new ProLabelElement { Text = "/ 0", ScreenTip = Localize(PdfViewerLocalizationStrings.NavigatorTotalPagesLabel) };
			strip.Children.Add(totalPagesLabel);
			// Each click multiplies the zoom by 0.9 or 1.1, so zooming out then in gives 0.99 of
			// the starting zoom.
			AddButton(strip, PdfViewerLocalizationStrings.NavigatorZoomOutButton, delegate { associatedViewer.ScaleFactor *= 0.9f; });
			AddButton(strip, PdfViewerLocalizationStrings.NavigatorZoomInButton, delegate { associatedViewer.ScaleFactor *= 1.1f; });
			searchTextBox = new TextBox { Width = 120 };
			searchTextBox.KeyDown += OnSearchKeyDown;
			strip.Children.Add(new ProHostItem(searchTextBox) { ScreenTip = Localize(PdfViewerLocalizationStrings.NavigatorSearchTextBox) });
			parent.Children.Add(strip);
		}

		private static string Localize(string id)
		{
			return LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString(id);
		}

		private static ProButtonElement AddButton(StackLayoutElement strip, string id, EventHandler click)
		{
			ProButtonElement button = new ProButtonElement();
			button.Text = Localize(id);
			button.Click += click;
			strip.Children.Add(button);
			return button;
		}

		/// <summary>The viewer the bar works on.</summary>
		public PdfViewer AssociatedViewer
		{
			get { return associatedViewer; }
			set
			{
				// The old viewer is unhooked first, so its events no longer update this bar.
				if (associatedViewer != null)
				{
					associatedViewer.DocumentLoaded -= OnViewerChanged;
					associatedViewer.PdfViewerElement.Scroller.ScrollerUpdated -= OnViewerChanged;
				}
				associatedViewer = value;
				if (associatedViewer != null)
				{
					associatedViewer.DocumentLoaded += OnViewerChanged;
					associatedViewer.PdfViewerElement.Scroller.ScrollerUpdated += OnViewerChanged;
				}
				// The bar refreshes at once to match the new viewer, or shows zero and an empty
				// page when there is none.
				OnViewerChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The drag threshold of the bar; kept for the designer (the bar does not move).</summary>
		public Size DragSize { get; set; }

		/// <summary>Whether the print button shows the print preview rather than the print dialog.</summary>
		public bool ShowPrintPreview { get; set; }

		public ProButtonElement OpenButton
		{
			get { return openButton; }
		}

		public ProButtonElement PrintButton
		{
			get { return printButton; }
		}

		public TextBox SearchTextBox
		{
			get { return searchTextBox; }
		}

		private void OnViewerChanged(object sender, EventArgs e)
		{
			PdfViewDocument document = associatedViewer == null ? null : associatedViewer.Document;
			// This runs on every document load and every scroller update, keeping the page number
			// and count current.
			PdfViewPage page = document == null ? null : associatedViewer.PdfViewerElement.CurrentPage;
			totalPagesLabel.Text = "/ " + (document == null ? 0 : document.Pages.Count);
			currentPageTextBox.Text = page == null ? string.Empty : page.PageNo.ToString();
		}

		private void OnOpenClick(object sender, EventArgs e)
		{
			// The using block disposes the dialog whether or not a file was chosen.
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = "PDF|*.pdf" })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					associatedViewer.LoadDocument(dialog.FileName);
			}
		}

		private void OnPrintClick(object sender, EventArgs e)
		{
			if (ShowPrintPreview)
				associatedViewer.PrintPreview();
			else
				associatedViewer.Print(true);
		}

		private void OnCurrentPageKeyDown(object sender, KeyEventArgs e)
		{
			int pageNo;
			// Text that is not a whole number is ignored. Checking the page's range is left to
			// GoToPage.
			if (e.KeyCode == Keys.Enter && int.TryParse(currentPageTextBox.Text, out pageNo))
				associatedViewer.PdfViewerElement.GoToPage(pageNo);
		}

		private void OnSearchKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Enter)
				return;
			SearchResult result = associatedViewer.PdfViewerElement.Find(searchTextBox.Text);
			// A search with no hit leaves the selection as it was.
			if (result.Result != null)
				associatedViewer.Select(result);
		}
	}
}
