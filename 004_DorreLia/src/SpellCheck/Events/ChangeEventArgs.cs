/*
 * Read-only event data for a spelling change request. It holds the changeWord text and a flag
 * saying whether all occurrences are meant rather than only the current one.
 */
using System;
using NHunspell;

namespace DorreLia.SpellCheck.Events
{
    public class ChangeEventArgs : EventArgs
    {
        private bool changeAllWords;
        private string wordToChange;
        public ChangeEventArgs(string changeWord, bool allWords)
        {
            changeAllWords = allWords;
            wordToChange = changeWord;
        }

        public string GetWordToChange
        {
            get { return wordToChange; }
        }
        public bool ChangeAllWords
        {
            get { return changeAllWords; }
        }
    }
}
