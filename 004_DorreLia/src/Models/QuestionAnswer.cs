namespace DorreLia.Models
{
    /// <summary>
    /// One choice of a question, identified by its letter.
    /// </summary>
    public class QuestionAnswer
    {
        public string Letter { get; set; }
        public string AnswerText { get; set; }
    }
}
