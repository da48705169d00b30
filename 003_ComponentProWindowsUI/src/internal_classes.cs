/*
 * Builds the collapsible thumbnail panel of a PDF viewer and declares a few viewer contracts.
 * ThumbnailListElement stacks a header (ThumbnailListHeaderElement, holding a text label and a
 * toggle button) above a PdfViewerElement that shows the thumbnails. The header copies its back
 * and border colors from that list. Clicking the toggle asks the nearest ViewerLayout ancestor to
 * expand or collapse the list, and the button image follows that state. The rest declares the
 * operation-tool interface, its ToolState values, the document presenter interface, the viewer
 * mode enum and two event delegates.
 */
using System;
using System.Drawing;
using ComponentPro.Windows.UI;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using ComponentPro.Windows;
namespace ComponentPro.Windows.UI{
internal class ThumbnailListHeaderElement : LightVisualElement{private ProLabelElement labelElement;private ProButtonElement buttonElement;
protected override void InitializeFields(){base.InitializeFields();
  this.DrawBorder=true;this.DrawFill=true;}
/// <summary>
/// The colors are bound two-way to the owner's thumbnail list, so the header always has the list's
/// back and border colors. Only the top and left borders get a width of 1, so the header draws just
/// those two lines.
/// </summary>
public ThumbnailListHeaderElement(ThumbnailListElement owner,ProLabelElement label, ProButtonElement button){this.labelElement = label;this.buttonElement = button;
  this.StretchVertically=false;
  this.Children.Add(label);
  this.Children.Add(button);
  BindProperty(BackColorProperty,owner.ThumbnailList,BackColorProperty,PropertyBindingOptions.TwoWay);
  BindProperty(BorderColorProperty,owner.ThumbnailList,BorderColorProperty,PropertyBindingOptions.TwoWay);
  BindProperty(BorderLeftColorProperty,owner.ThumbnailList,BorderColorProperty,PropertyBindingOptions.TwoWay);
  BindProperty(BorderTopColorProperty,owner.ThumbnailList,BorderColorProperty,PropertyBindingOptions.TwoWay);
  this.BorderGradientStyle=GradientStyles.Solid;this.BorderBoxStyle=BorderBoxStyle.FourBorders;this.BorderTopWidth=1f;this.BorderRightWidth=0f;this.BorderBottomWidth=0f;this.BorderLeftWidth=1f;}
/// <summary>
/// Measures the button first so the label gets only the width left over, at the button's height.
/// For example, with 80 available and a 20x16 button, the label gets 60x16.
/// </summary>
protected override SizeF MeasureOverride(SizeF availableSize){
  this.buttonElement.Measure(availableSize);
  SizeF labelSize = new SizeF(availableSize.Width - this.buttonElement.DesiredSize.Width,this.buttonElement.DesiredSize.Height);
  this.labelElement.Measure(labelSize);
  // Below 100 units of width only the label's text is hidden; the label itself still takes its
  // space.
  if(availableSize.Width<100f)
  {
    this.labelElement.LabelText.Visibility = ElementVisibility.Hidden;
  }
  else
  {
    this.labelElement.LabelText.Visibility = ElementVisibility.Visible;
  }
  // The header always takes the full width; its height is the taller child plus 2, for one unit
  // above and one below. A 16-high button and a 14-high label give 18.
  return new SizeF(availableSize.Width,Math.Max(this.labelElement.DesiredSize.Height,this.buttonElement.DesiredSize.Height)+2f);
}
/// <summary>
/// Pins the button to the right edge, 1 unit in from the right and top. The label starts at x=1 and
/// spans the width minus the button's width. With width 200 and a 20-wide button, the button sits
/// at x=179 and the label is 180 wide.
/// </summary>
protected override SizeF ArrangeOverride(SizeF finalSize){
  RectangleF buttonRect=new RectangleF(finalSize.Width-this.buttonElement.DesiredSize.Width-1f,1f,this.buttonElement.DesiredSize.Width,this.buttonElement.DesiredSize.Height);
  this.buttonElement.Arrange(buttonRect);
  RectangleF labelRect=new RectangleF(1f,1f,finalSize.Width-this.buttonElement.DesiredSize.Width,this.buttonElement.DesiredSize.Height);
  this.labelElement.Arrange(labelRect);
  return finalSize;}}}
namespace ComponentPro.Windows.UI{
internal class ThumbnailListElement : StackLayoutElement{
internal const int MinimumHeaderWidth = 100;private ProLabelElement headerLabel;private ProButtonElement toggleButton;
private readonly ThumbnailListHeaderElement headerElement;private readonly PdfViewerElement thumbnailList;
/// <summary>
/// Creates the label and button that the constructor later hands to the header. Their colors,
/// alignment, gradient, padding and font come from PdfViewerSettings.
/// </summary>
protected override void CreateChildElements(){
  base.CreateChildElements();
  this.Orientation=Orientation.Vertical;
  this.StretchHorizontally=true;
  this.toggleButton = CreateProButtonElement();
  this.toggleButton.StretchHorizontally=false;
  this.toggleButton.Image=c_i.thumbs_btn_expanded;
  this.toggleButton.Click+=new EventHandler(this.OnToggleButtonClick);
  this.toggleButton.MouseEnter+=new EventHandler(this.OnToggleButtonMouseEnter);
  this.toggleButton.MouseLeave+=new EventHandler(this.OnToggleButtonMouseLeave);
  this.toggleButton.BorderElement.Visibility = ElementVisibility.Hidden;
  this.toggleButton.ButtonFillElement.SetValue(VisualElement.BackColorProperty,ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderBackColor);
  this.toggleButton.ButtonFillElement.BackColor2=ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderBackColor2;
  this.headerLabel = CreateProLabelElement();this.headerLabel.TextWrap=false;this.headerLabel.Text=ComponentPro.Windows.Localization.LocalizationProvider<c_r>.CurrentProvider.GetLocalizedString("ThumbnailListPages");
  this.headerLabel.TextAlignment = ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderAlignment;
  this.headerLabel.LabelFill.GradientStyle = ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderGradientStyle;
  // The font is replaced only for a non-regular style; otherwise the label keeps the font it
  // inherits.
  if(ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderFontStyle != FontStyle.Regular)
  {
    this.headerLabel.Font = new Font(Control.DefaultFont,ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderFontStyle);
  }
  this.headerLabel.ForeColor = ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderForeColor;
  this.headerLabel.LabelFill.SetValue(VisualElement.BackColorProperty,ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderBackColor);
  this.headerLabel.LabelFill.BackColor2=ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderBackColor2;
  this.headerLabel.Padding=ComponentPro.Windows.UI.PdfViewerSettings.ThumbnailListHeaderPadding;}
protected virtual ProLabelElement CreateProLabelElement(){
  return new ProLabelElement();}
protected virtual ProButtonElement CreateProButtonElement(){
  return new ProButtonElement();}
/// <summary>
/// headerLabel and toggleButton are assigned only in CreateChildElements, so they must already be
/// set when this body runs. The header is added first, so the stack puts it above the list.
/// </summary>
public ThumbnailListElement(PdfViewerElement list){this.thumbnailList = list;this.headerElement=new ThumbnailListHeaderElement(this,this.headerLabel, this.toggleButton);
  this.Children.Add(this.headerElement);
  this.Children.Add(this.thumbnailList);
  // The label's left and top border colors follow the list's border color, like the header's own
  // borders.
  this.headerLabel.LabelBorder.BindProperty(ComponentPro.Windows.Primitives.BorderPrimitive.LeftColorProperty,thumbnailList,LightVisualElement.BorderColorProperty,PropertyBindingOptions.TwoWay);
  this.headerLabel.LabelBorder.BindProperty(ComponentPro.Windows.Primitives.BorderPrimitive.TopColorProperty,thumbnailList,LightVisualElement.BorderColorProperty,PropertyBindingOptions.TwoWay);}
/// <summary>
/// After toggling, the hover image for the new state is shown, because the pointer is still over
/// the button.
/// </summary>
private void OnToggleButtonClick(object sender, EventArgs e)
{
  var owner=base.FindAncestor<ViewerLayout>();
  if(owner.IsThumbHidden)
  {
    owner.ExpandThumbnailList(true);
    this.toggleButton.Image = c_i.thumbs_btn_expanded_hover;
  }
  else
  {
    owner.CollapseThumbnailList();
    this.toggleButton.Image = c_i.thumbs_btn_collapsed_hover;
  }
}
/// <summary>
/// The hover images mirror the current state: collapsed-hover while the list is hidden,
/// expanded-hover otherwise.
/// </summary>
private void OnToggleButtonMouseEnter(object sender, EventArgs e)
{
  var owner = base.FindAncestor<ViewerLayout>();
  if(owner.IsThumbHidden)
  {
    this.toggleButton.Image = c_i.thumbs_btn_collapsed_hover;
  }
  else
  {
    this.toggleButton.Image = c_i.thumbs_btn_expanded_hover;
  }
}
/// <summary>
/// Restores the plain image for the current state once the pointer leaves.
/// </summary>
private void OnToggleButtonMouseLeave(object sender, EventArgs e)
{
  var owner = base.FindAncestor<ViewerLayout>();
  if(owner.IsThumbHidden)
  {
    this.toggleButton.Image = c_i.thumbs_btn_collapsed;
  }
  else
  {
    this.toggleButton.Image = c_i.thumbs_btn_expanded;
  }
}
public ThumbnailListHeaderElement HeaderElement{
		get { return this.headerElement; }
	}
public PdfViewerElement ThumbnailList{
		get { return this.thumbnailList; }
	}
/// <summary>
/// Gives the header its full height and the list whatever height is left, then claims all of the
/// available size. For example, 300 tall with an 18-high header leaves 282 for the list.
/// </summary>
protected override SizeF MeasureOverride(SizeF availableSize){
  this.headerElement.Measure(availableSize);
  this.thumbnailList.Measure(new SizeF(availableSize.Width,availableSize.Height-this.headerElement.DesiredSize.Height));
  return availableSize;}
/// <summary>
/// Called when the list is expanded: the list and the label become visible again and the button
/// gets its expanded image.
/// </summary>
internal void ShowThumbnails()
{
  this.thumbnailList.Visibility = ElementVisibility.Visible;
  this.toggleButton.Image = c_i.thumbs_btn_expanded;
  this.headerLabel.Visibility = ElementVisibility.Visible;
}
/// <summary>
/// Collapsed rather than Hidden, so the list and the label give up their layout space and the
/// header keeps only the toggle button.
/// </summary>
internal void HideThumbnails()
{
  this.thumbnailList.Visibility = ElementVisibility.Collapsed;
  this.toggleButton.Image = c_i.thumbs_btn_collapsed;
  this.headerLabel.Visibility = ElementVisibility.Collapsed;
}}}
namespace ComponentPro.Windows.UI.Redaction.Operations{
internal partial class OperationManager{
public void Clear(){eh.Clear();}}}
namespace ComponentPro.Windows.UI.Redaction.Operations{
/// <summary>
/// A redaction tool: it reports whether a point hits it, which cursor to show there, and takes
/// operations in a begin, handle, end sequence.
/// </summary>
internal interface IOperationTool{
bool HitTest(ComponentPro.Drawing.Point point);
Cursor
	GetCursor(ComponentPro.Drawing.Point point);void HandleGroupOperation(c_z groupOperation);void HandleOperation(c_bc operation);
void BeginOperation(c_c operation);void HandleOperation(c_ba operation);
void EndOperation(c_c op);
string
Name
{
		get;
}}
/// <summary>
/// Whether a tool is currently in use.
/// </summary>
internal enum ToolState{
Inactive = 0,Active = 1}}
namespace ComponentPro.Windows.UI {   internal interface IPdfDocumentPresenter {     c_g MouseHandlersController { get; }     PdfDocumentViewerMode Mode { get; }     bool CanScrollHorizontally { get; }     bool CanScrollVertically { get; }     ComponentPro.Documents.PdfViewPage CurrentPage { get; }       ComponentPro.Documents.PdfViewDocument Document { get; }     void HideCaret();     void ShowCaret();     Point GetScrollOffset();       void Scroll(double? offsetX, double? offsetY);       void ScrollTo(double? x, double? y);       bool GetLocationFromViewPoint(Point viewPoint, out ComponentPro.Documents.PdfViewPage page, out Point location);     void PageUp();     void PageDown();     void GoToPage(int pageNo);       void GoToDestination(ComponentPro.Documents.Navigation.Destination destination);     void UpdatePresenterLayout();   } }
namespace ComponentPro.Windows.UI {   public enum PdfDocumentViewerMode {    None = 0,    Pan = 1,    TextSelection = 2,   }
 }
namespace ComponentPro.Windows.UI {   public delegate void PdfExceptionEventHandler(object sender, PdfExceptionEventArgs args);
 }
namespace ComponentPro.Windows.UI {   public delegate void PdfViewPageElementEventHandler(object sender, PdfViewPageElementEventArgs e);
 }
