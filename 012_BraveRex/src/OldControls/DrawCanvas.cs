/*
 * Canvas whose DrawDataUpdate method raises DrawDataUpdated to attached handlers, doing nothing
 * when none are subscribed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BraveRex.OldControls
{
  public class DrawCanvas  :  Canvas  
  {
    public event EventHandler DrawDataUpdated;
    public void DrawDataUpdate()
    {
      if ( DrawDataUpdated == null)
        return;
      DrawDataUpdated(this, new EventArgs());
    }
    public DrawCanvas() : base()
    {
    }
  }
}
