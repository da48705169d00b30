namespace DorreLia.Models
{
    /// <summary>
    /// A student's answer to one multiple-choice question.
    /// </summary>
    public class MultipleChoice
    {
        public int QuestionId { get; set; }
        public int QuestionNumber { get; set; }
        public string Answer { get; set; }
        public bool MarkedForReview { get; set; }
    }
}
