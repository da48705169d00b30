using System.Collections.Generic;
using System.Linq;
namespace ComponentPro.Documents
{
    static partial class TextSearchTools
    {
        /// <summary>
        /// Builds the table for the scan below. lookupTable[i] is the length of the longest proper
        /// prefix of searchString that is also a suffix of searchString[0..i]. For "abab" the table
        /// is [0,0,1,2]. Requires a non-empty searchString.
        /// </summary>
        private static int[] ComputeStrongSuffixLookupTable(string searchString)
        {
            int[] lookupTable = new int[searchString.Length];

            lookupTable[0] = 0;

            // Compute the lookup table
            int matchingIndex = 0;
            int index = 1;

            // For every index in the search string
            while (index < searchString.Length)
            {
                // As long as we have matches, track them.
                while ((matchingIndex > 0) && (searchString[matchingIndex] != searchString[index]))
                {
                    // On a mismatch, fall back to the next shorter prefix that still ends here,
                    // without advancing index.
                    matchingIndex = lookupTable[matchingIndex - 1];
                }

                // If we have found a match
                if (searchString[matchingIndex] == searchString[index]) matchingIndex++;

                // Check if we're at the end of another match along the (growing) suffix.
                // This will happen progressively, one event per segment.
                // Every time we increment by one we're tracking the longest pattern so far.
                lookupTable[index] = matchingIndex;
                index++;
            }

            return lookupTable;
        }

        /// <summary>
        /// findAll carries the caseSensitive flag from callers; when it is false, the page text and
        /// the pattern are both lowered. With stop set, the first accepted match is returned on its
        /// own: the earliest one on the page across all patterns.
        /// </summary>
        private static IList<SearchResult> FindAllMatchesCaseSensitive(PdfTextPage textMiningPage, string[] searchStrings, int startingPoint, bool findAll, bool wholeWordsOnly, bool stop)
        {
            string data = textMiningPage.GetTextForCurrentPage(TextSearchOptions.Default);

            // Converts the position index into an offset in the page text, which has line
            // separators added between lines.
            startingPoint += TextSearchTools.GetLengthNewLines(startingPoint, textMiningPage, TextSearchOptions.Default);

            List<SearchResult> searchResults = new List<SearchResult>();
            int bestStart = 0;

            // A start outside the page text yields no results, and so does any start on an empty
            // page.
            if (startingPoint < 0 || startingPoint >= data.Length)
                return searchResults;

            if (!findAll)
                data = data.ToLower();

            // Each pattern scans the page separately, so results are ordered by pattern index
            // first and by position second.
            for (int k = 0; k < searchStrings.Length; k++)
            {
                string search;
                if (!findAll)
                    search = searchStrings[k].ToLower();
                else
                    search = searchStrings[k];

                int[] lookupTable = ComputeStrongSuffixLookupTable(search);

                int matchIndex = 0;
                int index = startingPoint;

                while (index < data.Length)
                {
                    // While we have matches, track them
                    while ((matchIndex > 0) && (search[matchIndex] != data[index]))
                    {
                        matchIndex = lookupTable[matchIndex - 1];
                    }

                    // If we have found a match
                    if (search[matchIndex] == data[index]) matchIndex++;

                    // If we've found a match and we're also at the end of our match string
                    if (matchIndex == search.Length)
                    {
                        bool check = true;
                        if (wholeWordsOnly)
                        {
                            if (index < data.Length - 1 && CharTools.IsLetterOrDigit(data[index + 1]))
                            {
                                check = false;
                            }
                            else if (index - search.Length >= 0 && CharTools.IsLetterOrDigit(data[index - search.Length]))
                            {
                                check = false;
                            }
                        }
                        if (check)
                        {
                            // index is the last matched character, so a 3-character match ending
                            // at 9 starts at 7. The separator count is then removed to get a
                            // TextPosition index.
                            int sIndex = index - search.Length + 1;

                            sIndex -= GetSpacesToIncrementIndex(sIndex, textMiningPage, TextSearchOptions.Default);

                            TextPosition startingPosition = new TextPosition(textMiningPage, sIndex);
                            TextPosition endingPosition = new TextPosition(textMiningPage, sIndex + search.Length);
                            if (stop)
                            {
                                if (searchResults.Count == 0 || sIndex < bestStart)
                                {
                                    searchResults.Clear();
                                    searchResults.Add(new SearchResult(startingPosition, endingPosition, k));
                                    bestStart = sIndex;
                                }
                                break;
                            }
                            searchResults.Add(new SearchResult(startingPosition, endingPosition, k));
                        }

                        // If so, roll back to next best suffix array index
                        matchIndex = lookupTable[matchIndex - 1];
                    }

                    index++;
                }
            }
            return searchResults;
        }
        #region FindAll

        /// <summary>
        /// Finds any occurence of any of the search strings contained in the document.
        /// </summary>
        /// <param name="documentContent">Intermediate object models of documents.</param>
        /// <param name="searchStrings">Array of strings to search.</param>
        /// <param name="caseSensitive">Flag denoting whether the search is case sensitive</param>
        /// <param name="wholeWordsOnly">Flag denoting that search results should contain whole words only</param>
        /// <returns>The list of found SearchStringPosition objects.</returns>
        internal static IList<SearchResult> FindAllMatchesInSeveralFilesCaseSensitive(ContentCollection documentContent, string[] searchStrings, bool caseSensitive, bool wholeWordsOnly)
        {
            List<SearchResult> result = new List<SearchResult>();
            for (int page = 0; page < documentContent.PagesCount; page++)
            {
                result.AddRange(FindAllMatchesCaseSensitive(documentContent.GetPageTextMiningPage(page), searchStrings, 0, caseSensitive, wholeWordsOnly, false));
            }
            return result;
        }
        #endregion

        #region FindFirstOccurence / FindLastOccurence
        internal static SearchResult FindSearchStringOccurenceCaseSensitive(ContentCollection textMiningPage, TextPosition currentTextPosition, string[] searchStrings, bool caseSensitive, bool wholeWordsOnly)
        {
            int page = textMiningPage.GetPageNo(currentTextPosition.TextPage);
            int startingPoint = currentTextPosition.Index;

            for (int i = page; i < textMiningPage.PagesCount; i++)
            {
                // With stop set, each page gives at most one result: the earliest match of any
                // pattern on that page.
                var resultList = FindAllMatchesCaseSensitive(textMiningPage.GetPageTextMiningPage(i), searchStrings, startingPoint, caseSensitive, wholeWordsOnly, true);
                if (resultList.Count > 0)
                    return resultList[0];
                // Only the current page starts mid-page; later pages start at 0. There is no
                // wrap-around: after the last page, NotFound is returned.
                startingPoint = 0;
            }
            return SearchResult.NotFound;
        }

        internal static SearchResult LastOccurenceCaseSensitive(ContentCollection textMiningPage, TextPosition currentTextPosition, string[] searchStrings, bool caseSensitive, bool wholeWordsOnly)
        {
            int page = textMiningPage.GetPageNo(currentTextPosition.TextPage);

            var resultList = FindAllMatchesCaseSensitive(textMiningPage.GetPageTextMiningPage(page), searchStrings, 0, caseSensitive, wholeWordsOnly, false);
            var item = LatestEndingAtOrBefore(resultList, currentTextPosition);

            if (item != null)
            {
                return item;
            }

            // Earlier pages are searched in full, nearest first.
            for (int i = page - 1; i >= 0; i--)
            {
                resultList = FindAllMatchesCaseSensitive(textMiningPage.GetPageTextMiningPage(i), searchStrings, 0, caseSensitive, wholeWordsOnly, false);
                if (resultList.Count > 0)
                {
                    return resultList.Last();
                }
            }
            return (SearchResult.NotFound);
        }
        #endregion
    }  
}
