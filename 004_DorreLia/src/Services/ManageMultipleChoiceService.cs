/*
 * Summarizes the session's multiple-choice answers as text for display. Each property filters
 * SessionSettings.MultipleChoicesAnswers by one condition: answered (the answer is neither null
 * nor empty), unanswered (the opposite), or marked for review. The matching question numbers go to
 * turnListIntoString, which sorts them and collapses consecutive runs into ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorreLia.Models;

namespace DorreLia.Services
{
    public class ManageMultipleChoiceService
    {
        #region Public Methods

        #region Public Properties
        public string GetAnsweredQuestions
        {
            get
            {
                // An answer made of whitespace counts as answered, because only null and the empty
                // string are excluded.
                return turnListIntoString(SessionSettings.MultipleChoicesAnswers.FindAll(x => x.Answer != "" && x.Answer != null).Select(y => y.QuestionNumber).ToList());
            }
        }

        public string GetUnansweredQuestions
        {
            get
            {
                return turnListIntoString(SessionSettings.MultipleChoicesAnswers.FindAll(x => x.Answer == "" || x.Answer == null).Select(y => y.QuestionNumber).ToList());
            }
        }

        public string GetMarkedForReviewQuestions
        {
            get
            {
                return turnListIntoString(SessionSettings.MultipleChoicesAnswers.FindAll(x => x.MarkedForReview).Select(y => y.QuestionNumber).ToList());
            }
        }

        /// <summary>
        /// An empty answer list returns true, since 0 equals 0.
        /// </summary>
        public bool AllMultipleChoiceAnswered
        {
            get
            {
                // Null and empty answers are both excluded from this total.
                return (SessionSettings.MultipleChoicesAnswers.Count == SessionSettings.MultipleChoicesAnswers.FindAll(x => x.Answer != "" && x.Answer != null).Count);
            }
        }
        #endregion
        #endregion

        public ManageMultipleChoiceService()
        {
        }

        /// <summary>
        /// Sorts inputList in place and walks it once, tracking the previous number and whether a
        /// run is open; a run is written out only when it breaks or when the list ends. For
        /// example, 1,2,3,5,7,8 gives "1-3,5,7-8", 4,6 gives "4,6", and an empty list gives an
        /// empty string. A repeated number breaks a run, so 2,2,3 gives "2,2-3".
        /// </summary>
        private string turnListIntoString(List<int> inputList)
        {
            String output = "";
            int previous = -1;
            bool skippedList = false;
            inputList.Sort();

            for (int i = 0; i <= inputList.Count - 1; i++)
            {
                if (i == 0)
                {
                    output = inputList[i].ToString();
                }
                else if (inputList.Count == (i + 1))
                {
                    // At the last element, an open run is closed with this number when it
                    // continues the run, or otherwise with the previous number followed by this
                    // one.
                    if (skippedList)
                    {
                        if (previous == inputList[i] - 1)
                        {
                            output = output + "-" + inputList[i].ToString();
                        }
                        else
                        {
                            output = output + "-" + previous.ToString() + "," + inputList[i].ToString();
                        }

                    }
                    else
                    {
                        if (previous == inputList[i] - 1)
                        {
                            output = output + "-" + inputList[i].ToString();
                        }
                        else
                        {
                            output = output + "," + inputList[i].ToString();
                        }

                    }
                    skippedList = false;
                }
                else
                {
                    if (previous == (inputList[i] - 1))
                    {
                        skippedList = true;
                    }
                    else
                    {
                        if (skippedList)
                        {
                            output = output + "-" + previous.ToString() + "," + inputList[i].ToString();
                        }
                        else
                        {
                            output = output + "," + inputList[i].ToString();
                        }
                        skippedList = false;
                    }



                }
                previous = inputList[i];
            }
            return output;

        }
    }
}
