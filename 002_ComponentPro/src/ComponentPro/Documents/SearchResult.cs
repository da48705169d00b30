using System;

namespace ComponentPro.Documents
{
    /// <summary>
    /// Describes the result of a specified search.
    /// </summary>
	public class SearchResult
	{
		/// <summary>
		/// A single shared instance; callers detect a failed search by reference comparison with
		/// NotFound.
		/// </summary>
		static readonly SearchResult _notFoundResult;
		static SearchResult()
		{
			_notFoundResult = new SearchResult();
		}
        
		internal SearchResult(TextPosition startingPosition, TextPosition endingPosition, int index)
		{
			_textRange = new TextRange(startingPosition, endingPosition);
			// The text is extracted once, when the result is created, with a space passed as the
			// separator.
			_text = ContentCollection.GetSelectedText(startingPosition, endingPosition, " ");
			_searchStringIndex = index;
		}
        
		/// <summary>
		/// Used only for NotFound, which has an empty range, a null Result and pattern index 0.
		/// </summary>
		private SearchResult()
		{
			_textRange = TextRange.Empty;
		}

        /// <summary>
        /// Gets instance of SearchResult class dedicated to indicate that search end has been reached.
        /// </summary>
		public static SearchResult NotFound => _notFoundResult;


        /// <summary>
        /// Gets range of text of search result
        /// </summary>
		public TextRange Range => _textRange;

        /// <summary>
        /// Gets text displayed for search result
        /// </summary>
		public string Result => _text;

        /// <summary>
        /// Gets search pattern index
        /// </summary>
		public int SearchTextIndex => _searchStringIndex;

        /// <summary>
        /// Gets a string representation of the search result.
        /// </summary>
        /// <returns>String representation of search result.</returns>
		public override string ToString()
		{
            return Result;
		}

        private readonly TextRange _textRange;
        private readonly string _text;
        private readonly int _searchStringIndex;
    }
}
