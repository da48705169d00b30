namespace DorreLia.Models
{
    /// <summary>
    /// The program's own settings (Settings\app.enc), filled by the activation server.
    /// </summary>
    public class AppSettings
    {
        public string SchoolCode { get; set; } = "";
        public string APIUrl { get; set; } = "";
        public bool IsApi { get; set; }
        public bool IsActivated { get; set; }
        public string PCEBBVersion { get; set; } = "";
        public string MacEBBVersion { get; set; } = "";
    }
}
