using System.Collections.Generic;

namespace DorreLia.Models
{
    /// <summary>
    /// One question of a multiple-choice set; Answers starts as an empty list.
    /// </summary>
    public class MultipleChoiceQuestion
    {
        public int Id { get; set; }
        public int Number { get; set; }
        public string Question { get; set; }
        public List<QuestionAnswer> Answers { get; set; } = new List<QuestionAnswer>();
    }
}
