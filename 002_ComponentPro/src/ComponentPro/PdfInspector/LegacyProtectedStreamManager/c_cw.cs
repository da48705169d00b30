/*
 * Picks a c_cq form for s[i] from whether its neighbours are letters. A listed character never
 * joins to the letter after it, so a letter that follows one counts as having no predecessor.
 */
using System;
using System.Linq;

namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    internal class c_cw
    {
        static readonly c_fj<char> rightJoiningLetters = new c_fj<char>(new[] { 'ا', 'أ', 'إ', 'آ', 'د', 'ذ', 'ر', 'ز', 'و' });

        /// <summary>
        /// A non-letter gives a. A listed letter gives e after an unlisted letter and d otherwise.
        /// Any other letter gives c between letters, e after one only, b before one only, and d
        /// when alone.
        /// </summary>
        internal static c_cq c_2c1897ea(string s, int i)
        {
            if (!char.IsLetter(s[i]))
                return c_cq.a;

            if (rightJoiningLetters.Contains(s[i]))
            {
                if ((i - 1 >= 0) && (char.IsLetter(s[i - 1]) && (!rightJoiningLetters.Contains(s[i - 1]))))
                    return c_cq.e;

                return c_cq.d;
            }

            if ((i - 1 >= 0) && (char.IsLetter(s[i - 1]) && (!rightJoiningLetters.Contains(s[i - 1]))))
            {
                if ((i + 1 < s.Length) && char.IsLetter(s[i + 1]))
                    return c_cq.c;

                return c_cq.e;
            }

            if ((i + 1 < s.Length) && char.IsLetter(s[i + 1]))
                return c_cq.b;

            return c_cq.d;
        }
    }
}
