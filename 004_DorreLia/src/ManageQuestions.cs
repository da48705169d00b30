namespace DorreLia
{
    /// <summary>
    /// Tracks the question count and the current question. The constructor unboxes straight to int,
    /// so any other boxed type throws.
    /// </summary>
    public class ManageQuestions
    {
        public ManageQuestions(object snumberofquestions)
        {
            pNumberOfQuestions = (int)snumberofquestions;
            pCurrentQuestion = 1;
        }

        /// <summary>
        /// A new question only raises the count; selecting its tab then makes it the current one,
        /// and the one left the previous.
        /// </summary>
        public void AddQuestion()
        {
            pNumberOfQuestions += 1;

        }

        public int NumberOfQuestions
        {
            get
            {
                return pNumberOfQuestions;
            }
            set
            {
                pNumberOfQuestions = value;
            }
        }

        public int CurrentQuestion
        {
            get { return pCurrentQuestion; }
            // Every set shifts the old value into PreviousQuestion, even when the same number is
            // set again.
            set
            {
                pPreviousQuestion = pCurrentQuestion;
                pCurrentQuestion = value;
            }
        }

        public int PreviousQuestion
        {
            get
            {
                return pPreviousQuestion;
            }
        }

        private int pNumberOfQuestions;
        private int pCurrentQuestion;
        private int pPreviousQuestion;
    }
}
