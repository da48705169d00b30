/*
 * Read-only event data for an ignore request. It holds the word to skip and a flag for ignoring
 * every occurrence rather than only the current one; both are set once in the constructor.
 */
using System;
using NHunspell;

namespace DorreLia.SpellCheck.Events
{
    public class IgnoreEventArgs : EventArgs
    {
        private bool ignoreAllWords;
        private string wordToIgnore;

        public IgnoreEventArgs(string word, bool allWords)
        {
            wordToIgnore = word;
            ignoreAllWords = allWords;
        }

        public bool IgnoreAllWords
        {
            get { return ignoreAllWords; }
        }

        public string GetWordToIgnore
        {
            get { return wordToIgnore; }
        }
    }
}
