/*
 * Searches a linked list forward or backward for a value, resuming from a given node instead of an
 * end; a null node falls back to the list's own Find or FindLast. Both methods compare with the
 * default equality comparer and match a null value only against null node values.
 */
using System.Runtime.CompilerServices;

// ReSharper disable CheckNamespace

namespace System.Collections.Generic
// ReSharper restore CheckNamespace
{
	public static class LinkedListExtensions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LinkedListNode<T> FindNext<T>(this LinkedList<T> list, LinkedListNode<T> node, T value)
		{
			if (node == null)
			{
				// Begin at the start of the list.
				return list.Find(value);
			}

			// A node from another list, or one already removed (its List is null), throws
			// ArgumentException.
			if (ReferenceEquals(list, node.List))
			{
				// Start after this node.
				EqualityComparer<T> comparer = EqualityComparer<T>.Default;
				// Starting at node.Next skips the given node, so feeding each result back in steps
				// through every match; in a, b, a, passing the first node returns the third.
				for (node = node.Next; node != null; node = node.Next)
				{
					if (value != null)
					{
						if (comparer.Equals(node.Value, value))
						{
							return node;
						}
					}
					else if (node.Value == null)
					{
						return node;
					}
				}

				return null;
			}
			else
			{
				throw new ArgumentException("node");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LinkedListNode<T> FindPrevious<T>(this LinkedList<T> list, LinkedListNode<T> node, T value)
		{
			if (node == null)
			{
				// Begin at the end of the list.
				return list.FindLast(value);
			}

			if (ReferenceEquals(list, node.List))
			{
				// Start before this node.
				EqualityComparer<T> comparer = EqualityComparer<T>.Default;
				// Walking Previous likewise skips the given node and returns null after passing
				// the head.
				for (node = node.Previous; node != null; node = node.Previous)
				{
					if (value != null)
					{
						if (comparer.Equals(node.Value, value))
						{
							return node;
						}
					}
					else if (node.Value == null)
					{
						return node;
					}
				}

				return null;
			}
			else
			{
				throw new ArgumentException("node");
			}
		}
	}
}
