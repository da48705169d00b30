/*
 * Two helpers unbox a boxed sbyte, short, int or double into an int or a double and return false,
 * with result 0, for any other runtime type; the third returns its params array.
 */
namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    internal static class c_cl
    {
        /// <summary>
        /// Translate a reference to int32 value if it's possible.
        /// </summary>
        public static bool c_a54a047b(object v, out int result)
        {
            // Types are tested in this order. A double is cast to int, which drops the fraction
            // toward zero, so 2.9 gives 2 and -2.9 gives -2. A boxed long, byte or float matches
            // no branch.
            if (v is sbyte)
                result = (sbyte)v;
            else if (v is short)
                result = (short)v;
            else if (v is int)
                result = (int)v;
            else if (v is double)
                result = (int)(double)v;
            else
            {
                result = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Translate a reference to floating point value if it's possible.
        /// </summary>
        public static bool c_dbee26a7(object v, out double result)
        {
            if (v is sbyte)
                result = (sbyte)v;
            else if (v is short)
                result = (short)v;
            else if (v is int)
                result = (int)v;
            else if (v is double)
                result = (double)v;
            else
            {
                result = 0;
                return false;
            }

            return true;
        }

        public static byte[] c_48382e99(params byte[] bytes)
        {
            return bytes;
        }
    }
}
