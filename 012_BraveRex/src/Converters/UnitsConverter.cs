/*
 * Keeps the converter's factor as the reciprocal of the shared force factor, so 4 gives 0.25.
 */
using BraveRex.Data ;

namespace BraveRex.Converters
  {
  public class UnitsConverter : DoubleDataToStringConverter
    {
    protected override void M_FactorChange()
      {
      // Skipping zero avoids dividing by zero.
      if ( UnitsHelper.Instance.ForceFactor == 0.0 || UnitsHelper.Instance.ForceFactor == m_BackFactor )
        return ;

      m_Factor = 1.0 / UnitsHelper.Instance.ForceFactor ;
      m_BackFactor = UnitsHelper.Instance.ForceFactor ;
      }
    }
  }
