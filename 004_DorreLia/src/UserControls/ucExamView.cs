/*
 * Shows an exam as a read-only PDF. LoadPdfDocument decrypts a file into Base64 text, turns it
 * into PDF bytes in memory and hands them to the embedded viewer. The constructor wires the
 * viewer's load, error, key and click events, disables its context menu items, and disables the
 * toolbar's print and open buttons. Key handling adds F5/F6 search and an F7 thumbnail toggle. The
 * resize handler keeps the viewer the same size as the control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentPro.Documents;
using ComponentPro.Windows.UI;
using DorreLia.Logic;
using DorreLia.Models;
using Convert=System.Convert;

namespace DorreLia.UserControls
{
    /// <summary>
    /// Summary description for ucExamView.
    /// </summary>
    public class ucExamView : UserControl
    {
        /// <summary>
        /// The viewer that renders the decrypted document; it hosts the toolbar below as a child
        /// control.
        /// </summary>
        private ComponentPro.Windows.UI.PdfViewer _pdfViewer1;
        private PdfViewerNavigator pdfCommandBar1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public ucExamView()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            ComponentPro.Licensing.PdfViewer.LicenseManager.SetLicenseKey("YOUR_PDFVIEWER_LICENSE_KEY");
            _pdfViewer1.DocumentLoaded+= new EventHandler(PdfViewer1_DocumentLoaded);
            _pdfViewer1.DataError += new PdfExceptionEventHandler(PdfViewer1OnDataError);
            _pdfViewer1.KeyDown += new KeyEventHandler(PdfViewerOnKeyDown);
            _pdfViewer1.MouseClick += _pdfViewer1_MouseClick;
            // Each context-menu item is disabled rather than removed, so the menu still opens but
            // offers no actions.
            foreach (MenuItem pdfViewer1ContextMenuMenuItem in _pdfViewer1.ContextMenu.MenuItems)
            {
                pdfViewer1ContextMenuMenuItem.Enabled = false;
            }
            pdfCommandBar1.PrintButton.Enabled = false;
            pdfCommandBar1.OpenButton.Enabled = false;
        }

        /// <summary>
        /// The decryption key is built from the trimmed passcode, then the user id in decimal, then
        /// the first 32 characters of the fixed constant. For passcode " abc " and user 17, the key
        /// begins "abc17". Any exception from decryption, or from FromBase64String on malformed
        /// text, is not caught here and reaches the caller.
        /// </summary>
        public void LoadPdfDocument(string filename, string passcode, int userId)
        {
            DorreLia.Logic.Decryption decryption = new Logic.Decryption(passcode.Trim() + userId + "EXAM_FILE_SALT_PLACEHOLDER_32CHR".Substring(0, 32));
            string base64toconvert = decryption.DecryptTextFromFile(filename);
            byte[] b = Convert.FromBase64String(base64toconvert);

            // The document is held only in memory; the decrypted bytes are not written to disk
            // here.
            MemoryStream copystream = new MemoryStream();
            copystream.Write(b, 0, b.Length);              
            
            _pdfViewer1.LoadDocument(copystream);
            // Matches the viewer to the control's current size, as the Resize handler does on
            // later changes.
            _pdfViewer1.Width = Width;
            _pdfViewer1.Height = Height;
        }

        /// <summary>
        /// Reports viewer data errors in a modal box that shows only the exception message.
        /// </summary>
        private void PdfViewer1OnDataError(object sender, PdfExceptionEventArgs args)
        {
            MessageBox.Show(args.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void PdfViewer1_DocumentLoaded(object sender,EventArgs e)
        {
        }

        /// <summary>
        ///     Handles the shortcut keys F5, F6 and F7 to search data and switch the visibility of thumbnail
        /// </summary>
        /// <param name="e"></param>
        protected void PdfViewerOnKeyDown(object sender,KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Ctrl+P is marked unhandled and returns before the switch, so it never reaches the
            // search or thumbnail cases.
            if (e.Control&&e.KeyCode==Keys.P)
            {
                e.Handled = false;
                return;
            }
            // Matching on KeyData rather than KeyCode means the cases fire only for the bare key;
            // Shift+F5 or Ctrl+F7 fall through to default.
            switch (e.KeyData)
            {
                case Keys.F5:
                    {
                        //Find current search string, and select the search result if find the item
                        SearchResult result = _pdfViewer1.PdfViewerElement.Find(pdfCommandBar1.SearchTextBox.Text);
                        // Selection happens only when the search has a hit, that is when Result is
                        // not null; otherwise the current selection is left as it is.
                        if (result.Result != null)
                        {
                            _pdfViewer1.Select(result);
                        }

                        break;
                    }
                case Keys.F6:
                    {
                            //Find previous search string, and select the search result if find the item
                            SearchResult result = _pdfViewer1.PdfViewerElement.FindPrevious(pdfCommandBar1.SearchTextBox.Text);
                        if (result.Result != null)
                        {
                            _pdfViewer1.Select(result);
                        }

                        break;
                    }
                case Keys.F7:
                    {
                        //Switch the visibility of thumbnail
                        _pdfViewer1.ThumbnailsVisible = !(_pdfViewer1.ThumbnailsVisible);

                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps the viewer filling the whole control whenever the control's size changes.
        /// </summary>
        private void ucExamView_Resize(object sender, EventArgs e)
        {
            _pdfViewer1.Width = Width;
            _pdfViewer1.Height = Height;
        }

        private void _pdfViewer1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void _pdfViewer1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentPro.Licensing.PdfViewer.LicenseManager.SetLicenseKey("YOUR_PDFVIEWER_LICENSE_KEY");
            this._pdfViewer1 = new ComponentPro.Windows.UI.PdfViewer();
            this.pdfCommandBar1 = new ComponentPro.Windows.UI.PdfViewerNavigator();
            ((System.ComponentModel.ISupportInitialize)(this._pdfViewer1)).BeginInit();
            this._pdfViewer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdfCommandBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // _pdfViewer1
            // 
            this._pdfViewer1.Controls.Add(this.pdfCommandBar1);
            this._pdfViewer1.EnableKeyMap = false;
            this._pdfViewer1.Location = new System.Drawing.Point(0, 0);
            this._pdfViewer1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._pdfViewer1.Name = "_pdfViewer1";
            this._pdfViewer1.RootElement.ScreenTip = null;
            this._pdfViewer1.ShowItemToolTips = false;
            this._pdfViewer1.Size = new System.Drawing.Size(589, 476);
            this._pdfViewer1.TabIndex = 0;
            this._pdfViewer1.Text = "pdfViewer1";
            this._pdfViewer1.ThumbnailsScaleFactor = 0.15F;
            this._pdfViewer1.ThumbnailsVisible = true;
            this._pdfViewer1.ViewerMode = ComponentPro.Windows.UI.PdfDocumentViewerMode.TextSelection;
            this._pdfViewer1.MouseClick += new System.Windows.Forms.MouseEventHandler(this._pdfViewer1_MouseClick);
            this._pdfViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this._pdfViewer1_MouseDown);
            // 
            // pdfCommandBar1
            // 
            this.pdfCommandBar1.AssociatedViewer = this._pdfViewer1;
            this.pdfCommandBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pdfCommandBar1.DragSize = new System.Drawing.Size(10, 10);
            this.pdfCommandBar1.EnableKeyMap = false;
            this.pdfCommandBar1.EnableTheming = false;
            this.pdfCommandBar1.Location = new System.Drawing.Point(0, 0);
            this.pdfCommandBar1.Name = "pdfCommandBar1";
            this.pdfCommandBar1.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 610, 38);
            this.pdfCommandBar1.RootElement.ScreenTip = null;
            this.pdfCommandBar1.ShowPrintPreview = false;
            this.pdfCommandBar1.Size = new System.Drawing.Size(589, 34);
            this.pdfCommandBar1.TabIndex = 2;
            this.pdfCommandBar1.Text = "pdfCommandBar1";
            // 
            // ucExamView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pdfViewer1);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ucExamView";
            this.Size = new System.Drawing.Size(591, 476);
            this.Resize += new System.EventHandler(this.ucExamView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this._pdfViewer1)).EndInit();
            this._pdfViewer1.ResumeLayout(false);
            this._pdfViewer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdfCommandBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
