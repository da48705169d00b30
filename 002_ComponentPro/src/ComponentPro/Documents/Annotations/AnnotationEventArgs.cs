using System;

namespace ComponentPro.Documents.Annotations
{
	/// <summary>
	/// An annotation of a page that was pressed or clicked; a handler that deals with it sets
	/// Handled, so the viewer does not follow the link itself.
	/// </summary>
	public class AnnotationEventArgs : EventArgs
	{
		private readonly PdfViewPage page;

		private readonly Annotation annotation;

		public AnnotationEventArgs(PdfViewPage page, Annotation annotation)
		{
			this.page = page;
			this.annotation = annotation;
		}

		public PdfViewPage Page
		{
			get { return page; }
		}

		public Annotation Annotation
		{
			get { return annotation; }
		}

		public bool Handled { get; set; }
	}
}
