namespace ComponentPro.Windows.UI
{
#if !WPF  
   #region PdfViewerLocalizationStrings
   /// <summary>
   /// Contains localization strings for the <see cref="PdfViewerLocalizationProvider"/> localization provider.
   /// </summary>
   class PdfViewerLocalizationStrings
   {
      public const string Find = "Find";
      public const string ContextMenuCopy = "ContextMenuCopy";
      public const string ContextMenuSelectAll = "ContextMenuSelectAll";
      public const string ContextMenuDeselectAll = "ContextMenuDeselectAll";
      public const string ContextMenuHand = "ContextMenuHand";
      public const string ContextMenuSelection = "ContextMenuSelection";
      public const string ContextMenuPreviousPage = "ContextMenuPreviousPage";
      public const string ContextMenuNextPage = "ContextMenuNextPage";
      public const string ContextMenuPrint = "ContextMenuPrint";
      public const string ContextMenuFind = "ContextMenuFind";
      public const string NavigatorOpenButton = "NavigatorOpenButton";
      public const string NavigatorPrintButton = "NavigatorPrintButton";
      public const string NavigatorPreviousPageButton = "NavigatorPreviousPageButton";
      public const string NavigatorNextPageButton = "NavigatorNextPageButton";
      public const string NavigatorCurrentPageTextBox = "NavigatorCurrentPageTextBox";
      public const string NavigatorTotalPagesLabel = "NavigatorTotalPagesLabel";
      public const string NavigatorZoomInButton = "NavigatorZoomInButton";
      public const string NavigatorZoomOutButton = "NavigatorZoomOutButton";
      public const string NavigatorZoomDropDown = "NavigatorZoomDropDown";
      public const string NavigatorHandToolButton = "NavigatorHandToolButton";
      public const string NavigatorSelectToolButton = "NavigatorSelectToolButton";
      public const string NavigatorFindNextButton = "NavigatorFindNextButton";
      public const string NavigatorFindPreviousButton = "NavigatorFindPreviousButton";
      public const string NavigatorSearchTextBox = "NavigatorSearchTextBox";
      public const string NavigatorDefaultStrip = "NavigatorDefaultStrip";
      public const string ThumbnailListPages = "ThumbnailListPages";
   }
   #endregion // PdfViewerLocalizationStrings
#endif
}
