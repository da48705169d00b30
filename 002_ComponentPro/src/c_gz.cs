/*
 * Collection, bit and text helpers, among them a lazy walk over c_gw nodes that yields each node
 * of type T and descends into children through c_27718260. GetEnumerator hands out the iterator
 * itself only when it is still unstarted on its creating thread, otherwise a fresh copy, and
 * disposal closes whichever enumerators are open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ComponentPro.Drawing;

internal static partial class c_gz
{
	/// <summary>
	/// States: 0 opens the node enumerator, 1 walks top-level nodes, 2 follows yielding a T node
	/// whose children come next, 3 walks a child sequence, 4 follows yielding a child, -1 is done.
	/// Only T nodes are yielded themselves, but children of every node are visited.
	/// </summary>
	private sealed class DescendantIterator<T> : IEnumerable<T>, IEnumerable, IEnumerator<T>, IEnumerator, IDisposable where T : c_gw
	{
		private T current;

		private int state;

		private int initialThreadId;

		public IEnumerable<c_gw> nodes;

		public IEnumerable<c_gw> nodesSource;

		public c_gw node;

		public c_gw child;

		public IEnumerator<c_gw> nodeEnumerator;

		public IEnumerator<T> childEnumerator;

		[System.Diagnostics.DebuggerHidden]
		IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
		{
			c_gz.DescendantIterator<T> iterator;
			// State -2 marks an unstarted instance; any other caller gets its own copy starting at
			// 0, so separate loops keep separate positions.
			if (Thread.CurrentThread.ManagedThreadId == initialThreadId && state == -2)
			{
				state = 0;
				iterator = this;
			}
			else
			{
				iterator = new DescendantIterator<T>(0);
			}
			iterator.nodes = nodesSource;
			return iterator;
		}

		[System.Diagnostics.DebuggerHidden]
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<T>)this).GetEnumerator();
		}

		bool System.Collections.IEnumerator.MoveNext()
		{
			// Stays false only when an exception escapes, and then the finally block disposes the
			// open enumerators.
			bool completed = false;
			try
			{
				switch (state)
				{
				case 0:
					state = -1;
					nodeEnumerator = nodes.GetEnumerator();
					state = 1;
					break;
				// Resumes after yielding a T node: its children, if any, are walked before the
				// next sibling.
				case 2:
					state = 1;
					if (node.get_HasChildren())
					{
						childEnumerator = c_gz.c_27718260<T>(node.get_Children()).GetEnumerator();
						state = 3;
					}
					break;
				case 4:
					state = 3;
					break;
				default:
					completed = true;
					return false;
				}
				while (true)
				{
					if (state == 3)
					{
						if (childEnumerator.MoveNext())
						{
							child = childEnumerator.Current;
							current = (T)(object)child;
							state = 4;
							completed = true;
							return true;
						}
						FinishChildren();
					}
					if (!nodeEnumerator.MoveNext())
					{
						FinishNodes();
						completed = true;
						return false;
					}
					node = nodeEnumerator.Current;
					if (node is T)
					{
						current = (T)(object)node;
						state = 2;
						completed = true;
						return true;
					}
					if (node.get_HasChildren())
					{
						childEnumerator = c_gz.c_27718260<T>(node.get_Children()).GetEnumerator();
						state = 3;
					}
				}
			}
			finally
			{
				if (!completed)
				{
					((IDisposable)this).Dispose();
				}
			}
		}

		T System.Collections.Generic.IEnumerator<T>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return current;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		void System.Collections.IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Only positive states hold open enumerators; the child one closes first, then the node
		/// one even if the first throws.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			int currentState = state;
			if (currentState > 0)
			{
				try
				{
					switch (state)
					{
					case 3:
					case 4:
						try
						{
							break;
						}
						finally
						{
							FinishChildren();
						}
					}
				}
				finally
				{
					FinishNodes();
				}
			}
		}

		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return current;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public DescendantIterator(int initialState)
		{
			state = initialState;
			initialThreadId = Thread.CurrentThread.ManagedThreadId;
		}

		private void FinishNodes()
		{
			state = -1;
			if (nodeEnumerator != null)
			{
				nodeEnumerator.Dispose();
			}
		}

		private void FinishChildren()
		{
			state = 1;
			if (childEnumerator != null)
			{
				childEnumerator.Dispose();
			}
		}
	}

	/// <summary>
	/// A positive compare(item, key) moves right, negative left; empty input gives null. A miss
	/// returns the element just below the key, clamped to the first: with a comparator positive
	/// when item is below key, items 10, 20, 30 and key 25 end with high 1 and return 20. Count and
	/// ElementAt re-walk non-list sequences at each step.
	/// </summary>
	public static TItem c_9cb6e3f9<TItem, TKey>(this IEnumerable<TItem> items, TKey key, c_er<TItem, TKey> compare) where TItem : class
	{
		if (items.Count() == 0)
		{
			return null;
		}
		return SearchRange(items, 0, items.Count() - 1, key, compare);
	}

	public static Point c_a0be4d8c(this Rect rect)
	{
		return new Point((rect.Right + rect.Left) / 2.0, (rect.Bottom + rect.Top) / 2.0);
	}

	/// <summary>
	/// bit counts from 1 because minus binds tighter than &lt;&lt;: value 4 with bit 3 tests 1
	/// &lt;&lt; 2 and gives true.
	/// </summary>
	public static bool c_a7e71a80(int value, int bit)
	{
		return (value & (1 << bit - 1)) != 0;
	}

	/// <summary>
	/// True for null, empty or all-whitespace text.
	/// </summary>
	public static bool c_76766461(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return true;
		}
		for (int i = 0; i < text.Length; i++)
		{
			if (!char.IsWhiteSpace(text[i]))
			{
				return false;
			}
		}
		return true;
	}

	public static object[] c_e325575b<T>(T[] items)
	{
		object[] result = new object[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			result[i] = items[i];
		}
		return result;
	}

	/// <summary>
	/// Each element is cast to T, so a mismatched element throws InvalidCastException.
	/// </summary>
	public static T[] c_e325575b<T>(object[] items)
	{
		T[] result = new T[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			result[i] = (T)items[i];
		}
		return result;
	}

	private static TItem SearchRange<TItem, TKey>(IEnumerable<TItem> items, int low, int high, TKey key, c_er<TItem, TKey> compare) where TItem : class
	{
		if (high < low)
		{
			return items.ElementAt(Math.Max(0, Math.Min(high, items.Count())));
		}
		int middle = low + (high - low) / 2;
		TItem item = items.ElementAt(middle);
		int comparison = compare(item, key);
		if (comparison == 0)
		{
			return item;
		}
		if (comparison > 0)
		{
			return SearchRange(items, middle + 1, high, key, compare);
		}
		return SearchRange(items, low, middle - 1, key, compare);
	}
}
