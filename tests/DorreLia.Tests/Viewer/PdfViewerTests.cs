using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ComponentPro.Documents;
using ComponentPro.Licensing.PdfViewer;
using ComponentPro.Windows;
using ComponentPro.Windows.UI;
using DorreLia.UserControls;
using Xunit;

namespace DorreLia.Tests.Viewer
{
    /// <summary>
    /// The viewer as ucExamView sets it up, behind the licence check: the test's viewer makes its
    /// element without LicenseManager.CheckLicense, which refuses every key.
    /// </summary>
    public class PdfViewerTests
    {
        private class TestViewer : PdfViewer
        {
            internal override PdfViewerElement NewViewerVisual()
            {
                return new PdfViewerElement(this, false);
            }

            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, from.X + 10, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        private class TestNavigator : PdfViewerNavigator
        {
            /// <summary>Clicks the middle of the button with that text (over its text element), as the mouse does.</summary>
            public void ClickButton(string text)
            {
                Rectangle button = OpenButton.Parent.Children.OfType<ProButtonElement>().Single(b => b.Text == text).ControlBoundingRectangle;
                var e = new MouseEventArgs(MouseButtons.Left, 1, button.X + button.Width / 2, button.Y + button.Height / 2, 0);
                OnMouseDown(e);
                OnMouseUp(e);
            }
        }

        private static byte[] Pdf(string name)
        {
            return File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "pdf", name));
        }

        /// <summary>Shows the viewer with its navigator in a form and pumps messages until the condition holds.</summary>
        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Posts to the form's thread (the viewer's loading worker reports its end through the
        /// context it starts under; Mono's WinForms context posts to the thread that first made one).
        /// </summary>
        private class FormContext : SynchronizationContext
        {
            private readonly Control control;

            public FormContext(Control control)
            {
                this.control = control;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                control.BeginInvoke(d, state);
            }
        }

        private static void WithViewer(Action<Form, TestViewer> test)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            try
            {
                using (var form = new Form { Width = 900, Height = 700 })
                {
                    var viewer = new TestViewer { Dock = DockStyle.Fill, ViewerMode = PdfDocumentViewerMode.TextSelection, ThumbnailsVisible = true };
                    var navigator = new TestNavigator { Dock = DockStyle.Top, Size = new Size(589, 34) };
                    viewer.Controls.Add(navigator);
                    navigator.AssociatedViewer = viewer;
                    form.Controls.Add(viewer);
                    form.Show();
                    SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                    test(form, viewer);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private static void Load(TestViewer viewer, byte[] pdf)
        {
            bool loaded = false;
            viewer.DocumentLoaded += (s, e) => loaded = true;
            viewer.LoadDocument(new MemoryStream(pdf));
            Pump(() => loaded);
            Assert.True(loaded);
        }

        /// <summary>
        /// The viewer's elements painted as the control paints them, once the first page's image
        /// (rendered in the background from the first paint on) is there.
        /// </summary>
        private static Bitmap Paint(TestViewer viewer)
        {
            var bitmap = new Bitmap(viewer.Width, viewer.Height);
            Func<bool> paint = () =>
            {
                viewer.PdfViewerElement.UpdateLayout();
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Gray);
                    viewer.RootElement.Paint(g);
                }
                return viewer.PdfViewerElement.GetPageImage(viewer.Document.Pages[0]) != null;
            };
            Pump(paint);
            paint();
            return bitmap;
        }

        private static int DarkPixels(Bitmap bitmap, Rectangle area)
        {
            int dark = 0;
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.3f)
                        dark++;
            return dark;
        }

        [Fact]
        public void Viewer_shows_the_pdf_and_finds_selects_and_goes_on_from_the_last_result()
        {
            WithViewer((form, viewer) =>
            {
                Load(viewer, Pdf("standard-fonts.pdf"));
                Assert.Equal(2, viewer.Document.Pages.Count);

                // "Exam Question One", Helvetica 24 at (72, 700): black glyphs on the white page
                PdfViewPageElement page = viewer.PdfViewerElement.GetPageElement(viewer.Document.Pages[0]);
                Rectangle heading = new Rectangle(page.ControlBoundingRectangle.X + 96, page.ControlBoundingRectangle.Y + 96, 300, 30);
                using (Bitmap shown = Paint(viewer))
                {
                    Assert.True(DarkPixels(shown, heading) > 500);
                    Assert.Equal(Color.White.ToArgb(), shown.GetPixel(heading.X + 400, heading.Y + 200).ToArgb());
                }
                // a mouse click on Next page goes to page 2
                TestNavigator navigator = viewer.Controls.OfType<TestNavigator>().Single();
                navigator.ClickButton("Next page");
                Assert.Equal(2, viewer.PdfViewerElement.CurrentPage.PageNo);
                // and once zoomed to a scale that is not whole, Next page and Previous page still move
                foreach (string button in new[] { "Zoom in", "Zoom in", "Zoom out", "Zoom out", "Zoom out" })
                    navigator.ClickButton(button);
                navigator.ClickButton("Previous page");
                Assert.Equal(1, viewer.PdfViewerElement.CurrentPage.PageNo);
                navigator.ClickButton("Next page");
                Assert.Equal(2, viewer.PdfViewerElement.CurrentPage.PageNo);
                navigator.ClickButton("Previous page");
                Assert.Equal(1, viewer.PdfViewerElement.CurrentPage.PageNo);

                SearchResult found = viewer.PdfViewerElement.Find("photosynthesis");
                viewer.Select(found);
                Assert.Equal("photosynthesis", viewer.PdfViewerElement.GetSelectedText());
                // the next search goes on from there: "answer" is on page 2, and back again
                SearchResult next = viewer.PdfViewerElement.Find("answer");
                Assert.Equal(2, next.Range.StartPosition.PageNo);
                SearchResult back = viewer.PdfViewerElement.FindPrevious("photosynthesis");
                Assert.Equal(1, back.Range.StartPosition.PageNo);
                Assert.Same(SearchResult.NotFound, viewer.PdfViewerElement.Find("mitochondria"));
            });
        }

        [Fact]
        public void Thumbnails_show_the_pages_and_hide()
        {
            WithViewer((form, viewer) =>
            {
                Load(viewer, Pdf("standard-fonts.pdf"));
                var layout = (PdfViewerThumbsSpliter)viewer.PdfViewerElement.Parent;
                viewer.PdfViewerElement.UpdateLayout();
                Assert.Equal(2, layout.ThumbnailList.ViewElement.Children.Count);
                Assert.True(viewer.PdfViewerElement.ControlBoundingRectangle.X >= 200);

                viewer.ThumbnailsVisible = false;
                viewer.PdfViewerElement.UpdateLayout();
                Assert.Equal(0, viewer.PdfViewerElement.ControlBoundingRectangle.X);
            });
        }

        [Fact]
        public void Dragging_over_a_line_selects_its_text()
        {
            WithViewer((form, viewer) =>
            {
                Load(viewer, Pdf("standard-fonts.pdf"));
                Paint(viewer).Dispose();
                // "Explain photosynthesis in plants." on the second line
                SearchResult line = viewer.PdfViewerElement.Find("photosynthesis");
                ComponentPro.Drawing.Point start = line.Range.StartPosition.Location;
                Rectangle page = viewer.PdfViewerElement.GetPageElement(line.Range.StartPosition.Page).ControlBoundingRectangle;
                Point from = new Point(page.X + (int)start.X + 2, page.Y + (int)start.Y + 8);

                viewer.Drag(from, new Point(from.X + 150, from.Y));
                var sel = viewer.Document.Selection;
                Assert.StartsWith("photosynthesis in", viewer.PdfViewerElement.GetSelectedText());
            });
        }

        [Fact]
        public void A_damaged_stream_raises_DataError()
        {
            WithViewer((form, viewer) =>
            {
                byte[] bytes = Pdf("standard-fonts.pdf");
                byte[] damaged = bytes.Take(bytes.Length / 2).ToArray();
                for (int i = 20; i < damaged.Length; i += 97) damaged[i] = (byte)'#';
                PdfExceptionEventArgs error = null;
                viewer.DataError += (s, e) => error = e;

                viewer.LoadDocument(new MemoryStream(damaged));
                Pump(() => error != null);

                Assert.NotNull(error);
                Assert.StartsWith("Error loading document", error.Exception.Message);
                Assert.Null(viewer.Document);
            });
        }

        [Fact]
        public void The_exam_view_refuses_at_the_viewer_licence_check()
        {
            var refused = Assert.Throws<UltimateLicenseException>(() => new ucExamView());
            Assert.Equal(UltimateLicenseExceptionStatus.InvalidKey, refused.Status);
        }
    }
}
