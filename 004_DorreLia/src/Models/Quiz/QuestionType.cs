/*
 * Defines quiz question kinds with explicit values starting at one, so a default zero matches no
 * member.
 */
namespace DorreLia.Models.Quiz
{
    public enum QuestionType
    {
        MultipleChoice = 1,
        Essay = 2,
        MultipleAnswer = 3,
        TrueFalse = 4,
        FactPattter = 5
    }
}
