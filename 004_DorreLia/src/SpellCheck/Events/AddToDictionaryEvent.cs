/*
 * Event data carrying the single word a user asked to add to the spell-check dictionary; the word
 * is fixed at construction.
 */
using System;
using NHunspell;

namespace DorreLia.SpellCheck.Events
{
    public class AddToDictionaryEvent : EventArgs
    {
        private string wordToAdd;

        public AddToDictionaryEvent(string wordToAdd)
        {
            this.wordToAdd = wordToAdd;
        }

        public string GetWordToAdd
        {
            get { return wordToAdd; }
        }
    }
}
