using ComponentPro.Documents.Annotations;
using ComponentPro.Drawing;

namespace ComponentPro.Documents
{
	/// <summary>
	/// Represents single page of intermediate object model.
	/// </summary>
	public class PdfViewPage
	{
		private readonly PdfViewDocument _document;
		private int _pageNo;
		private c_ks _content;
		private c_kr _annotations;
		private Rect _cropBox;
		private c_b _transformMatrix;
		private Size _size;
		private Rect _boundingRect;
		/// <summary>
		/// The page starts with no content or annotations. Null in either means it has not been
		/// loaded yet, and LoadContent or LoadAnnotations fill it on first use.
		/// </summary>
		internal PdfViewPage(PdfViewDocument document)
		{
			_document = document;
		}
		/// <summary>
		/// Gets width in points.
		/// </summary>
		public double ActualWidth
		{
			// Width comes from BoundingRect, the rectangle after the page transform, not from
			// CropBox.
			get { return BoundingRect.Width; }
		}
		/// <summary>
		/// Gets height in points.
		/// </summary>
		public double ActualHeight
		{
			get { return BoundingRect.Height; }
		}
		/// <summary>
		/// Gets value representing position of page in document.
		/// </summary>
		public int PageNo
		{
			get { return _pageNo; }
			internal set { _pageNo = value; }
		}
		/// <summary>
		/// Gets document this page belongs to.
		/// </summary>
		public PdfViewDocument Document
		{
			get { return _document; }
		}
		/// <summary>
		/// Gets model objects on this page.
		/// </summary>
		internal c_ks Content
		{
			get { return _content; }
			set { _content = value; }
		}
		/// <summary>
		/// Gets collection of page's annotations.
		/// </summary>
		internal c_kr Annotations
		{
			get { return _annotations; }
			set { _annotations = value; }
		}
		/// <summary>
		/// Gets rectangle obtained from crop box.
		/// </summary>
		internal Rect CropBox
		{
			get { return _cropBox; }
			set { _cropBox = value; }
		}
		/// <summary>
		/// Gets transform matrix applied to all elements of page.
		/// </summary>
		internal c_b TransformMatrix
		{
			get { return _transformMatrix; }
			set { _transformMatrix = value; }
		}
		/// <summary>
		/// Gets page dimension after page transformation.
		/// </summary>
		internal Size Size
		{
			get { return _size; }
			set { _size = value; }
		}
		/// <summary>
		/// Gets page vounding rectangle after page transformation.
		/// </summary>
		internal Rect BoundingRect
		{
			get { return _boundingRect; }
			set { _boundingRect = value; }
		}
		/// <summary>
		/// Applies transformation matrix.
		/// </summary>
		internal void c_2bb04278()
		{
			// A collection that has not been loaded yet is skipped.
			if (Content != null)
			{
				foreach (c_ti contentBlock in Content)
				{
					contentBlock.ApplyTransformMatrix(TransformMatrix);
				}
			}
			if (Annotations != null)
			{
				foreach (Annotation annot in Annotations)
				{
					annot.ApplyTransformMatrix(TransformMatrix);
				}
			}
		}
		
		/// <summary>
		/// Loads content.
		/// </summary>
		internal void LoadContent()
		{
			// Double-checked lock: the outer test avoids locking once loaded, and the inner test
			// stops a waiting thread from loading again. Locking the shared FormatProvider
			// serializes loading across all pages of the document.
			if (Content == null)
			{
				lock (_document.FormatProvider)
				{
					if (Content == null)
					{
						// LoadPage is expected to set Content; if Content stays null, the next
						// call loads again.
						_document.FormatProvider.LoadContent(this);
					}
				}
			}
		}
		/// <summary>
		/// Loads annotations.
		/// </summary>
		internal void LoadAnnotations()
		{
			if (Annotations == null)
			{
				lock (_document.FormatProvider)
				{
					if (Annotations == null)
					{
						_document.FormatProvider.LoadAnnotations(this);
					}
				}
			}
		}
	}
}
