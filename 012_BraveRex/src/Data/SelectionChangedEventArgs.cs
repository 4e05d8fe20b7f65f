/*
 * Holds event data for a selection moving from one BaseData-derived item and index to another. The
 * four properties are independent read-write fields; unset ones stay null or zero, and nothing
 * checks that an index matches its item.
 */
using System;
using System.Runtime.CompilerServices;
using BraveRex.Data;

namespace BraveRex.Data
{
	public class SelectionChangedEventArgs<T> : EventArgs where T : BaseData, new()
	{
		private T oldItem;
		private T newItem;
		private int oldIndex;
		private int newIndex;

		public T OldItem
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldItem;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oldItem = value;
			}
		}
		public T NewItem
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return newItem;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				newItem = value;
			}
		}
		/// <summary>
		/// Zero is also the default, so an unset index looks the same as a selection at index zero.
		/// </summary>
		public int OldIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oldIndex = value;
			}
		}
		public int NewIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return newIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				newIndex = value;
			}
		}
	}
}
