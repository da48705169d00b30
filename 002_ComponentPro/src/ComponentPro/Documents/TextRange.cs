namespace ComponentPro.Documents
{
	/// <summary>
	/// A range of a document's text, from StartPosition up to EndPosition.
	/// </summary>
	public class TextRange
	{
		/// <summary>
		/// Both ends are null, so IsEmpty is true; this one shared instance stands for every empty
		/// range.
		/// </summary>
		private static readonly TextRange empty = new TextRange(null, null);

		private readonly TextPosition startPosition;

		private readonly TextPosition endPosition;

		internal TextRange(TextPosition startPosition, TextPosition endPosition)
		{
			this.startPosition = startPosition;
			this.endPosition = endPosition;
		}

		public static TextRange Empty
		{
			get { return empty; }
		}

		public TextPosition StartPosition
		{
			get { return startPosition; }
		}

		public TextPosition EndPosition
		{
			get { return endPosition; }
		}

		public bool IsEmpty
		{
			// A range with a missing end, or with both ends at the same position, counts as empty.
			get { return startPosition == null || endPosition == null || startPosition.Equals(endPosition); }
		}
	}
}
