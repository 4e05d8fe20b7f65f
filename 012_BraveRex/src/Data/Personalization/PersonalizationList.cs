/*
 * Describes a change to a personalization entry's placement, alignment or position, and defines a
 * sorted list of named personalization items. Each ItemChangedEventArgs constructor records one
 * changing value as an old/new pair and copies the other two into both old and new, so only the
 * changed value differs. IsPositionChanged compares those pairs, and Name is set separately after
 * construction.
 */
using System;
using System.Runtime.CompilerServices;

namespace BraveRex.Data.Personalization
{
	public class ItemChangedEventArgs : EventArgs
	{
		private Location oldPlacement;
		private Location newPlacement;
		private Alignment oldAlign;
		private Alignment newAlign;
		private int oldPosition;
		private int newPosition;
		private object item;
		private string name;

		/// <summary>
		/// Records an item without movement: each old value equals its new value, and the non-null
		/// item makes IsPositionChanged report false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemChangedEventArgs(object item, Location placement, Alignment align, int position)
		{
			this.item = item;
			oldPlacement = newPlacement = placement;
			oldAlign = newAlign = align;
			oldPosition = newPosition = position;
		}

		/// <summary>
		/// Placement change with item left null; with two Locations first this overload is chosen,
		/// with two Alignments first the next one is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemChangedEventArgs(Location oldPlacement, Location newPlacement, Alignment align, int position)
		{
			this.oldPlacement = oldPlacement;
			this.newPlacement = newPlacement;
			oldAlign = newAlign = align;
			oldPosition = newPosition = position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemChangedEventArgs(Alignment oldAlign, Alignment newAlign, Location placement, int position)
		{
			oldPlacement = newPlacement = placement;
			this.oldAlign = oldAlign;
			this.newAlign = newAlign;
			oldPosition = newPosition = position;
		}

		/// <summary>
		/// For example old 2 and new 5 with unchanged placement and alignment make
		/// IsPositionChanged return true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemChangedEventArgs(int oldPosition, int newPosition, Location placement, Alignment align)
		{
			oldPlacement = newPlacement = placement;
			oldAlign = newAlign = align;
			this.oldPosition = oldPosition;
			this.newPosition = newPosition;
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				name = value;
			}
		}

		public object Item
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return item;
			}
		}

		public Location OldPlacement
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldPlacement;
			}
		}

		public Location NewPlacement
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return newPlacement;
			}
		}

		public Alignment OldAlign
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldAlign;
			}
		}

		public Alignment NewAlign
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return newAlign;
			}
		}

		public int OldPosition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldPosition;
			}
		}

		public int NewPosition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return newPosition;
			}
		}

		/// <summary>
		/// False whenever an item was given, otherwise true if placement, alignment or position
		/// differs, checked in that order.
		/// </summary>
		public bool IsPositionChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (item != null)
				{
					return false;
				}
				if (newPlacement != oldPlacement)
				{
					return true;
				}
				if (newAlign != oldAlign)
				{
					return true;
				}
				return newPosition != oldPosition;
			}
		}
	}


	/// <summary>
	/// Keys stay in ascending order, each value pairs a name with its item, and Add with an
	/// existing key throws ArgumentException.
	/// </summary>
	public class PersonalizationList : System.Collections.Generic.SortedList<int, System.Collections.Generic.KeyValuePair<string, PersonalizationItem>>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PersonalizationList()
		{
		}
	}
}
