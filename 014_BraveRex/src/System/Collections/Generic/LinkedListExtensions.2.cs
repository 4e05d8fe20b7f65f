#region Using Directives

using System.Runtime.CompilerServices;

#endregion

// ReSharper disable once CheckNamespace
namespace System.Collections.Generic
{
	/// <summary>Provides some helpful <see cref="T:System.Collections.Generic.LinkedList`1"/> extensions.</summary>
	public static class LinkedListExtensions
	{
		/// <summary>Finds the next node from a given node that contains a specified value.</summary>
		/// <param name="list">The list to enumerate.</param>
		/// <param name="node">
		///     The node from which to start searching; if <see langword="null"/> the search is started from the first node in the <see cref="T:System.Collections.Generic.LinkedList`1"/>.
		/// </param>
		/// <param name="value">The value to locate in the <see cref="T:System.Collections.Generic.LinkedList`1"/>. The value can be <see langword="null"/> for reference types.</param>
		/// <returns>
		///     The <see cref="T:System.Collections.Generic.LinkedListNode`1"/> that contains the value; if the value is not found, starting from the specified node or first node, returns <see langword="null"/>.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LinkedListNode<T> FindNext<T>(this LinkedList<T> list, LinkedListNode<T> node, T value)
		{
			// A null start node means searching the whole list from the head, delegated to
			// LinkedList.Find.
			if (node == null)
				return list.Find(value);

			// The node must belong to this list; otherwise following Next would walk a different
			// list.
			if (list != node.List)
				throw new ArgumentException(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(146));

			EqualityComparer<T> a = EqualityComparer<T>.Default;
			// The search begins after the given node, so the node itself is never returned even
			// when it holds the value.
			node = node.Next;
			for (; node != null; node = node.Next)
			{
				// The cast to object lets a null value be tested for any T; for value types this
				// check is always true.
				if ((object)value != null)
				{
					// The default comparer is used, so IEquatable or overridden Equals on T
					// decides the match.
					if (a.Equals(node.Value, value))
						return node;
				}
				else if ((object)node.Value == null)
				{
					return node;
				}
			}
			// Also reached when the given node is the last one.
			return null;
		}

		/// <summary>Finds the previous node from a given node that contains a specified value.</summary>
		/// <param name="list">The list to enumerate.</param>
		/// <param name="node">
		///     The node from which to start searching; if <see langword="null"/> the search is started from the last node in the <see cref="T:System.Collections.Generic.LinkedList`1"/>.
		/// </param>
		/// <param name="value">The value to locate in the <see cref="T:System.Collections.Generic.LinkedList`1"/>. The value can be <see langword="null"/> for reference types.</param>
		/// <returns>
		///     The <see cref="T:System.Collections.Generic.LinkedListNode`1"/> that contains the value; if the value is not found, starting from the specified node or last node, returns <see langword="null"/>.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LinkedListNode<T> FindPrevious<T>(this LinkedList<T> list, LinkedListNode<T> node, T value)
		{
			// A null start node means searching the whole list from the tail, delegated to
			// LinkedList.FindLast.
			if (node == null)
				return list.FindLast(value);

			// Rejects a node from another list so the backward walk stays within this list.
			if (list != node.List)
				throw new ArgumentException(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(232));

			EqualityComparer<T> a = EqualityComparer<T>.Default;
			// The search begins before the given node and moves toward the head, excluding the
			// node itself.
			node = node.Previous;
			for (; node != null; node = node.Previous)
			{
				if ((object)value != null)
				{
					if (a.Equals(node.Value, value))
						return node;
				}
				else if ((object)node.Value == null)
				{
					return node;
				}
			}
			// Also reached when the given node is the first one.
			return null;
		}
	}
}
