namespace DorreLia.SpellCheck
{
    /// <summary>
    /// A word of the essay text: its text, where it starts and its length.
    /// </summary>
    public class Word
    {
        public string Text { get; }
        public int Start { get; }
        public int Length { get { return Text.Length; } }

        public Word(string text, int start)
        {
            Text = text;
            Start = start;
        }

        /// <summary>
        /// The word that holds the character at the position: letters and digits, with apostrophes
        /// inside the word. A position on a separator or past the text gives an empty word.
        /// </summary>
        public static Word GetWordFromPosition(string text, int position)
        {
            if (position < 0 || position >= text.Length || !IsWordCharacter(text, position))
                return new Word("", position);
            int start = position;
            while (start > 0 && IsWordCharacter(text, start - 1))
                start--;
            int end = position;
            while (end < text.Length && IsWordCharacter(text, end))
                end++;
            return new Word(text.Substring(start, end - start), start);
        }

        private static bool IsWordCharacter(string text, int index)
        {
            if (char.IsLetterOrDigit(text[index]))
                return true;
            return text[index] == '\'' && index > 0 && index + 1 < text.Length && char.IsLetter(text[index - 1]) && char.IsLetter(text[index + 1]);
        }
    }
}
