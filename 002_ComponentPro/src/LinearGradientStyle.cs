/// <summary>
/// A linear gradient paint the viewer's colour manager tells apart from the gradient fillings;
/// the content interpreter makes none.
/// </summary>
internal abstract class LinearGradientStyle : c_ff
{
}
