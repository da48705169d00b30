namespace DorreLia
{
    /// <summary>
    /// One essay question of the exam and whether its tab is the one being answered.
    /// </summary>
    public class Question
    {
        private readonly int questionNumber;

        public bool IsQuestionActive { get; set; }

        public Question(int questionNumber)
        {
            this.questionNumber = questionNumber;
        }
    }
}
