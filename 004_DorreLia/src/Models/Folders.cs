namespace DorreLia.Models
{
    /// <summary>
    /// The program's folders; Service/FolderService fills them at start.
    /// </summary>
    public static class Folders
    {
        public static string EBBApplication { get; set; }
        public static string EBBApplicationSettings { get; set; }
        public static string EBBApplicationSettingsExams { get; set; }
        public static string Documents { get; set; }
    }
}
