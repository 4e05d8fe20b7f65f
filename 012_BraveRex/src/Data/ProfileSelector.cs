/*
 * Filters a selectable list of Section objects by their Type, calling Refresh whenever the Filter
 * array is replaced.
 */
using System;
using System.Linq;

namespace BraveRex.Data
{
	[Serializable]
	public class ProfileSelector : Selector<Section>
	{
		Int32[] filter;
		[System.Xml.Serialization.XmlIgnore]
		public Int32[] Filter
		{
			get { return filter; }
			set
			{
				filter = value;
				this.Refresh();
			}
		}

		public override bool CheckFilter(object sender, object item)
		{
			bool result = false;

			Section section = item as Section;
			bool found = section != null;
			if (found)
			{
				result = true;
				// A null or empty filter admits every Section; items that are not Sections are
				// always rejected.
				if (filter != null && filter.Length > 0)
					result = filter.Contains(section.Type);
			}

			return result;
		}

		public ProfileSelector()
			: base()
		{
			filter = null;
			this.EnforceFilter = true;
		}
	}
}
