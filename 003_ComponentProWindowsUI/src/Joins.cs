// The viewer's files name some of the library's classes by other names. These are those classes:
// the split layout is PdfViewerThumbsSpliter, its thumbnail pane ThumbnailListElement, the caret
// CaretElement, the page renderer (and print helper) ElementRenderer, the pages container and its
// element provider PdfViewPagesContainer and PdfViewerThumbnailElementProvider, the presenter the
// pointer modes and the mouse handlers work on IPdfDocumentPresenter, c_i the Properties.Resources
// images, c_r the viewer's localization provider, and the reading mode the engine's.
global using ViewerLayout = ComponentPro.Windows.UI.PdfViewerThumbsSpliter;
global using ThumbHeaderElement = ComponentPro.Windows.UI.ThumbnailListElement;
global using PageCaret = ComponentPro.Windows.UI.CaretElement;
global using PageRenderer = ComponentPro.Windows.UI.ElementRenderer;
global using PdfPrintHelper = ComponentPro.Windows.UI.ElementRenderer;
global using PdfElementsRenderer = ComponentPro.Windows.UI.PdfComponentElementRenderer;
global using ElementsRenderer = ComponentPro.Windows.UI.PdfComponentElementRenderer;
global using PdfVirtualizedStackContainer = ComponentPro.Windows.UI.PdfViewPagesContainer;
global using PdfVirtualizedElementProvider = ComponentPro.Windows.UI.PdfViewerThumbnailElementProvider;
global using IMouseHandlersController = ComponentPro.Windows.UI.IPdfDocumentPresenter;
global using PdfDocumentViewPresenter = ComponentPro.Windows.UI.IPdfDocumentPresenter;
global using PdfViewerControl = ComponentPro.Windows.UI.PdfViewer;
global using c_g = ComponentPro.Windows.UI.MouseHandlersController;
global using c_i = ComponentPro.Windows.UI.Properties.Resources;
global using c_r = ComponentPro.Windows.UI.PdfViewerLocalizationProvider;
global using PropertyGridSizeGripElement = ComponentPro.Windows.UI.PropertyGridSizeGrip;
global using ReadingMode = ComponentPro.Documents.FormatProviders.ReadingMode;
// The page content as the engine (ComponentPro.dll) builds it: its elements (c_gw) are groups
// (c_wz, which also carry the clipping paths), paths, images and text runs; c_b is its matrix,
// c_kq a decoded image, c_ff a paint, c_qz a solid colour paint of a c_cx colour, and the
// gradients its gradient fillings.
global using LayoutElement = c_gw;
global using PdfCanvas = c_wz;
global using PdfClipPath = c_wz;
global using PdfPath = c_xc;
global using PdfImage = c_xb;
global using PdfText = c_xa;
global using Matrix3x2 = c_b;
global using ImageStructure = c_kq;
global using FillStyle = c_ff;
global using SolidColorStyle = c_qz;
global using Color64 = c_cx;
global using GradientStyle = GradientFilling;
global using LinearGradientType = AxialGradientFilling;
global using RadialGradientType = RadialGradientFilling;
