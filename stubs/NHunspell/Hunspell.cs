// Stand-in for NHunspell (the .NET wrapper of the native Hunspell library), which no package
// registry serves. It keeps the wrapper's constructor and the members the spell check calls, and
// hands the work on to the served managed port WeCantSpell.Hunspell, which reads the same
// .aff/.dic dictionaries (Debian's hunspell-en-us).
using System;
using System.Collections.Generic;
using System.Linq;
using WeCantSpell.Hunspell;

namespace NHunspell
{
    public class Hunspell : IDisposable
    {
        private WordList wordList;

        public Hunspell(string affFile, string dictFile)
        {
            wordList = WordList.CreateFromFiles(dictFile, affFile);
        }

        public bool IsDisposed
        {
            get { return wordList == null; }
        }

        public bool Spell(string word)
        {
            return wordList.Check(word);
        }

        public List<string> Suggest(string word)
        {
            return wordList.Suggest(word).ToList();
        }

        /// <summary>Adds the word to this dictionary in memory, not to the .dic file.</summary>
        public bool Add(string word)
        {
            return wordList.Add(word);
        }

        public void Dispose()
        {
            wordList = null;
        }
    }
}
