using System;

namespace DorreLia.Events
{
    /// <summary>
    /// A find request from the find pane: the word, and whether to search from the top.
    /// </summary>
    public class FindEvent : EventArgs
    {
        public FindEvent(string findWord, bool startLocation)
        {
            FindWord = findWord;
            StartLocation = startLocation;
        }

        public string FindWord { get; private set; }

        public bool StartLocation { get; private set; }
    }
}
