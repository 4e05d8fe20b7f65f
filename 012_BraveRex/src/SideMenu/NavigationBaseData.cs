/*
 * Abstract base class whose subclasses must each supply a read-only navigation method string.
 */
using System.Windows;
using System.Windows.Controls;

using BraveRex.Common;

namespace BraveRex.SideMenu
{
	public abstract class NavigationBaseData
	{
		public abstract string NavigationMethod { get; }
	}
}
