/*
 * Represents a CFF dictionary operator by its one or two raw bytes, with an optional default
 * value. It gets value equality and a precomputed hash so operators can serve as lookup keys.
 */
using System.Text;

namespace PdfInspector__7_2_40_234.Cff
{
    internal class CffOperator
    {
        /// <summary>
        /// Marker byte that begins the two-byte operators in CFF dictionaries.
        /// </summary>
        internal const byte Escape = 12;
        private readonly byte[] bytes;
        private readonly object defaultValue;
        private int hashCode;

        public CffOperator(byte value)
        {
            this.bytes = new byte[1];
            this.bytes[0] = value;
            this.ComputeHashCode();
        }

        public CffOperator(byte[] bytes)
        {
            this.bytes = bytes;
            this.ComputeHashCode();
        }

        public CffOperator(byte value, object defaultValue) : this(value)
        {
            this.defaultValue = defaultValue;
        }

        public CffOperator(byte[] bytes, object defaultValue) : this(bytes)
        {
            this.defaultValue = defaultValue;
        }

        public object DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
        }

        /// <summary>
        /// The hash starts at 17 and folds in each byte as hash*23+byte, and it is computed once at
        /// construction. For {12, 2} the steps are 17*23+12=403, then 403*23+2=9271.
        /// </summary>
        private void ComputeHashCode()
        {
            this.hashCode = 17;
            for (int i = 0; i < this.bytes.Length; i++)
            {
                this.hashCode = this.hashCode * 23 + this.bytes[i];
            }
        }

        /// <summary>
        /// Two operators are equal only when the other object is a CffOperator with the same length
        /// and identical bytes, which matches the hash rule.
        /// </summary>
        public override bool Equals(object obj)
        {
            CffOperator other = obj as CffOperator;
            if (other == null || this.bytes.Length != other.bytes.Length)
            {
                return false;
            }
            for (int i = 0; i < this.bytes.Length; i++)
            {
                if (this.bytes[i] != other.bytes[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return this.hashCode;
        }

        /// <summary>
        /// Writes the bytes as space-separated decimal numbers, for example "12 2".
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (int value in this.bytes)
            {
                stringBuilder.Append(value);
                stringBuilder.Append(" ");
            }
            return stringBuilder.ToString().Trim();
        }
    }
}
