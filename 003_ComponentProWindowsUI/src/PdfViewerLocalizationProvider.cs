using System;
using System.Windows.Forms;
using ComponentPro.Windows.Localization;

namespace ComponentPro.Windows.UI
{
#if !WPF
   #region PdfViewerLocalizationProvider
   /// <summary>
   /// Represents the default localization provider for the PDF viewer elements.
   /// </summary>
   class PdfViewerLocalizationProvider : LocalizationProvider<PdfViewerLocalizationProvider>
   {
      #region Overrides
      /// <summary>
      /// Returns localized string for the PDF viewer elements.
      /// </summary>
      /// <param name="id">String identifier.</param>
      /// <returns>Localized string value.</returns>
      public override string GetLocalizedString(string id)
      {
         switch (id)
         {
            case PdfViewerLocalizationStrings.ContextMenuCopy:
               return "&Copy";

            case PdfViewerLocalizationStrings.ContextMenuSelectAll:
               return "Select &All";

            case PdfViewerLocalizationStrings.ContextMenuDeselectAll:
               return "&Deselect All";

            case PdfViewerLocalizationStrings.ContextMenuHand:
               return "&Hand";

            case PdfViewerLocalizationStrings.ContextMenuSelection:
               return "&Selection";

            case PdfViewerLocalizationStrings.ContextMenuPreviousPage:
               return "&Previous Page";

            case PdfViewerLocalizationStrings.ContextMenuNextPage:
               return "&Next Page";

            case PdfViewerLocalizationStrings.ContextMenuPrint:
               return "P&rint...";

            case PdfViewerLocalizationStrings.ContextMenuFind:
               return "&Find Next";

            case PdfViewerLocalizationStrings.NavigatorOpenButton:
               return "Open";

            case PdfViewerLocalizationStrings.NavigatorPrintButton:
               return "Print";

            case PdfViewerLocalizationStrings.NavigatorPreviousPageButton:
               return "Previous page";

            case PdfViewerLocalizationStrings.NavigatorNextPageButton:
               return "Next page";

            case PdfViewerLocalizationStrings.NavigatorCurrentPageTextBox:
               return "Current page";

            case PdfViewerLocalizationStrings.NavigatorTotalPagesLabel:
               return "Total pages";

            case PdfViewerLocalizationStrings.NavigatorZoomInButton:
               return "Zoom in";

            case PdfViewerLocalizationStrings.NavigatorZoomOutButton:
               return "Zoom out";

            case PdfViewerLocalizationStrings.NavigatorZoomDropDown:
               return "Zoom drop-down";

            case PdfViewerLocalizationStrings.NavigatorHandToolButton:
               return "Pan";

            case PdfViewerLocalizationStrings.NavigatorSelectToolButton:
               return "Selection";

            case PdfViewerLocalizationStrings.NavigatorFindNextButton:
               return "Find next";

            case PdfViewerLocalizationStrings.NavigatorFindPreviousButton:
               return "Find previous";

            case PdfViewerLocalizationStrings.NavigatorSearchTextBox:
               return "Search";

            case PdfViewerLocalizationStrings.NavigatorDefaultStrip:
               return "Default strip";

            case PdfViewerLocalizationStrings.ThumbnailListPages:
               return "Pages";

            default:
               return id;
         }
      }
      #endregion // Overrides
   }
   #endregion // PdfViewerLocalizationProvider
#endif
}
