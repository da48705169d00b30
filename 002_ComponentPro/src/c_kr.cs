/// <summary>
/// The annotations of a page.
/// </summary>
internal class c_kr : System.Collections.Generic.List<ComponentPro.Documents.Annotations.Annotation>
{
}
