/*
 * Read-only event data that starts a spell-check pass. It gives the text offset to begin from and
 * whether the pass continues an earlier one instead of starting fresh.
 */
using System;
using NHunspell;

namespace DorreLia.SpellCheck.Events
{
    public class StartSpellEventArgs : EventArgs
    {
        private bool isResume;
        private int startLocation;
        public StartSpellEventArgs(int startLocation, bool isResume)
        {
            this.startLocation = startLocation;
            this.isResume = isResume;
        }

        public int StartLocation
        {
            get { return startLocation; }
        }

        public bool IsResume
        {
            get { return isResume; }
        }
    }
}
