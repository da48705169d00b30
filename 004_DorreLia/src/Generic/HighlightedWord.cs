using System.Drawing;

namespace DorreLia.Generic
{
    /// <summary>
    /// The word the essay box has highlighted for spell check or find: where it starts, how long
    /// it is, and the back colours that mark and clear it.
    /// </summary>
    public class HighlightedWord
    {
        public bool IsWordHighlighted { get; set; }
        public int StartPosition { get; set; }
        public int HighlightedLength { get; set; }
        public Color HighlightColor { get { return Color.Yellow; } }
        public Color UnHighlightColor { get { return SystemColors.Window; } }
    }
}
