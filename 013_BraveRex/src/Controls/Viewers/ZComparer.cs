/*
 * Sorts entity viewers by their model's Count, largest first.
 */
using System.Collections.Generic;

namespace BraveRex.Controls.Viewers
{
	class ZComparer : IComparer<EntityViewer>
	{
		public int Compare(EntityViewer e, EntityViewer o)
		{
			// A null viewer or model compares as equal to anything.
			if (e == null) return 0;
			if (o == null) return 0;
			if (e.Model == null) return 0;
			if (o.Model == null) return 0;
			return o.Model.Count - e.Model.Count;
		}
	}
}
