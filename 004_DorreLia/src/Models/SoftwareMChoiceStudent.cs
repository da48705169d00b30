namespace DorreLia.Models
{
    /// <summary>
    /// A student's multiple-choice set; MultipleChoice is the JSON list of MultipleChoiceQuestion.
    /// </summary>
    public class SoftwareMChoiceStudent
    {
        public string MultipleChoice { get; set; }
    }
}
