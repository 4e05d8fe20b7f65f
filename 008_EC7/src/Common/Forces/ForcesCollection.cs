/*
 * Holds an ordered list of force pairs, forwards each pair's change notification as a
 * collection-level event, and saves and restores the list through the serialization helpers under
 * a single key. Pairs added through Add or restored by deserialization get the forwarding handler
 * attached, so listeners of the collection hear about edits made inside those pairs.
 */
namespace EC7.Common.Forces
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using BIMCommonUtils;
	using BIMCommonUtils.ReportingServices;

  /// <summary>
  /// Represents a serializable list of force pairs
  /// </summary>
  [Serializable]
	public class ForcesPairCollection : IListChange<ForcesPair>, ISerializable, IEnumerable<ForcesPair>
	{
    public delegate void CollectionItemChanged(ForcesPair item, String property, int index);

    public event CollectionItemChanged OnCollectionItemChanged;

    List<ForcesPair> items;

    public ForcesPairCollection()
    {
      items = new List<ForcesPair>();
    }

	  public ForcesPairCollection(SerializationInfo info, StreamingContext context)
		{
		  items = new List<ForcesPair>();
		  // The key must match the one written in GetObjectData; handlers are attached below so
		  // restored pairs forward their changes just like added ones.
		  Utils.Deserialize(info, context, "ForcesCollection", items);

	    foreach (var forcesPair in items)
	    {
        forcesPair.OnItemChanged += OnItemChangedHandler;
	    }
		}

    private void OnItemChangedHandler(ForcesPair item, String property, int index)
    {
      // With no listener subscribed, the change notification is simply dropped.
      if (OnCollectionItemChanged != null)
        OnCollectionItemChanged(item, property, index);
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
      Utils.Serialize(info, context, "ForcesCollection", items);
		}
		
    public ForcesPair this[int key]
    {
      get { return items[key]; }
      set { items[key] = value; }
    }

    public void PrepareReportParameters(IParserParameters parser, String paramer)
    {
      // Each pair receives the same parser and parameter name, in list order.
      foreach (ForcesPair item in items)
        item.PrepareReportParameters(parser, paramer);
    }

    public void Clear()
    {
      items.Clear();
    }

    public void Add(ForcesPair pair)
    {
      items.Add(pair);
      // Subscribing here routes this pair's changes through OnItemChangedHandler to the
      // collection's own event.
      pair.OnItemChanged += OnItemChangedHandler;
    }

    public IEnumerator<ForcesPair> GetEnumerator()
    {
      return items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return items.GetEnumerator();
    }
	}
}
