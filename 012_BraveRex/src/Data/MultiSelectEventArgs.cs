/*
 * Carries a MultiSelectableCollection of BaseData-derived items as event data; Items is a plain
 * read-write field that starts null.
 */
using System;
using System.Runtime.CompilerServices;
using BraveRex.Data;

namespace BraveRex.Data
{
	public class MultiSelectEventArgs<T> : EventArgs where T : BaseData, new()
	{
		private MultiSelectableCollection<T> items;

		public MultiSelectableCollection<T> Items
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return items;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				items = value;
			}
		}
	}
}
