/*
 * Empty serializable subclass of BaseData that adds no members.
 */
using BraveRex.Data;
using System;

namespace EC7.Models {
  [Serializable()]
  public class ModelBase : BaseData {
  }
}
