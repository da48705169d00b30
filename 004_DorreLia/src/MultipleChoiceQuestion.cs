/*
 * A class with only an empty constructor and no other members.
 */
using AppKit;
using Foundation;

namespace DorreLia
{
    public class MultipleChoiceQuestion
    {
        public MultipleChoiceQuestion()
        {
        }
    }
}
