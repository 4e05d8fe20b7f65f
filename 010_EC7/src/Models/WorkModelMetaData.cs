using System.Collections.Generic;

namespace EC7.Models
{
    /// <summary>
    /// Which numbered checks of a limit state are switched on. This version has no switch for
    /// them, so every check counts as on unless its number is added to SwitchedOff.
    /// </summary>
    public class LimitStateChecks
    {
        public HashSet<int> SwitchedOff { get; } = new HashSet<int>();

        public bool IsActive(int checkNumber)
        {
            return !SwitchedOff.Contains(checkNumber);
        }
    }

    /// <summary>
    /// The checks of the ultimate limit states the design runs (31 pad bending, 32 twin-column
    /// bending, ...).
    /// </summary>
    public class WorkModelMetaData
    {
        public IList<LimitStateChecks> UltimateLimitStates { get; } = new List<LimitStateChecks> { new LimitStateChecks() };
    }
}
