namespace DorreLia.Models
{
    /// <summary>
    /// The body posted to the server: school code, the student's credentials or an activation code.
    /// </summary>
    public class Activation
    {
        public string SchoolCode { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ActivationCode { get; set; }
    }
}
