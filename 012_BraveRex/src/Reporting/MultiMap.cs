/*
 * Groups values into per-key lists kept in key order; reading an unknown key through the indexer
 * stores an empty list for it.
 */
using System.Collections;
using System.Collections.Generic;

namespace BraveRex.Reporting
{
	public class MultiMap<K, V>:IEnumerable<List<V>>
	{
		SortedList<K, List<V>> values = new SortedList<K, List<V>>();

		/// <summary>
		/// Returns the stored list itself, so later changes to it show in the map.
		/// </summary>
		public List<V> Add(K key, V value)
		{
			List<V> values;
			if( this.values.TryGetValue(key, out values) )
				values.Add(value);
			else
				this.values[key] = values = new List<V> { value };
			
			return values;
		}

		/// <summary>
		/// A new key gets a copy of the given values, so the caller's list is not shared.
		/// </summary>
		public List<V> Add(K key, List<V> values)
		{
			List<V> list;
			if( this.values.TryGetValue(key, out list) )
				list.AddRange(values);
			else
				list = this.values[key] = new List<V>(values);

			return list;
		}

		public IEnumerable<K> Keys
		{
			get { return values.Keys; }
		}

		public List<V> this[K key]
		{
			get
			{
				List<V> rval;
				if( values.TryGetValue(key, out rval) == false )
					values[key] = rval = new List<V>();

				return rval;
			}
		}

		public IEnumerator<List<V>> GetEnumerator()
		{
			foreach( K key in Keys )
				yield return values[key];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Clear()
		{
			// Lists handed out earlier are emptied too, not just detached.
			foreach( var key in Keys )
				values[key].Clear();

			values.Clear();
		}

		public bool HasKey(K key)
		{
			// Unlike the indexer, this adds no key.
			return values.TryGetValue(key, out _);
		}
	}
}
