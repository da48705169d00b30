using System.Collections.Generic;

namespace ComponentPro.Documents.Filters
{
	/// <summary>
	/// Represents a set of key-value pairs of filter names and values.
	/// </summary>
	public class DecodeParameters : Dictionary<string, object>
	{
	}
}
