using System;
using System.Windows.Forms;

using ComponentPro.Documents;
using System.ComponentModel;
using ComponentPro.Windows.Localization;

namespace ComponentPro.Windows.UI
{
	/// <summary>
	/// Represents the context menu for the PDF viewer.
	/// </summary>
	[ToolboxItem(false)]
	public class PdfViewerContextMenu : ContextMenu
	{	
		/// <summary>
		/// The owner is fixed at construction. Every click handler calls into it, and the menu
		/// disposes itself when the owner is disposed.
		/// </summary>
		private PdfViewerElement pdfViewerElement; 
		/// <summary>
		/// These captions with mnemonics are placeholders. PrepareMenuItems replaces them with
		/// localized text each time the menu opens.
		/// </summary>
		private MenuItem copyItem = new MenuItem("&Copy");
		private MenuItem selectAllItem = new MenuItem("Select &All");
		private MenuItem deselectAllItem = new MenuItem("&Deselect All");
		private MenuItem handToolItem = new MenuItem("&Hand");
		private MenuItem selectionToolItem = new MenuItem("&Selection");
		private MenuItem previousPageItem = new MenuItem("&Previous Page");
		private MenuItem nextPageItem = new MenuItem("&Next Page");
		private MenuItem printItem = new MenuItem("P&rint...");
		private MenuItem findItem = new MenuItem("&Find Next");
		
		/// <summary>
		/// Gets the PDF viewer element.
		/// </summary>
		public PdfViewerElement PdfViewerElement
		{
			get { return this.pdfViewerElement; }			
		}	
		
		/// <summary>
		/// Gets the context menu item for copy action.
		/// </summary>
		public MenuItem CopyItem	
		{
			get { return this.copyItem; }			
		}	
		
		/// <summary>
		/// Gets the context menu item for select all action.
		/// </summary>
		public MenuItem SelectAllItem	
		{
			get { return this.selectAllItem; }			
		}	
		
		/// <summary>
		/// Gets the context menu item for deselect all action.
		/// </summary>
		public MenuItem DeselectAllItem	
		{
			get { return this.deselectAllItem; }			
		}	
		
		/// <summary>
		/// Gets the hand tool context menu item.
		/// </summary>
		public MenuItem HandToolItem	
		{
			get { return this.handToolItem; }			
		}
		
		/// <summary>
		/// Gets the selection context menu item.
		/// </summary>
		public MenuItem SelectionToolItem	
		{
			get { return this.selectionToolItem; }			
		}
		
		/// <summary>
		/// Gets the next page item.
		/// </summary>
		public MenuItem NextPageItem	
		{
			get { return this.nextPageItem; }			
		}
		
		/// <summary>
		/// Gets the previous page item.
		/// </summary>
		public MenuItem PreviousPageItem	
		{
			get { return this.previousPageItem; }			
		}
		
		/// <summary>
		/// Gets the print item.
		/// </summary>
		public MenuItem PrintItem	
		{
			get { return this.printItem; }			
		}
		
		/// <summary>
		/// Gets the find item.
		/// </summary>
		public MenuItem FindItem	
		{
			get { return this.findItem; }			
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PdfViewerContextMenu"/> 
		/// class with the specified PDF viewer element as owner.
		/// </summary>
		/// <param name="pdfViewerElement">The PDF viewer element owner.</param>
		public PdfViewerContextMenu(PdfViewerElement pdfViewerElement)
		{
			this.pdfViewerElement = pdfViewerElement;
			// Ties the menu's lifetime to the owner, so the menu never calls into an element that
			// has already been disposed.
			this.pdfViewerElement.Disposed += new EventHandler(OnPdfViewerElementDisposed);

			copyItem.Click += new EventHandler(OnCopyItemClicked);
			selectAllItem.Click += new EventHandler(OnSelectAllItemClicked);
			deselectAllItem.Click += new EventHandler(OnDeselectAllItemClicked);
			handToolItem.Click += new EventHandler(OnHandToolItemClicked);
			selectionToolItem.Click += new EventHandler(OnSelectionToolItemClicked);
			previousPageItem.Click += new EventHandler(OnPreviousPageItemClicked);
			nextPageItem.Click += new EventHandler(OnNextPageItemClicked);
			printItem.Click += new EventHandler(OnPrintItemClicked);
			findItem.Click += new EventHandler(OnFindItemClicked);
			
			// Insertion order fixes the indexes. PrepareMenuItems hides MenuItems[3], the
			// separator after Deselect All, so adding or removing an item before it changes which
			// item gets hidden.
			this.MenuItems.Add(copyItem);
			this.MenuItems.Add(selectAllItem);
			this.MenuItems.Add(deselectAllItem);
			this.MenuItems.Add(new MenuItem("-"));
			
			this.MenuItems.Add(handToolItem);
			this.MenuItems.Add(selectionToolItem);
			this.MenuItems.Add(new MenuItem("-"));
			
			this.MenuItems.Add(previousPageItem);
			this.MenuItems.Add(nextPageItem);
			this.MenuItems.Add(new MenuItem("-"));

			this.MenuItems.Add(printItem);
			this.MenuItems.Add(findItem);
						
		}

		/// <summary>
		/// Prepares the context menu item for use.
		/// </summary>
		protected virtual void PrepareMenuItems()
		{
			// This runs on every popup, so the texts follow whichever localization provider is
			// current when the menu opens, not the one current at construction.
			this.copyItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuCopy");
			this.selectAllItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuSelectAll");
			this.deselectAllItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuDeselectAll");
			this.handToolItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuHand");
			this.selectionToolItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuSelection");
			this.previousPageItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuPreviousPage");
			this.nextPageItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuNextPage");
			this.printItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuPrint");
			this.findItem.Text = LocalizationProvider<PdfViewerLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuFind");
			// The checked state mirrors the owner's mode. In any mode other than Pan or
			// TextSelection, neither tool item is checked.
			this.handToolItem.Checked = this.PdfViewerElement.Mode == PdfDocumentViewerMode.Pan;
			this.selectionToolItem.Checked = this.PdfViewerElement.Mode == PdfDocumentViewerMode.TextSelection;
			// Copy and Find Next act on the selected text, so they appear only in selection mode
			// with a non-empty selection. Document is dereferenced here without a null check.
			this.copyItem.Visible = this.selectionToolItem.Checked && !this.PdfViewerElement.Document.Selection.IsEmpty;
			this.findItem.Visible = this.selectionToolItem.Checked && !this.PdfViewerElement.Document.Selection.IsEmpty;
			// Select All, Deselect All and their separator appear only in selection mode, so the
			// whole group is hidden in Pan mode.
			this.selectAllItem.Visible = this.selectionToolItem.Checked;
			this.deselectAllItem.Visible = this.selectionToolItem.Checked;
			this.MenuItems[3].Visible = this.selectionToolItem.Checked;
		}
		
		/// <summary>
		/// Called when the Copy context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnCopyItemClicked(object sender, EventArgs e)
		{
			this.pdfViewerElement.Copy();
		}
		
		/// <summary>
		/// Called when the Select All context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Empty instance of <see cref="EventArgs"/>.</param>		
		protected virtual void OnSelectAllItemClicked(object sender, EventArgs e)
		{
			this.pdfViewerElement.SelectAll();
		}
		
		/// <summary>
		/// Called when the Deselect All context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Empty instance of <see cref="EventArgs"/>.</param>		
		protected virtual void OnDeselectAllItemClicked(object sender, EventArgs e)
		{
			this.pdfViewerElement.DeselectAll();
		}
		
		/// <summary>
		/// Called when the Hand context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Empty instance of <see cref="EventArgs"/>.</param>		
		protected virtual void OnHandToolItemClicked(object sender, EventArgs e)
		{
			this.pdfViewerElement.Mode = PdfDocumentViewerMode.Pan;
		}
		
		/// <summary>
		/// Called when the Selection context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Empty instance of <see cref="EventArgs"/>.</param>		
		protected virtual void OnSelectionToolItemClicked(object sender, EventArgs e)
		{
			this.pdfViewerElement.Mode = PdfDocumentViewerMode.TextSelection;
		}
		
		/// <summary>
		/// Called when the Previous Page context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Empty instance of <see cref="EventArgs"/>.</param>		
		protected virtual void OnPreviousPageItemClicked(object sender, EventArgs e)
		{
			this.pdfViewerElement.PageUp();
		}
		
		/// <summary>
		/// Called when the Next Page context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Empty instance of <see cref="EventArgs"/>.</param>		
		protected virtual void OnNextPageItemClicked(object sender, EventArgs e)
		{
			this.pdfViewerElement.PageDown();
		}
		
		/// <summary>
		/// Called when the Print context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Empty instance of <see cref="EventArgs"/>.</param>		
		protected virtual void OnPrintItemClicked(object sender, EventArgs e)
		{
			// The Print item opens a print preview rather than printing directly.
			this.pdfViewerElement.PrintPreview();
		}
		
		/// <summary>
		/// Called when the Find Next context menu item is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">Empty instance of <see cref="EventArgs"/>.</param>		
		protected virtual void OnFindItemClicked(object sender, EventArgs e)
		{
			// Searches for the currently selected text. When nothing is found, Result is null and
			// the current selection is left unchanged.
			SearchResult sr = this.pdfViewerElement.Find(this.pdfViewerElement.GetSelectedText());
			if (sr.Result != null)
			{
				this.pdfViewerElement.Select(sr);
			}
		}
		
		private void OnPdfViewerElementDisposed(object sender, EventArgs e)
		{
			// Disposed together with the owner so the menu does not outlive the element it serves.
			this.Dispose();
		}
		
		protected override void OnPopup(EventArgs e)
		{
			// Texts, checked state and visibility are refreshed before the base class raises
			// Popup, so handlers of that event see the prepared items.
			PrepareMenuItems();
			base.OnPopup(e);
		}
    }
}
