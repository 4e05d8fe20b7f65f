/*
 * A multi-selectable collection of Section objects that turns off filter enforcement in both
 * constructors.
 */
using System.Xml.Serialization;
using System;

namespace BraveRex.Data
{
	[Serializable]
	public class SectionList : MultiSelectableCollection<Section>
	{
		public SectionList() : base() { this.EnforceFilter = false; }
		public SectionList(Boolean useClone) : base(useClone) { this.EnforceFilter = false; }
	}
}
