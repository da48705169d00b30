/// <summary>
/// Type converter of the format provider settings: shows their properties (ReadingMode) as
/// expandable sub-properties in a property grid.
/// </summary>
internal class c_ha : System.ComponentModel.ExpandableObjectConverter
{
}
