namespace DorreLia.Models
{
    /// <summary>
    /// An exam type the student can pick when downloading exams; ID goes into the download address.
    /// </summary>
    public class ExamTypeInformation
    {
        public string ID { get; set; }
    }
}
