/*
 * Wraps CollectionBase as a list typed to _T, casting stored objects back to _T on read; its
 * change hooks are empty, so adds, inserts, removes and sets reach the inner list unchecked.
 */
using System;
using System.Collections;

namespace BraveRex.OldControls {
	public class EC3Collection<_T> : CollectionBase {
		public EC3Collection() : base() { }

		/// <summary>
		/// Copies the other collection's items in index order into a new, separate list.
		/// </summary>
		public EC3Collection(EC3Collection<_T> Col) : base() {
			for (int i = 0; i < Col.Count; i++) {
				Add(Col[i]);
			}
		}

		public _T this[int index] { get { return (_T)(List[index]); } set { List[index] = value; } }

		public int Add(_T value) { return (List.Add(value)); }
		public int IndexOf(_T value) { return (List.IndexOf(value)); }
		public void Insert(int index, _T value) { if (index > List.Count) { Capacity = index; }; List.Insert(index, value); }
		public void Remove(_T value) { List.Remove(value); }
		public Boolean Contains(_T value) { return (List.Contains(value)); }

		protected override void OnInsert(int index, Object value) { }
		protected override void OnRemove(int index, Object value) { }
		protected override void OnSet(int index, Object oldValue, Object newValue) { }
		/// <summary>
		/// The empty override replaces the base null check, so null items can be stored.
		/// </summary>
		protected override void OnValidate(Object value) { }

	}
}
