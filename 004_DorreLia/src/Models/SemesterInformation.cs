namespace DorreLia.Models
{
    /// <summary>
    /// A semester the student can pick when downloading exams; ID goes into the download address.
    /// </summary>
    public class SemesterInformation
    {
        public string ID { get; set; }
    }
}
