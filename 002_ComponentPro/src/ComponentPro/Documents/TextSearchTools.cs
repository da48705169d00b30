namespace ComponentPro.Documents
{
	static partial class TextSearchTools
	{
		#region Util
		/// <summary>
		/// Counts the characters added for line breaks before the line holding index. Each earlier
		/// line adds the separator length, or one less when its last word does not end with a
		/// space. Separator length 2 and three earlier lines, one ending with a space: 2+1+1=4.
		/// </summary>
		internal static int GetLengthNewLines(int index, PdfTextPage textMiningPage, string wordSeparator)
		{
			int spacesToIgnore = 0;
			foreach (var line in textMiningPage.Lines)
			{
				if (line.FirstIndex <= index && index < line.LastIndex)
				{
					break;
				}
				if (line.LastWord != null && line.LastWord.EndsWithSpace)
				{
					spacesToIgnore += wordSeparator.Length;
				}
				else
				{
					spacesToIgnore += wordSeparator.Length - 1;
				}
			}
			return spacesToIgnore;
		}

		/// <summary>
		/// The reverse mapping: index is a page-text offset, and lines are counted while their end,
		/// shifted by the separators so far, lies at or before it.
		/// </summary>
		internal static int GetSpacesToIncrementIndex(int index, PdfTextPage textMiningPage, string wordSeparator)
		{
			int spacesToIgnore = 0;
			foreach (var line in textMiningPage.Lines)
			{
				if (spacesToIgnore + line.LastIndex + wordSeparator.Length > index)
				{
					break;
				}
				if (line.LastWord != null && line.LastWord.EndsWithSpace)
				{
					spacesToIgnore += wordSeparator.Length;
				}
				else
				{
					spacesToIgnore += wordSeparator.Length - 1;
				}
			}
			return spacesToIgnore;
		}

		/// <summary>
		/// Two null arrays are equal, one null is not, and arrays of different Length are not. Then
		/// length elements are compared from index1 and index2.
		/// </summary>
		internal static bool ArraysAreEqual<T>(T[] array1, T[] array2, int index1, int index2, int length) where T : System.IComparable
		{
			if (array1 == null && array2 != null)
				return false;
			if (array2 == null && array1 != null)
				return false;
			if (array1 == null && array2 == null)
				return true;


			if (array1.Length != array2.Length)
				return false;
			for (int i = 0; i < length; i++)
			{
				if (array1[index1 + i].CompareTo(array2[index2 + i]) != 0)
					return false;
			}
			return true;
		}

		/// <summary>
		/// The result with the latest end that is not past the position, or null. Of equal ends the
		/// later in the list is taken (list order is pattern index, then position).
		/// </summary>
		internal static SearchResult LatestEndingAtOrBefore(System.Collections.Generic.IList<SearchResult> resultList, TextPosition position)
		{
			SearchResult item = null;
			foreach (var p in resultList)
			{
				if (p.Range.EndPosition <= position && (item == null || item.Range.EndPosition <= p.Range.EndPosition))
					item = p;
			}
			return item;
		}
		#endregion
	}
}
