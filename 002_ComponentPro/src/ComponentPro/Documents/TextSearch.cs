using System;
using System.Collections.Generic;
using ComponentPro.Documents;

namespace ComponentPro.Documents
{
    /// <summary>
    /// Contains the tools used to process the search of a string in a Pdf file
    /// </summary>
    internal class TextSearch
    {
        private readonly ContentCollection _pdfDoc;
        private readonly TextPosition _currentTextPosition;
        private TextSearchOptions _options;
        private string[] _searchStrings;

        /// <summary>
        /// Costructor
        /// </summary>
        /// <param name="document">The content of the current document</param>
        public TextSearch(ContentCollection document)
        {
            // The position is kept between calls, so repeated next or previous searches step
            // through the matches.
            _pdfDoc = document;
            _currentTextPosition = new TextPosition(_pdfDoc);
        }

        /// <summary>
        /// Finds the next occurence of a string.
        /// </summary>
        /// <param name="searchStrings">Array of strings to search.</param>
        /// <param name="options">Search options that affect search results.</param>
        /// <returns>Returns the result, a given SearchStringPosition</returns>
        public SearchResult FindNext(string[] searchStrings, TextSearchOptions options)
        {
            ResetCurrentSearch(searchStrings, options, true);
            SearchResult occurence;
            if (options.UseRegularExpression)
            {
                occurence = TextSearchTools.FindSearchStringOccurence(_pdfDoc, _currentTextPosition, searchStrings, options.CaseSensitive, options.WholeWordsOnly);
            }
            else
            {
                occurence = TextSearchTools.FindSearchStringOccurenceCaseSensitive(_pdfDoc, _currentTextPosition, searchStrings, options.CaseSensitive, options.WholeWordsOnly);
            }

            // After the last match the position returns to the start of the document, so the next
            // call wraps around.
            if (occurence == SearchResult.NotFound)
            {
                _currentTextPosition.MoveToStartOfDocument();
            }
            else
            {
                // Stepping one past the start of this match lets the next search find a match that
                // begins inside it.
                _currentTextPosition.MoveToPosition(occurence.Range.StartPosition);
                _currentTextPosition.MoveToNextPosition();
            }
            return occurence;
        }

        /// <summary>
        /// Finds the previous occurence of a string
        /// </summary>
        /// <param name="searchStrings">Array of strings to search.</param>
        /// <param name="options">Search options that affect search results.</param>
        /// <returns>Returns the result, a given SearchStringPosition</returns>
        public SearchResult FindPrevious(string[] searchStrings, TextSearchOptions options)
        {
            ResetCurrentSearch(searchStrings, options, false);
            SearchResult occurence;
            if (options.UseRegularExpression)
            {
                occurence = TextSearchTools.LastOccurence(_pdfDoc, _currentTextPosition, searchStrings, options.CaseSensitive, options.WholeWordsOnly);
            }
            else
            {
                occurence = TextSearchTools.LastOccurenceCaseSensitive(_pdfDoc, _currentTextPosition, searchStrings, options.CaseSensitive, options.WholeWordsOnly);
            }
            // Wraps to the end of the document for the next backward search.
            if (occurence == SearchResult.NotFound)
            {
                _currentTextPosition.MoveToEndOfDocument();
            }
            else
            {
                // Ending one before this match's end excludes it from the next backward search,
                // which only takes matches ending at or before the position.
                _currentTextPosition.MoveToPosition(occurence.Range.EndPosition);
                _currentTextPosition.MoveToPreviousPosition();
            }
            return occurence;
        }

        /// <summary>
        /// Returns all the occurences of the search string.
        /// </summary>
        /// <param name="searchStrings">Array of strings to search.</param>
        /// <param name="options">Search options that affect search results.</param>
        /// <returns>Array of positions of all the search string occurences.</returns>
        public IList<SearchResult> FindText(string[] searchStrings, TextSearchOptions options)
        {
            // Both paths return results page by page; within a page the order is by pattern index.
            if (options.UseRegularExpression)
            {
                return TextSearchTools.RegexFindAllMatchesInSeveralFiles(_pdfDoc, searchStrings, options.CaseSensitive, options.WholeWordsOnly);
            }
            return TextSearchTools.FindAllMatchesInSeveralFilesCaseSensitive(_pdfDoc, searchStrings, options.CaseSensitive, options.WholeWordsOnly);
        }

        /// <summary>
        /// If the search text or search type changes from last search then it resets the current search
        /// </summary>
        /// <param name="searchStrings">Array of strings to search.</param>
        /// <param name="options">Search options that affect search results.</param>
        /// <param name="start">Should it be started from start or end.</param>
        private void ResetCurrentSearch(string[] searchStrings, TextSearchOptions options, bool start)
        {
            // A change of options alone keeps the current position. Only a different set of search
            // strings restarts the search, and on the first search _searchStrings is null, so it
            // restarts then too.
            if (_options != options)
            {
                _options = options;
            }

            // If the search text does not match from previous search in search mode
            if (!TextSearchTools.ArraysAreEqual(_searchStrings, searchStrings, 0, 0, searchStrings.Length))
            {
                _searchStrings = searchStrings;
                if (start)
                {
                    _currentTextPosition.MoveToStartOfDocument();
                }
                else
                {
                    _currentTextPosition.MoveToEndOfDocument();
                }
            }
        }
    }
}
