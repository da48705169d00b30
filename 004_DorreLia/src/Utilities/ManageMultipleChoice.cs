/*
 * Tracks which of a fixed set of multiple-choice questions, numbered 1 to N, are answered,
 * unanswered or marked for review, and reports each set as compact range text. The constructor
 * puts every number in the unanswered list. After that, each question control assigned to
 * AddChange or AddLoadedChange moves its number between the answered and unanswered lists and adds
 * it to or drops it from the review list. The Get properties sort the chosen list in place and
 * format it through turnListIntoString, so runs of consecutive numbers collapse into ranges.
 * AllMultipleChoiceAnswered compares the answered count with the total given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreLia.Utilities
{
    class ManageMultipleChoice
    {
        private int numberOfQuestions= 0;
        private List<int> AnseredQuestions = new List<int>();
        private List<int> UnansweredQuestions = new List<int>();
        private List<int> QuestionsMarkedForReview = new List<int>();

        public ManageMultipleChoice(int numberOfQuestions)
        {
            this.numberOfQuestions = numberOfQuestions;
            // Seeds 1 to numberOfQuestions inclusive, so a count of 3 gives 1,2,3; a count of zero
            // or less leaves every list empty.
            for (int i = 1; i < (numberOfQuestions+1); i++)
            {
                UnansweredQuestions.Add(i);
            }
        }

        public string GetAnsweredQuestions
        {
            get
            {
                return turnListIntoString(AnseredQuestions);
            }
        }

        public string GetUnansweredQuestions
        {
            get
            {
                return turnListIntoString(UnansweredQuestions);
            }
        }

        public string GetMarkedForReviewQuestions
        {
            get
            {
                return turnListIntoString(QuestionsMarkedForReview);
            }
        }

        public Boolean AllMultipleChoiceAnswered
        {
            get
            {
                // The count is only meaningful because the setters never add a number twice.
                // Numbers are not checked against 1..N, so a selected number outside that range
                // still adds to the total.
                return numberOfQuestions == AnseredQuestions.Count ? true : false;
            }
        }

        /// <summary>
        /// Write-only property used like a method call. It reads the control's selection and review
        /// flags. After the assignment the question number sits in exactly one of the answered or
        /// unanswered lists, provided that held before.
        /// </summary>
        public UserControls.ucMulti AddChange
        {
            set
            {
                // Every add and remove is guarded by Contains, so assigning the same control state
                // again leaves all three lists unchanged.
                if (value.IsValueSelected)
                {
                    if (UnansweredQuestions.Contains(value.QuestionNumber))
                    {
                        UnansweredQuestions.Remove(value.QuestionNumber);
                    }
                    if (!AnseredQuestions.Contains(value.QuestionNumber))
                    {
                        AnseredQuestions.Add(value.QuestionNumber);
                    }
                }
                else
                {
                    if (!UnansweredQuestions.Contains(value.QuestionNumber))
                    {
                        UnansweredQuestions.Add(value.QuestionNumber);
                    }
                    if (AnseredQuestions.Contains(value.QuestionNumber))
                    {
                        AnseredQuestions.Remove(value.QuestionNumber);
                    }
                }

                // Review marking is independent of the answer state, so a question can be answered
                // and marked for review at the same time.
                if (value.MarkedForReview)
                {
                    if (!QuestionsMarkedForReview.Contains(value.QuestionNumber))
                    {
                        QuestionsMarkedForReview.Add(value.QuestionNumber);
                    }
                }
                else
                {
                    if (QuestionsMarkedForReview.Contains(value.QuestionNumber))
                    {
                        QuestionsMarkedForReview.Remove(value.QuestionNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Same bookkeeping as AddChange, taking a ucMultiChoice control instead of a ucMulti.
        /// </summary>
        public UserControls.ucMultiChoice AddLoadedChange
        {
            set
            {
                if (value.IsValueSelected)
                {
                    if (UnansweredQuestions.Contains(value.QuestionNumber))
                    {
                        UnansweredQuestions.Remove(value.QuestionNumber);
                    }
                    if (!AnseredQuestions.Contains(value.QuestionNumber))
                    {
                        AnseredQuestions.Add(value.QuestionNumber);
                    }
                }
                else
                {
                    if (!UnansweredQuestions.Contains(value.QuestionNumber))
                    {
                        UnansweredQuestions.Add(value.QuestionNumber);
                    }
                    if (AnseredQuestions.Contains(value.QuestionNumber))
                    {
                        AnseredQuestions.Remove(value.QuestionNumber);
                    }
                }

                if (value.MarkedForReview)
                {
                    if (!QuestionsMarkedForReview.Contains(value.QuestionNumber))
                    {
                        QuestionsMarkedForReview.Add(value.QuestionNumber);
                    }
                }
                else
                {
                    if (QuestionsMarkedForReview.Contains(value.QuestionNumber))
                    {
                        QuestionsMarkedForReview.Remove(value.QuestionNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the numbers into text such as "1-3,5,7-8", and returns "" for an empty list. Trace
        /// for [1,2,3,5,7,8]: 1 writes "1"; 2 and 3 only set the run flag; 5 breaks the run and
        /// appends "-3,5"; 7 appends ",7"; 8 is last and follows 7, so it appends "-8".
        /// </summary>
        private string turnListIntoString(List<int> inputList)
        {
            string outputString="";
            int lastValue = -1;
            bool multipleCount = false;
            

            // The sort changes the caller's list, which is the field itself. Range detection
            // depends on ascending order.
            inputList.Sort();

            for (int i = 0; i <= (inputList.Count-1); i++)
            {
                if (i == 0)
                {
                    outputString = inputList[i].ToString();
                }
                else
                {
                    // The last element must close any open run, because middle elements only write
                    // text when a gap appears.
                    if (inputList.Count == (i + 1))
                    {
                        if (multipleCount)
                        {
                            if (lastValue == (inputList[i] - 1))
                            {
                                outputString = outputString + "-" + inputList[i].ToString(); ;
                            }
                            else
                            {
                                // A run ended just before the last element, for example [1,2,4]:
                                // "1" plus "-2" plus ",4" gives "1-2,4".
                                outputString = outputString + "-" + lastValue.ToString() + "," + inputList[i].ToString();
                            }
                        }
                        else
                        {
                            if (lastValue == (inputList[i] - 1))
                            {
                                outputString = outputString + "-" + inputList[i].ToString();
                            }
                            else
                            {
                                outputString = outputString + "," + inputList[i].ToString();
                            }
                        }
                        multipleCount = false;
                    }
                    else
                    {
                        // A consecutive middle element only extends the run. Its number is written
                        // later as the run's end, once a gap or the last element is reached.
                        if (lastValue == (inputList[i] - 1))
                        {
                            multipleCount = true;
                        }
                        else
                        {
                            if (multipleCount)
                            {
                                outputString = outputString + "-" + lastValue.ToString() + "," + inputList[i].ToString();
                            }
                            else
                            {
                                outputString = outputString + "," + inputList[i].ToString();
                            }
                            multipleCount = false;
                        }
                    }
                }
                // Holds the previous element for the consecutive test on the next pass.
                lastValue = inputList[i];
            }
            

            return outputString;
        }
    }
}
