/*
 * Holds an ordered list of StemElement items for one FooterOrHeader owner, plus a SnapPoint
 * position. Elements enter by being built through StemElement factories that receive this column,
 * or by appending or inserting existing ones. Each add method returns the new element's index.
 * Lookups scan the list from the start.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace BraveRex.Reporting.rTextSharp
{

  public class ColumnElement : System.Collections.Generic.IEnumerable<StemElement>
  {

    private List<StemElement> elements;
    private PointF snapPoint;
    private FooterOrHeader owner;

    public IEnumerator<StemElement> GetEnumerator()
    {
      // Iterates the live list, so adding or removing elements during a foreach makes List throw.
      foreach (StemElement element in elements)
      {
        yield return element;
      }
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    public StemElement this[int i]
    {
      get
      {
        return elements[i];
      }
      set
      {
        elements[i] = value;
      }
    }
    public int Count
    {
      get
      {
        return elements.Count;
      }
    }

    public ColumnElement(FooterOrHeader owner)
    {
      elements = new List<StemElement>();
      this.owner = owner;
    }

    public PointF SnapPoint
    {
      get
      {
        return snapPoint;
      }
      set
      {
        snapPoint = value;
      }
    }
    public FooterOrHeader Owner
    {
      get
      {
        return owner;
      }
    }
    public int AddText(string controlMark, string text)
    {
      StemElement element;
      // The factory gets this column, so the new element is tied to it. The index is Count-1 after
      // appending, so the third element added returns 2.
      element = StemElement.CreateTextElement(this, controlMark, text);
      elements.Add(element);
      return elements.Count - 1;
    }
    public int AddImage(string controlMark, string path)
    {
      StemElement element;
      element = StemElement.CreateImageElement(this, controlMark, path);
      elements.Add(element);
      return elements.Count - 1;
    }
    public int AddElement(StemElement element)
    {
      elements.Add(element);
      return elements.Count - 1;
    }
    public int InsertElement(int pos, StemElement element)
    {
      // Positions are clamped rather than rejected. For example, -2 becomes 0, and pos 7 with 3
      // elements appends and returns 3.
      if (pos < 0)
        pos = 0;
      int repos;
      if (pos >= elements.Count)
      {
        elements.Add(element);
        repos = elements.Count - 1;
      }
      else
      {
        elements.Insert(pos, element);
        repos = pos;
      }
      return repos;
    }
    public int GetElementPositionByControlMark(string controlMark)
    {
      // The first match wins, so later elements with the same control mark are not found here. An
      // empty list or no match gives -1.
      int Result = 0;
      int i;
      Result = -1;
      for (i = 0; i <= elements.Count - 1; i++)
      {
        if (elements[i].ControlMark == controlMark)
        {
          Result = i;
          break;
        }
      }
      return Result;
    }

    public int MyNumberIs()
    {
      int Result=-1;
      // Finds this column's index among the owner's entries, or -1 if the owner does not hold it.
      for(Int32 n=0; n<=owner.Count-1; n++)
      {
        if(owner[n]==this)
        {
          Result=n;
          break;
        }
      }
      return Result;
    }
    public void Clear()
    {
      elements.Clear();
    }
    public StemElement EraseElement(int pos)
    {
      var Result = default(StemElement);
      // Unlike InsertElement, pos is not clamped. An out-of-range pos throws here, before anything
      // is removed.
      Result = elements[pos];
      elements.RemoveAt(pos);
      return Result;
    }
    public enum Alignment
    {
      aTop=0,
      aBottom=1
    }
  }
}
