using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ComponentPro.Documents;
using ComponentPro.Documents.FormatProviders;
using Xunit;

namespace DorreLia.Tests.Pdf
{
    /// <summary>
    /// The PDF engine as the viewer calls it: new PdfFormatProvider(stream, settings).Import(),
    /// then the pages' content and the document's text search. The PDFs in data/pdf were made on
    /// Debian with Ghostscript (and pdftocairo for the TrueType one); cff-nominal-width.pdf is
    /// cff.pdf with nominalWidthX 100 added to its font's Private DICT and the /Widths taken out.
    /// </summary>
    public class PdfImportTests
    {
        private static PdfViewDocument Import(string name, ReadingMode mode = ReadingMode.OnDemand)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "pdf", name);
            var stream = new MemoryStream(File.ReadAllBytes(path));
            return new PdfFormatProvider(stream, new FormatProviderSettings(mode)).Import();
        }

        private static List<c_tj> Glyphs(IEnumerable<c_ti> content)
        {
            var glyphs = new List<c_tj>();
            foreach (c_ti element in content)
            {
                if (element is c_xa run) glyphs.AddRange(run.get_Glyphs());
                if (element is c_wz group) glyphs.AddRange(Glyphs(group.get_Content()));
            }
            return glyphs;
        }

        private static List<T> Elements<T>(IEnumerable<c_ti> content) where T : c_ti
        {
            var found = new List<T>();
            foreach (c_ti element in content)
            {
                if (element is T t) found.Add(t);
                if (element is c_wz group) found.AddRange(Elements<T>(group.get_Content()));
            }
            return found;
        }

        [Fact]
        public void Import_gives_the_pages_with_their_sizes()
        {
            PdfViewDocument document = Import("standard-fonts.pdf");

            Assert.Equal(2, document.Pages.Count);
            Assert.Equal(612, document.Pages[0].Size.Width);
            Assert.Equal(792, document.Pages[0].Size.Height);
            Assert.Equal(595, document.Pages[1].Size.Width);
            Assert.Equal(842, document.Pages[1].Size.Height);
            Assert.Equal(2, document.Pages[1].PageNo);
            // the view size is the page size at 96 dpi
            Assert.Equal(612 * 96.0 / 72.0, document.Pages[0].ActualWidth, 6);
            Assert.Null(document.Pages[0].Content);
        }

        [Fact]
        public void Standard_font_text_has_positions_and_widths_from_the_font_metrics()
        {
            PdfViewDocument document = Import("standard-fonts.pdf", ReadingMode.AllAtOnce);
            PdfViewPage page = document.Pages[0];

            List<c_tj> glyphs = Glyphs(page.Content);
            string text = string.Concat(glyphs.Select(g => g.ToUnicode));
            Assert.StartsWith("Exam Question One", text);
            Assert.Contains("Explain photosynthesis", text);

            // "E" of Helvetica 24 at (72, 700): 667/1000 of the size wide; at 96 dpi the box starts
            // at x = 96 and its top (700 + 24 points up) at y = (792 - 724) * 4/3.
            c_tj e = glyphs[0];
            Assert.Equal(24, e.FontSize);
            Assert.Equal(0.667, e.Width, 3);
            Assert.Equal(96, e.BoundingRect.X, 1);
            Assert.Equal(68 * 96.0 / 72.0, e.BoundingRect.Y, 1);
            Assert.Equal(0.667 * 24 * 96.0 / 72.0, e.BoundingRect.Width, 1);
            // the next glyph starts where "E" ends
            Assert.Equal(e.BoundingRect.Right, glyphs[1].BoundingRect.X, 3);
            // its outline comes from the installed metric-compatible Type 1 program
            var outline = e.Outlines.Geometry.c_6a8144d3(c_b.Identity);
            Assert.Equal(0.0, outline.Bottom, 0);
            Assert.InRange(outline.Right / e.Outlines.Size, 0.5, 0.667);

            // the line under the heading and the filled rectangle are paths
            List<c_xc> paths = Elements<c_xc>(page.Content);
            Assert.Contains(paths, p => p.get_Stroke() != null && p.get_Fill() == null);
            Assert.Contains(paths, p => p.get_Fill() is c_qz fill && fill.get_Color().R == 255 && fill.get_Color().B == 0);
        }

        [Fact]
        public void Embedded_TrueType_text_is_read_from_a_flate_stream()
        {
            PdfViewDocument document = Import("truetype.pdf");
            PdfViewPage page = document.Pages[0];
            page.LoadContent();

            List<c_tj> glyphs = Glyphs(page.Content);
            string text = string.Concat(glyphs.Select(g => g.ToUnicode));
            Assert.Equal("Biology essay answerMitochondria produce energy.", text);
            // "B" of the 20 point line: its width from the font's Widths (686), its box 20 points high
            Assert.Equal(0.686, glyphs[0].Width, 3);
            Assert.Equal(20 * 96.0 / 72.0, glyphs[0].BoundingRect.Height, 1);
            // the second line lies below the first
            Assert.True(glyphs.Last().BoundingRect.Y > glyphs[0].BoundingRect.Bottom);
            // the outline of "B" comes from the embedded program: from its origin, standing on the baseline
            c_o outline = glyphs[0].Outlines;
            Assert.NotNull(outline);
            var bounds = outline.Geometry.c_6a8144d3(c_b.Identity);
            Assert.InRange(bounds.Left / outline.Size, 0.0, 0.2);
            Assert.InRange(bounds.Right / outline.Size, 0.5, glyphs[0].Width);
            Assert.Equal(0.0, bounds.Bottom / outline.Size, 2);
            Assert.InRange(bounds.Top / outline.Size, -0.8, -0.6);
        }

        [Fact]
        public void Embedded_CFF_glyphs_are_drawn_by_their_charstrings()
        {
            // NotoMono embedded by Ghostscript as a Type1C (CFF) subset
            PdfViewDocument document = Import("cff.pdf");
            PdfViewPage page = document.Pages[0];
            page.LoadContent();

            List<c_tj> glyphs = Glyphs(page.Content);
            Assert.Equal("Biology essay answerMitochondria produce energy.", string.Concat(glyphs.Select(g => g.ToUnicode)));
            // "B": inside its 0.6 em advance, from the baseline up; "g" goes below the baseline
            var b = glyphs[0].Outlines.Geometry.c_6a8144d3(c_b.Identity);
            Assert.InRange(b.Left, 0, b.Right);
            Assert.InRange(b.Right / glyphs[0].Outlines.Size, 0.3, 0.6);
            Assert.Equal(0.0, b.Bottom, 1);
            Assert.True(b.Top < -40);
            var g = glyphs[5].Outlines.Geometry.c_6a8144d3(c_b.Identity);
            Assert.True(g.Bottom > 10);

            // The same font with nominalWidthX 100 in its Private DICT and no /Widths: the
            // advance is the charstring's width (600) plus the nominal width
            PdfViewPage nominal = Import("cff-nominal-width.pdf").Pages[0];
            nominal.LoadContent();
            Assert.Equal(0.7, Glyphs(nominal.Content)[0].AdvancedWidth, 3);
        }

        [Fact]
        public void Jpeg_image_is_placed_and_decoded()
        {
            PdfViewDocument document = Import("image.pdf");
            PdfViewPage page = document.Pages[0];
            page.LoadContent();

            c_xb image = Elements<c_xb>(page.Content).Single();
            // 160 x 120 points at (50, 40)
            Assert.Equal(160 * 96.0 / 72.0, image.get_BoundingRect().Width, 1);
            Assert.Equal(120 * 96.0 / 72.0, image.get_BoundingRect().Height, 1);
            c_kq pixels = document.FormatProvider.GetImageStream(image);
            Assert.Equal(40, pixels.Width);
            Assert.Equal(30, pixels.Height);
            // the gradient runs from red at the top to blue at the bottom
            Assert.True(pixels.Pixels[0].R > 200 && pixels.Pixels[0].B < 60);
            Assert.True(pixels.Pixels[39 * 1 + 40 * 29].B > 200);
        }

        [Fact]
        public void Search_finds_a_word_the_page_holds_and_none_for_one_it_lacks()
        {
            PdfViewDocument document = Import("standard-fonts.pdf");

            SearchResult found = document.TextSearch.FindNext(new[] { "photosynthesis" }, TextSearchOptions.Default);
            Assert.NotSame(SearchResult.NotFound, found);
            Assert.Equal("photosynthesis", found.Result);
            Assert.Equal(1, found.Range.StartPosition.PageNo);

            SearchResult second = document.TextSearch.FindNext(new[] { "answer" }, TextSearchOptions.Default);
            Assert.Equal(2, second.Range.StartPosition.PageNo);

            Assert.Same(SearchResult.NotFound, document.TextSearch.FindNext(new[] { "mitochondria" }, TextSearchOptions.Default));
        }

        [Fact]
        public void Search_finds_a_word_at_the_start_of_the_second_line_at_its_own_place()
        {
            PdfViewDocument document = Import("truetype.pdf");

            SearchResult found = document.TextSearch.FindNext(new[] { "Mitochondria" }, TextSearchOptions.Default);
            Assert.Equal("Mitochondria", found.Result);
            // "Biology essay answer" (20 characters) and the line break before it
            Assert.Equal(21, found.Range.StartPosition.Index);
            c_tj m = Glyphs(document.Pages[0].Content)[20];
            Assert.Equal(m.BoundingRect.X, found.Range.StartPosition.Location.X, 3);
        }

        [Fact]
        public void Caret_moves_by_words_and_lines_and_the_selection_gives_the_text_between()
        {
            PdfViewDocument document = Import("standard-fonts.pdf");
            TextPosition caret = document.CaretPosition;

            caret.MoveToNextWord();            // "Question"
            TextPosition start = new TextPosition(caret);
            caret.MoveToNextWord();            // "One"
            caret.MoveLineDown();              // to the second line, below "One"
            Assert.Equal(1, caret.PageNo);
            Assert.True(caret.Location.Y > start.Location.Y);

            document.Selection.SetSelection(start, caret);
            string selected = document.Selection.GetSelectedText();
            Assert.StartsWith("Question One" + Environment.NewLine + "Explain ph", selected);
            Assert.True(document.Selection.ContainsOffset(start));
        }

        [Fact]
        public void Owner_password_protected_file_is_decrypted_with_the_empty_user_password()
        {
            // RC4 128-bit (R 3), owner password only, /P written as an unsigned 32-bit number
            PdfViewDocument document = Import("protected.pdf");

            SearchResult found = document.TextSearch.FindNext(new[] { "photosynthesis" }, TextSearchOptions.Default);
            Assert.Equal("photosynthesis", found.Result);

            // RC4 40-bit (R 3): its key is hashed again over the first 5 bytes only
            found = Import("protected-40.pdf").TextSearch.FindNext(new[] { "photosynthesis" }, TextSearchOptions.Default);
            Assert.Equal("photosynthesis", found.Result);
        }

        [Fact]
        public async System.Threading.Tasks.Task Damaged_file_throws_instead_of_hanging()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "pdf", "standard-fonts.pdf");
            byte[] bytes = File.ReadAllBytes(path);
            // cut off the cross-reference table and trailer, and garble the objects' headers
            byte[] damaged = bytes.Take(bytes.Length / 2).ToArray();
            for (int i = 20; i < damaged.Length; i += 97) damaged[i] = (byte)'#';

            var provider = new PdfFormatProvider(new MemoryStream(damaged), new FormatProviderSettings(ReadingMode.AllAtOnce));
            var import = System.Threading.Tasks.Task.Run(() => Record.Exception(() => provider.Import()));

            var finished = await System.Threading.Tasks.Task.WhenAny(import, System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(10)));
            Assert.Same(import, finished);
            Assert.IsType<InvalidDataException>(await import);
        }
    }
}
