namespace DorreLia
{
    /// <summary>
    /// The ids of the exam screen's toolbar commands: buttons and key bindings raise Execute with
    /// them. Id 0 is left for the bars' labels.
    /// </summary>
    public enum CommandBarsIDs
    {
        Bold = 100,
        Italic,
        Underline,
        JustifyLeft,
        JustifyCener,
        JustifyRight,
        Cut,
        Copy,
        Paste,
        Par,
        Section,
        BulletPoint,
        SpellCheck,
        ResizeUp,
        ResizeDown,
        ViewQuestion,
        SplitView,
        NewPage,
        Undo,
        Redo,
        CompleteExam,
        NewQuestion
    }
}
