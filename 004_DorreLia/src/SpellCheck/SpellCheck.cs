/*
 * Holds the state of one spell-check session: a list of words to skip, the current position in the
 * text and the word chosen for replacement. The position starts at 0, and the ignore list starts
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHunspell;

namespace DorreLia.SpellCheck
{
    class SpellCheck
    {
        private List<string> IgnoreList;
        private int currentPosition;
        private Word replaceWord;
        public int CurrentPosition
        {
            get { return currentPosition; }
            // Assigning adds to the position rather than replacing it: at position 5, setting 3
            // gives 8. Use ResetCurrentPositionTo to set an absolute value.
            set { currentPosition = currentPosition + value; }
        }

        public Word ReplaceWord
        {
            get { return replaceWord; }
            set { replaceWord = value; }
        }
        public SpellCheck()
        {
            IgnoreList = new List<string>();
            currentPosition = 0;
        }
        public List<string> GetIgnoreList
        {
            get { return IgnoreList; }
        }

        public string AddWordsToIgnoreList
        {
            // Words are appended without any check, so the same word can appear in the list more
            // than once.
            set { IgnoreList.Add(value); }
        }

        public int ResetCurrentPositionTo
        {
            set { currentPosition = value; }
        }
        /// <summary>
        /// Matching uses List.Contains, so it is exact and case-sensitive; an empty list returns
        /// false straight away.
        /// </summary>
        public bool isWordInIgnoreList(string wordToTest)
        {
            if (IgnoreList.Count > 0)
            {
                return IgnoreList.Contains(wordToTest);
            }
            else
            {
                return false;
            }
        }
    }
}
