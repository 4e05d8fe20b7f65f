/*
 * A collection of materials that creates selectors, each taking the list's filter setting and
 * attached to the list as soon as it is made.
 */
using System;
using System.Windows;
using System.Xml.Serialization;
using System.Xml.Schema;
using BraveRex.Common;

namespace BraveRex.Data
{
	[Serializable]
	public class MaterialList : MultiSelectableCollection<Material>
	{
		public MaterialList() : base()
		{
		}

		public MaterialList(bool useClone) : base(useClone)
		{
		}

		/// <summary>
		/// A new selector attached to this list.
		/// </summary>
		public MaterialSelector CreateSelector()
		{
			MaterialSelector selector = new MaterialSelector();
			selector.EnforceFilter = EnforceFilter;
			// Adding the selector raises Add on Selectors, which attaches it and sets its view's
			// source to Items.
			Selectors.Add(selector);
			return selector;
		}
	}
}
