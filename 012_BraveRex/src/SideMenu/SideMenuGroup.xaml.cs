using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace BraveRex.SideMenu
{
   /// <summary>
   /// Interaction logic for SideMenuGroup.xaml
   /// </summary>
   public partial class SideMenuGroup : UserControl
   {
      #region Attributes

      private Enum type;
      private int[] projectIndices;

      #endregion Attributes

      /// <summary>
      /// Creates and inicialices new instance of the object
      /// </summary>
      public SideMenuGroup()
      {
         // A new group has no associated type and an empty project list, so it is not filtered by
         // project until indices are assigned.
         type      = null;
         projectIndices = new int[0];
         this.InitializeComponent();
      }
      /// <summary>
      ///  Gets a SideMenuControl
      /// </summary>
      public SideMenuControl ParentMenu
      {
         get
         {
            // The visual chain is walked upward through logical parents until a SideMenuControl is
            // found. A group that is not yet placed inside such a menu yields null, so callers
            // must check for it.
            FrameworkElement feParent = this.Parent as FrameworkElement;
            while (feParent != null)
            {
               SideMenuControl sideMenu = feParent as SideMenuControl;
               if (sideMenu != null)
               {
                  return sideMenu;
               }
               feParent = feParent.Parent as FrameworkElement;
            }
            return null;
         }
      }
      /// <summary>
      /// Gets and sets the desired type
      /// </summary>
      public Enum AssosiatedType
      {
         get { return this.type; }
         set { this.type = value; }
      }
      /// <summary>
      ///  Gets or sets the inner SideMenuItem that is used as header
      /// </summary>
      public SideMenuItem Header
      {
         get { return this.header; }
         set { this.header = value; }
      }
      /// <summary>
      /// Gets or sets the inner Expander
      /// </summary>
      public Expander Expander
      {
         get { return this.expander; }
         set { this.expander = value; }
      }
      /// <summary>
      /// Gets or sets the property IsExpanded of the inner Expander
      /// </summary>
      public bool IsExpanded
      {
         get { return this.expander.IsExpanded; }
         set { this.expander.IsExpanded = value; }
      }
      /// <summary>
      /// Gets a reference to the selected menu item
      /// </summary>
      public SideMenuItem SelectedItem
      {
         get
         {
            SideMenuItem selectedItem = null;
            // Only the first selected item in panel order is reported. The result is null when the
            // panel is empty or nothing is selected.
            foreach (UIElement uie in panel.Children)
            {  // Try to assing to selectedItem
               SideMenuItem menuItem;
               if ((menuItem = uie as SideMenuItem) != null && menuItem.IsSelected)
               {
                  selectedItem = menuItem;
                  break;
               }
            }
            // May be null
            return selectedItem;
         }
      }
      /// <summary>
      /// Gets the index of the given item in the group
      /// </summary>
      public int this[SideMenuItem item]
      {
         get
         {
            if (item != null)
            {
               // The index starts at -1 and is raised before it is compared, so the first
               // SideMenuItem gets 0. Children of other types are skipped, so the result is a
               // position among menu items and not among panel children.
               int index = -1;
               foreach (UIElement uie in panel.Children)
               {
                  SideMenuItem menuItem;
                  if ((menuItem = uie as SideMenuItem) != null)
                  {  // Only menu items are counted
                     ++index;
                     if (item == menuItem)
                     {
                        return index;
                     }
                  }
               }
            }
            return -1;
         }
      }
      /// <summary>
      /// Gets a the SideMenuItem object stored in the
      /// given position
      /// </summary>
      public SideMenuItem this[int index]
      {
         get
         {
            if (index >= 0)
            {
               foreach (UIElement uie in panel.Children)
               {
                  SideMenuItem menuItem;
                  // The post-decrement counts down through the menu items only, so index 0 returns
                  // the first SideMenuItem. A negative index or one past the last item returns
                  // null.
                  if ((menuItem = uie as SideMenuItem) != null &&
                           // The desired item
                           index-- == 0)
                  {
                     return menuItem;
                  }
               }
            }
            // An invalid element for this scope
            return null;
         }
      }
      /// <summary>
      /// Gets or sets a reference to projects indices
      /// </summary>
      public int[] ProjectIndices
      {
         get
         {
            return this.projectIndices;
         }
         set
         {
            // A null array is ignored and the previous indices stay in place, so ProjectIndices
            // never returns null.
            if (value == null)
            {
               return;
            }
            this.projectIndices = value;
            SideMenuControl sideMenu = this.ParentMenu;
            // Filtering applies only when the group sits inside a SideMenuControl, a project
            // selection mode other than TypeNone is active, and this is not the menu's first
            // group. Otherwise the new indices are stored but the visibility is left as it is.
            if (sideMenu != null &&
                sideMenu.ProjectSelector != SideMenuControl.ProjectSelection.TypeNone &&
                !object.ReferenceEquals(this, sideMenu.FirstGroup))
            {  // The first group is not filtered by project
               this.Visibility = this.GetVisibilityByProjectIndex(sideMenu.ProjectIndex);
            }
         }
      }
      /// <summary>
      /// Returns the visibility of the instance object according the given project index
      /// </summary>
      /// <param name="projectIndex">The current project interface index</param>
      /// <returns>Visibility value</returns>
      public Visibility GetVisibilityByProjectIndex(int projectIndex)
      {
         Visibility visibility;
         // An empty index list means the group is not tied to any project, so the current
         // visibility is returned unchanged rather than a computed one.
         if (this.projectIndices.Length == 0)
         {  // No project specific case, the current visibility stays
            return this.Visibility;
         }
         // Starting by the last item
         int scanner = this.projectIndices.Length;
         visibility = System.Windows.Visibility.Collapsed;
         // The group is visible when the project index appears anywhere in the list. For example,
         // indices {3, 7} with project 7 give Visible, and with project 5 give Collapsed.
         while (--scanner >= 0)
         {
            if (this.projectIndices[scanner] == projectIndex)
            {  // Item needed
               visibility = System.Windows.Visibility.Visible;
               break;
            }
         }
         return visibility;
      }
      /// <summary>
      /// Gets or sets the separator´s visibility
      /// </summary>
      public Visibility SeparatorVisibility
      {
         get
         {
            return this.separator.Visibility;
         }
         set
         {
            this.separator.Visibility = value;
         }
      }
      /// <summary>
      /// Inserts the given menu item as a sub item of the group
      /// </summary>
      /// <param name="menuItem">SideMenuItem object</param>
      public void InsertMenuItem(SideMenuItem menuItem)
      {
         if (menuItem == null)
         {
            return;
         }
         // Items inserted here are always marked as not being sub items, whatever value they
         // carried before.
         menuItem.IsSubItem = false;
         // Half the current child count is used as the name suffix, so with four children in the
         // panel the new item gets the name of the group followed by "item2". No name is set when
         // the group itself has none.
         int insertionIndex = this.panel.Children.Count / 2;
         if (!string.IsNullOrEmpty(this.Name))
         {
            menuItem.Name = this.Name + "item" + insertionIndex;
         }
         // Add to visual stack
         panel.Children.Add(menuItem);
         if (menuItem.IsSelected)
         {  // Only the inserted item keeps the selection
            // The inserted item is already in the panel at this point, so the lookup returns the
            // first selected item in panel order. That may be an earlier item, which is then
            // cleared so that the new item is the only selected one.
            SideMenuItem selectedItem = this.SelectedItem;
            if (selectedItem != menuItem)
            {
               selectedItem.IsSelected = false;
            }
         }
      }
      /// <summary>
      /// Assign visibility to the group´s items, the given one gets the opposite
      /// </summary>
      /// <param name="visibility">Desired visibility</param>
      /// <param name="exceptionItem">Item that gets the opposite visibility</param>
      /// <param name="maxItems">Number of items affected, negative for all</param>
      public void SetSubItemsVisibility(
         Visibility visibility, SideMenuItem exceptionItem,
         int maxItems = -1)
      {
         // Only Visible maps to Collapsed. Both Collapsed and Hidden map to Visible, so Hidden is
         // never produced as the opposite value.
         Visibility oppositeVisibility =
            visibility == System.Windows.Visibility.Visible ?
               System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
         int count = 0;
         foreach (UIElement uie in panel.Children)
         {
            SideMenuItem menuItem;
            if ((menuItem = uie as SideMenuItem) != null)
            {
               // A negative maxItems applies the rule to every item. Otherwise only the first
               // maxItems menu items follow it; for example, with maxItems 2 the third item and
               // every later one are forced to Visible.
               if (maxItems >= 0 && count >= maxItems)
               {  // Items beyond the limit are shown
                  menuItem.Visibility = System.Windows.Visibility.Visible;
               }
               else
               {  // Apply visibility
                  // When exceptionItem is null or not in the group, every counted item simply gets
                  // the requested visibility.
                  menuItem.Visibility = 
                     menuItem == exceptionItem ? 
                        oppositeVisibility : visibility;
               }
               ++count;
            }
         }
      }
      /// <summary>
      /// Allows set the menu item´s visibility, the given index gets the opposite
      /// </summary>
      /// <param name="visibility">Desired visibility</param>
      /// <param name="index">Index that gets the opposite visibility</param>
      /// <param name="maxItems">Number of items affected, negative for all</param>
      public void SetSubItemsVisibility(
         Visibility visibility, int index, int maxItems = -1)
      {
         Visibility oppositeVisibility =
            visibility == System.Windows.Visibility.Visible ?
               System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
         int scanner = 0;
         foreach (UIElement uie in panel.Children)
         {
            SideMenuItem menuItem;
            if ((menuItem = uie as SideMenuItem) != null)
            {
               if (maxItems >= 0 && scanner >= maxItems)
               {  // Items beyond the limit are shown
                  menuItem.Visibility = System.Windows.Visibility.Visible;
               }
               else if (scanner == index)
               {
                  menuItem.Visibility = oppositeVisibility;
               }
               else
               {  // Apply visibility
                  menuItem.Visibility = visibility;
               }
               ++scanner;
            }
         }
      }
      /// <summary>
      /// Sets the second group items visibility according
      /// the given project index
      /// </summary>
      /// <param name="visibility">Desired visibility</param>
      /// <param name="index">Project index</param>
      public void SetSubItemsVisibilityForSecondGroup(
         Visibility visibility, int index)
      {
         int scanner = 0;
         foreach (UIElement uie in panel.Children)
         {
            SideMenuItem menuItem;
            if ((menuItem = uie as SideMenuItem) != null)
            {  // A valid menu item
               // The project index selects the layout. At 10 or above the items at positions 2 and
               // 4 are collapsed; below 10 only the item at position 1 is. Every other item is
               // made visible, whatever value is passed as visibility.
               if (index >= 10)
               {  // Third and fifth items hidden
                  menuItem.Visibility = scanner != 2 && scanner != 4 ?
                     System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
               }
               else
               {  // Second item hidden
                  menuItem.Visibility = scanner != 1 ?
                     System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
               }
               ++scanner;
            }
         }
      }
      /// <summary>
      /// Sets the third group items visibility according
      /// the given project index
      /// </summary>
      /// <param name="visibility">Desired visibility</param>
      /// <param name="index">Project index</param>
      public void SetSubItemsVisibilityForThirdGroup(
         Visibility visibility, int index)
      {
         int scanner = 0;
         foreach (UIElement uie in panel.Children)
         {
            SideMenuItem menuItem;
            if ((menuItem = uie as SideMenuItem) != null)
            {  // A valid menu item
               // The threshold mirrors the second group: at 9 or below every item is visible, and
               // from 10 up the items at positions 0 and 1 are collapsed.
               if (index <= 9)
               {  // All items visible
                  menuItem.Visibility = System.Windows.Visibility.Visible;
               }
               else
               {  // First two items hidden
                  menuItem.Visibility = scanner >= 2 ?
                     System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
               }
               ++scanner;
            }
         }
      }

      // Routine to expand user control horizontally
      void ExpandContentPresenter(object sender, RoutedEventArgs e)
      {
         ContentPresenter cp = sender as ContentPresenter;
         if (cp != null)
         {
            // The header template's presenter is hosted inside the Expander's own header
            // presenter. Stretching that outer presenter lets the header item fill the full width
            // of the menu instead of sizing to its content.
            ContentPresenter parent = cp.TemplatedParent as ContentPresenter;
            if (parent != null)
            {
               parent.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            }
         }
      }
   }
}
