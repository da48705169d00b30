using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
    /// <summary>
    /// Represents a contextual-dependent glyph items.
    /// Items are like a string, and the index represents the order user uses.
    /// </summary>
    internal class c_cs : IEnumerable<c_cr>
    {
        /// <summary>
        /// Glyphs are kept in the order they were added, and indexes follow that order.
        /// </summary>
        private readonly List<c_cr> items;

        /// <summary>
        /// Initialize a new instance of the <see cref="c_cs"/> class.
        /// </summary>
        public c_cs()
        {
            items = new List<c_cr>();
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="c_cs"/> class.
        /// </summary>
        /// <param name="capacity">The initial capacity of the collection.</param>
        public c_cs(int capacity)
        {
            items = new List<c_cr>(capacity);
        }

        /// <summary>
        /// Gets a displaying glyph at a specified location.
        /// </summary>
        /// <param name="index">Index in the order array user uses.</param>
        public c_cr this[int index]
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count - 1.
            get { return items[index]; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Adds the specified glyph.
        /// </summary>
        public void c_c2a74cd5(c_cr item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Adds the specified glyph form.
        /// </summary>
        public void c_c2a74cd5(ushort glyph, c_cq form)
        {
            items.Add(new c_cr(glyph, form));
        }

        public void c_c2a74cd5(ushort glyph)
        {
            items.Add(new c_cr(glyph));
        }

        /// <summary>
        /// Adds the specified glyph collection.
        /// </summary>
        public void c_a21b74b3(IEnumerable<ushort> glyphIds)
        {
            // Each id gets the form set by the single-argument c_cr constructor.
            foreach (var glyph in glyphIds)
                c_c2a74cd5(glyph);
        }

        public void c_a21b74b3(IEnumerable<c_cr> glyphs)
        {
            items.AddRange(glyphs);
        }

        public c_cq c_2c1897ea(int index)
        {
            return items[index].Form;
        }

        public IEnumerator<c_cr> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // An empty collection gives an empty string. Otherwise items are joined by single
            // spaces, with no trailing space.
            if (items.Count == 0)
                return sb.ToString();

            sb.Append(items[0]);
            for (int i=1; i<items.Count; i++)
            {
                sb.Append(" ");
                sb.Append(items[i]);
            }

            return sb.ToString();
        }
    }
}
