namespace DorreLia.Models
{
    /// <summary>
    /// Login details; both are null until set.
    /// </summary>
    public class User
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
