using System.Collections.Generic;
using ComponentPro.PdfInspector.LegacyProtectedStreamManager;

namespace ComponentPro.PdfInspector.Private.PostScript.Parser
{
	/// <summary>
	/// The operand stack of a charstring: taken from the bottom (Shift) by the operators that read
	/// their arguments in order, from the top (Pop) by the others.
	/// </summary>
	internal class Operands
	{
		private readonly List<int> values = new List<int>();

		public int Count
		{
			get { return values.Count; }
		}

		public void Push(int value)
		{
			values.Add(value);
		}

		/// <summary>Pushes an operand as read (sbyte, short, int or real, a real truncated).</summary>
		public void Push(object value)
		{
			int number;
			c_cl.c_a54a047b(value, out number);
			values.Add(number);
		}

		public void PushAll(IEnumerable<int> items)
		{
			values.AddRange(items);
		}

		public int Shift()
		{
			if (values.Count == 0)
			{
				return 0;
			}
			int first = values[0];
			values.RemoveAt(0);
			return first;
		}

		public int Pop()
		{
			if (values.Count == 0)
			{
				return 0;
			}
			int last = values[values.Count - 1];
			values.RemoveAt(values.Count - 1);
			return last;
		}

		/// <summary>Takes every value, bottom first.</summary>
		public int[] PopAll()
		{
			int[] all = values.ToArray();
			values.Clear();
			return all;
		}

		public void Clear()
		{
			values.Clear();
		}
	}

	/// <summary>
	/// Reads the bytes of charstring or DICT data (the font code's reader under the named API).
	/// </summary>
	internal class T1BinaryReader : c_q
	{
		public T1BinaryReader(byte[] data) : base(data)
		{
		}

		public byte ReadByte()
		{
			return c_19bbef13();
		}

		public byte PeekByte(int offset)
		{
			return c_8ae6c181(offset);
		}
	}
}
