namespace DorreLia.Models
{
    /// <summary>
    /// The operating system version read at start.
    /// </summary>
    public static class DeviceSettings
    {
        public static int MajorVersion { get; set; }
        public static int MinorVersion { get; set; }
    }
}
