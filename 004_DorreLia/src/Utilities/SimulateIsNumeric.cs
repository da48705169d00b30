namespace DorreLia.Utilities
{
    public static class SimulateIsNumeric
    {
        public static bool IsNumeric(string value)
        {
            double number;
            // Null, empty and whitespace-only give false; signs, thousands separators and
            // exponents pass, read in the current culture.
            return double.TryParse(value, out number);
        }
    }
}
