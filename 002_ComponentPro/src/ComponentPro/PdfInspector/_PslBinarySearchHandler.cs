namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// Compares an item of a sorted collection with the key searched for: 0 when it matches, a
	/// positive value when the key lies after the item, a negative one when it lies before.
	/// </summary>
	internal delegate int _PslBinarySearchHandler<T, U>( T item, U key );
}
