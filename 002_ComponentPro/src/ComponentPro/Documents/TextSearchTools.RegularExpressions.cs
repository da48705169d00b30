/*
 * Runs the regular-expression variant of text search over page text. FindAllMatches applies each
 * pattern to one page's text and collects results in pattern order, then by match position;
 * RegexFindAllMatchesInSeveralFiles joins these page by page. The document-level
 * FindSearchStringOccurence searches forward from the current position and returns the first hit.
 * LastOccurence searches backward. Offsets move between page-text offsets and TextPosition indices
 * through GetLengthNewLines and GetSpacesToIncrementIndex.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
namespace ComponentPro.Documents
{
	static partial class TextSearchTools
	{
		//Regular expressions
		private static string GenerateRegularExpression(string search)
		{
			string newLine = CharTools.NewLineRegEx();
			search = "(" + search + ")";
			// Four alternatives, each with the pattern in its own capturing group: newline on both
			// sides, text start then newline, newline then text end, or the whole text. The
			// pattern is inserted unescaped, so its metacharacters act as regex syntax.
			return newLine + search + newLine + "|^" + search + newLine + "|" + newLine + search + "$|^" + search + "$";
		}
		private static int GetGroupIndex(Match match)
		{
			// Returns the lowest-numbered successful group from 1 on, or 0 (the whole match) if
			// none succeeded. In whole-word mode this selects the group around the pattern, so the
			// boundary text stays out of the result range.
			for (int index = 1; index < match.Groups.Count; index++)
			{
				if (match.Groups[index].Success == true)
					return index;
			}
			return 0;
		}
		private static IList<SearchResult> FindAllMatches(PdfTextPage textPage, string[] searchStrings, bool caseSensitive, bool wholeWordsOnly)
		{
			var pageContents = textPage.GetTextForCurrentPage(TextSearchOptions.Default);

			var options = caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
			// The wrapped patterns keep their array order, so SearchTextIndex still refers to the
			// caller's original pattern.
			if (wholeWordsOnly)
			{
				// Use regular expressions
				var regExStrings = new string[searchStrings.Length];
				for (int i = 0; i < searchStrings.Length; i++)
				{
					regExStrings[i] = GenerateRegularExpression(searchStrings[i]);
				}
				searchStrings = regExStrings;

			}
			var results = new List<SearchResult>();

			// Regular expressions
			for (int index = 0; index < searchStrings.Length; index++)
			{
				string search = searchStrings[index];
				var matches = Regex.Matches(pageContents, search, options);
				foreach (Match match in matches)
				{
					int groupIndex = wholeWordsOnly ? GetGroupIndex(match) : 0;
					// Group indexes are page-text offsets. Subtracting the separators of the
					// preceding lines turns them into the index that TextPosition expects.
					int start = match.Groups[groupIndex].Index - GetSpacesToIncrementIndex(match.Groups[groupIndex].Index, textPage, TextSearchOptions.Default);
					var startPosition = new TextPosition(textPage, start);
					var endPosition = new TextPosition(textPage, start + match.Groups[groupIndex].Length);
					results.Add(new SearchResult(startPosition, endPosition, index));
				}
			}

			return results;
		}

		private static SearchResult FindSearchStringOccurence(PdfTextPage textPage, int start, string searchString, bool caseSensitive, bool wholeWordsOnly, int searchTextIndex)
		{
			// Converts the TextPosition index to a page-text offset by adding the separators of
			// the lines before it.
			start = start + TextSearchTools.GetLengthNewLines(start, textPage, TextSearchOptions.Default);
			var str = textPage.GetTextForCurrentPage(TextSearchOptions.Default);

			var txt = str.Substring(start);

			// Regular expressions
			var options = caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
			if (wholeWordsOnly)
				searchString = GenerateRegularExpression(searchString);
			// Match indexes are relative to txt, so start is added back when the positions are
			// built.
			Match match = Regex.Match(txt, searchString, options);

			if (match.Success)
			{
				int groupIndex = wholeWordsOnly ? GetGroupIndex(match) : 0;
				int index = match.Groups[groupIndex].Index - GetSpacesToIncrementIndex(start + match.Groups[groupIndex].Index, textPage, TextSearchOptions.Default);
				var endPosition = new TextPosition(textPage, start + index + match.Groups[groupIndex].Length);
				var startPosition = new TextPosition(textPage, start + index);
				return (new SearchResult(startPosition, endPosition, searchTextIndex));
			}
			return SearchResult.NotFound;
		}

		/// <summary>
		/// Finds all occurences of any of the search strings contained in the document.
		/// </summary>
		/// <param name="documentContent">Intermediate object models of documents.</param>
		/// <param name="searchStrings">Search strings.</param>
		/// <param name="caseSensitive">Flag denoting whether the search is case sensitive</param>
		/// <param name="wholeWordsOnly">Flag denoting whether the search should look for whole words only</param>
		/// <returns>The list of SearchResult objects.</returns>
		internal static IList<SearchResult> RegexFindAllMatchesInSeveralFiles(
			ContentCollection documentContent, string[] searchStrings,
			bool caseSensitive, bool wholeWordsOnly)
		{
			List<SearchResult> result = new List<SearchResult>();
			for (int page = 0; page < documentContent.PagesCount; page++)
			{
				result.AddRange(FindAllMatches(documentContent.GetPageTextMiningPage(page), searchStrings, caseSensitive, wholeWordsOnly));
			}
			return result;
		}

		internal static SearchResult FindSearchStringOccurence(ContentCollection textPage, TextPosition currentTextPosition, string[] searchStrings, bool caseSensitive, bool wholeWordsOnly)
		{
			int page = textPage.GetPageNo(currentTextPosition.TextPage);
			int startingPoint = currentTextPosition.Index;

			// Pattern order takes priority over position. With patterns ["b","a"], where "a" is on
			// the current page and "b" is two pages later, the "b" hit is returned.
			for (int searchIndex = 0; searchIndex < searchStrings.Length; searchIndex++)
			{
				string searchString = searchStrings[searchIndex];
				// Each pattern restarts at the caller's index on the starting page. Later pages
				// are searched from offset 0.
				startingPoint = currentTextPosition.Index;
				for (int pageNo = page; pageNo < textPage.PagesCount; pageNo++)
				{
					var result = FindSearchStringOccurence(textPage.GetPageTextMiningPage(pageNo), startingPoint, searchString, caseSensitive, wholeWordsOnly, searchIndex);
					if (result != SearchResult.NotFound)
						return result;
					startingPoint = 0;
				}
			}
			return SearchResult.NotFound;
		}

		internal static SearchResult LastOccurence(ContentCollection textPage, TextPosition currentTextPosition, string[] searchStrings, bool caseSensitive, bool wholeWordsOnly)
		{
			int page = textPage.GetPageNo(currentTextPosition.TextPage);

			var resultList = FindAllMatches(textPage.GetPageTextMiningPage(page), searchStrings, caseSensitive, wholeWordsOnly);

			// On the current page, only matches that end at or before the current position
			// qualify.
			var item = LatestEndingAtOrBefore(resultList, currentTextPosition);
			if (item != null)
			{
				return item;
			}

			for (int i = page - 1; i >= 0; i--)
			{
				resultList = FindAllMatches(textPage.GetPageTextMiningPage(i), searchStrings, caseSensitive, wholeWordsOnly);

				if (resultList.Count > 0)
				{
					// List order is by pattern, then position, so Last() gives the final match of
					// the highest-indexed pattern found there. That match is not necessarily the
					// rightmost one on the page.
					return resultList.Last();
				}
			}
			return SearchResult.NotFound;
		}
	}
}
