/*
 * Base class for objects kept in an XML object store: each instance gets a fresh GUID identity,
 * and saving, deleting and searching are passed on to the static XmlDBState. The XML node that an
 * object maps to is left out of both binary and XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace CommonControls.ODBMS
{
  [Serializable]
  public class XmlDBBase : IXmlDBSerializable
  {
    [NonSerialized]
    private XmlNode mNode;
    private Guid mIdentity;

    public XmlDBBase()
    {
      this.mIdentity = Guid.NewGuid();
    }

    public void Delete()
    {
      // Defaults to a non-deep delete.
      this.Delete(false);
    }

    public void Delete(bool deep)
    {
      XmlDBState.Delete(this, deep);
    }

    public void Save()
    {
      // Defaults to persisting data.
      this.Save(true);
    }

    public void Save(bool persistData)
    {
      XmlDBState.SaveObject(this, persistData);
    }

    public static List<DynamicType> Search<DynamicType>(Predicate<DynamicType> searchFunction) where DynamicType : IXmlDBSerializable
    {
      return XmlDBState.Search<DynamicType>(searchFunction);
    }

    public static List<DynamicType> Search<DynamicType>(string query) where DynamicType : IXmlDBSerializable
    {
      return XmlDBState.Search<DynamicType>(query);
    }

    /// <summary>
    /// Runs the full search, then returns the first match in the order XmlDBState gives, or default
    /// (null for reference types) when nothing matches.
    /// </summary>
    public static DynamicType GetSingle<DynamicType>(Predicate<DynamicType> searchFunction) where DynamicType : IXmlDBSerializable
    {
      List<DynamicType> objList = XmlDBState.Search<DynamicType>(searchFunction);
      if (objList.Count > 0)
        return objList[0];
      return default (DynamicType);
    }

    public Guid Identity
    {
      get
      {
        return this.mIdentity;
      }
      set
      {
        this.mIdentity = value;
      }
    }

    [XmlIgnore]
    public XmlNode Node
    {
      get
      {
        return this.mNode;
      }
      set
      {
        this.mNode = value;
      }
    }
  }
}
