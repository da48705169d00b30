namespace DorreLia.Models
{
    /// <summary>
    /// The server's reply to an exam information upload; the program reads none of it.
    /// </summary>
    public class ExamUploadResults
    {
    }
}
