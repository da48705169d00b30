using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComponentPro.Documents.Collections
{
	/// <summary>
	/// The pages of a document, in order (Pages[0] is page 1).
	/// </summary>
	public class PagesCollection : ReadOnlyCollection<PdfViewPage>
	{
		internal PagesCollection(IList<PdfViewPage> pages) : base(pages)
		{
		}
	}
}
