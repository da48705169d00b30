using Microsoft.Win32;

namespace DorreLia
{
    /// <summary>
    /// Holds no state or behavior; only the default constructor is defined.
    /// </summary>
    public class ManageDates
    {
        public ManageDates()
        {
        }
    }
}
