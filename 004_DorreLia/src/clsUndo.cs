namespace DorreLia
{
    /// <summary>
    /// One change the student made: its GlobalApplicationSettings.ModifyTypes value, where it starts, and the text
    /// added and deleted. The key log and the undo stacks record these.
    /// </summary>
    public class clsUndo
    {
        public int ModifyType;
        public int lStart;
        public string sAddText = "";
        public string sDelText = "";
    }
}
