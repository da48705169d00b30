/*
 * Holds writable static defaults for the thumbnail list header, the thumbnail page frames and the
 * viewer background. Because every field is a public static, a change affects anything that reads
 * it afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using ComponentPro.Windows;
using ComponentPro.Windows.UI;
using ComponentPro.Documents;
using ComponentPro.Windows.Localization;

namespace ComponentPro.Windows.UI
{
   public class PdfViewerSettings
   {
      public static System.Drawing.FontStyle ThumbnailListHeaderFontStyle = FontStyle.Bold;
      public static ComponentPro.Windows.GradientStyles ThumbnailListHeaderGradientStyle = GradientStyles.LightHorizontal;
      public static Color ThumbnailListHeaderForeColor = Color.White;
      public static Color ThumbnailListHeaderBackColor = Color.FromArgb(150, 150, 150);
      public static Color ThumbnailListHeaderBackColor2 = Color.Black;
      public static System.Drawing.ContentAlignment ThumbnailListHeaderAlignment = ContentAlignment.MiddleLeft;
      /// <summary>
      /// Padding arguments are left, top, right, bottom, so the header text is inset 10 on the left
      /// only.
      /// </summary>
      public static Padding ThumbnailListHeaderPadding = new Padding(10, 0, 0, 0);

      public static Color ThumbnailListBackColor = Color.FromArgb(255, 245, 245, 245);
      public static Color ThumbnailListPageBorderColor = Color.FromArgb(255, 163, 163, 163);
      /// <summary>
      /// Each thumbnail page gets 15 of space left and right and 5 above and below.
      /// </summary>
      public static Padding ThumbnailListPagePadding = new Padding(15, 5, 15, 5);

      public static Color ViewerBackColor = Color.FromArgb(255, 51, 51, 51);
   }
}
