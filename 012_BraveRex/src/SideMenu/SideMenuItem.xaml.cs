/*
 * A WPF control for one side-menu entry, showing an icon, a label, a sub-label, a completed marker
 * and a separator, and holding its own selected, completed and selectable flags. It finds its
 * owning SideMenuGroup and SideMenuControl by walking up the Parent chain. Clicks and visibility
 * changes both pass selection through the parent menu's SelectedItem. Project indices decide
 * whether the item shows for the menu's current project. Two nested collections store pages and
 * navigation data and are only created on the first Add.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BraveRex.SideMenu
{
   public partial class SideMenuItem : UserControl
   {
      private bool _isSubItem;
      private bool _isCompleted;
      private bool _isSelected;
      private bool _isSelectable;
      private PageCollection mPageList;
      private NavDataCollection mNavigationDataList;
      /// <summary>
      /// Kept so DockPanelEnabledChanged can detach and reattach the handler as the enabled state
      /// changes.
      /// </summary>
      private System.Windows.Input.MouseButtonEventHandler mMenuElementClick;
      /// <summary>
      /// An empty array means project selection never changes this item's visibility.
      /// </summary>
      private int[] mProjects;
      private string mTypeDescrition;

      /// <summary>
      /// Holds pages in a list that is created on the first Add. The indexer clamps out-of-range
      /// indexes instead of throwing.
      /// </summary>
      public class PageCollection
      {
         private System.Collections.ObjectModel.ObservableCollection<System.Windows.Controls.Page> pageList;

         public PageCollection() { pageList = null; }

         public void Add(System.Windows.Controls.Page page)
         {
            if (pageList == null)
               pageList = new System.Collections.ObjectModel.ObservableCollection<System.Windows.Controls.Page>();

            pageList.Add(page);
         }

         /// <summary>
         /// Clamps the index. With three pages, index -2 gives the first page and index 5 gives the
         /// third. With no pages it returns null.
         /// </summary>
         public System.Windows.Controls.Page this[int index]
         {
            get
            {
               System.Windows.Controls.Page page = null;

               if (Count > 0)
               {
                  if (index < 0)
                     page = pageList[0];
                  else if (index < Count)
                     page = pageList[index];
                  else
                     page = pageList[Count - 1];
               }

               return page;
            }
         }

         /// <summary>
         /// Returns -1 until the first Add. Nothing removes entries, so afterwards it is always at
         /// least 1 and never 0.
         /// </summary>
         public int Count { get { return pageList == null ? -1 : pageList.Count; } }
      }

      /// <summary>
      /// Follows the same lazy creation, clamped indexer and -1 Count as PageCollection, but for
      /// NavigationBaseData entries.
      /// </summary>
      public class NavDataCollection
      {
         System.Collections.ObjectModel.ObservableCollection<NavigationBaseData> mDataList;

         public NavDataCollection() { mDataList = null; }

         public void Add(NavigationBaseData data)
         {
            if (mDataList == null)
               mDataList = new System.Collections.ObjectModel.ObservableCollection<NavigationBaseData>();

            mDataList.Add(data);
         }

         public NavigationBaseData this[int index]
         {
            get
            {
               NavigationBaseData data = null;

               if (Count > 0)
               {
                  if (index < 0)
                     data = mDataList[0];
                  else if (index < Count)
                     data = mDataList[index];
                  else
                     data = mDataList[Count - 1];
               }

               return data;
            }
         }

         public int Count { get { return mDataList == null ? -1 : mDataList.Count; } }
      }


      public SideMenuItem()
      {
         _isSelected = false;
         _isCompleted = false;
         _isSubItem = false;
         // The constructor writes the backing fields directly, because the property setters use
         // XAML elements that don't exist until InitializeComponent runs.
         _isSelectable = true;
         mPageList = new PageCollection();
         mNavigationDataList = new NavDataCollection();
         mProjects = new int[0];
         InitializeComponent(); // NOTE: InitializeComponent should be last, because the XAML binding and setting fails otherwise
      }

      /// <summary>
      /// Walks up the logical Parent chain to the nearest SideMenuGroup. It returns null if the
      /// chain ends, or reaches a non-FrameworkElement, first.
      /// </summary>
      public SideMenuGroup ParentGroup
      {
         get
         {
            FrameworkElement element = this.Parent as FrameworkElement;
            SideMenuGroup group = null;

            while ((element != null) && (group == null))
            {
               group = element as SideMenuGroup;
               element = element.Parent as FrameworkElement;
            }

            return group;
         }
      }

      public SideMenuControl ParentMenu
      {
         get
         {
            SideMenuGroup parentGroup = this.ParentGroup;
            return parentGroup == null ? null : parentGroup.ParentMenu;
         }
      }

      public bool IsSubItem
      {
         get { return _isSubItem; }
         set
         {
            _isSubItem = value;
            // If the key is missing from the panel's resources, the cast yields null and clears
            // the style.
            completedIcon.Style = (this.panel.Resources[_isSubItem ? "defineCompletedSub" : "defineCompletedMain"] as Style);
         }
      }

      public bool IsCompleted
      {
         get { return _isCompleted; }
         set
         {
            _isCompleted = value;
            this.completedIcon.Visibility = _isCompleted ? Visibility.Visible : Visibility.Collapsed;
         }
      }

      /// <summary>
      /// Turning this off sets _isSelected directly, without the colour update that IsSelected's
      /// setter performs.
      /// </summary>
      public bool IsSelectable
      {
         get { return _isSelectable; }
         set
         {
            _isSelectable = value;
            if (_isSelectable) return;

            _isSelected = false;
         }
      }

      public bool IsSelected
      {
         get { return _isSelected; }
         set
         {
            // Assignments are ignored while the item isn't selectable.
            if (!_isSelectable) return;

            this._isSelected = value;

            // Main items show selection as a light grey background, and sub-items show it as white
            // text.
            if (!IsSubItem)
               this.panel.Background = new System.Windows.Media.SolidColorBrush(_isSelected ? System.Windows.Media.Color.FromArgb(255, 242, 242, 242) : System.Windows.Media.Colors.Transparent);
            else
               text.Foreground = new System.Windows.Media.SolidColorBrush(_isSelected ? System.Windows.Media.Colors.White : System.Windows.SystemColors.WindowTextColor);
         }
      }

      /// <summary>
      /// This property hides UIElement.Visibility rather than overriding it. The reselection below
      /// therefore runs only when it is set through a SideMenuItem reference.
      /// </summary>
      public Visibility Visibility
      {
         get { return base.Visibility; }
         set
         {
            base.Visibility = value;

            // The reselection only runs when a selected item is hidden or collapsed.
            if ((value == Visibility.Visible) || !_isSelected) return;

            SideMenuGroup parentGroup = ParentGroup;
            if (parentGroup == null) return;

            int indexThis = parentGroup[this];
            SideMenuItem item;

            // Searches backwards from this item for the nearest visible sibling, then forwards.
            // For example, hiding selected item 2 while item 1 is collapsed and item 0 is visible
            // selects item 0. If no visible sibling is found, the selection is left unchanged.
            for (int indexItem = indexThis - 1; indexItem >= 0; indexItem--)
            {
               item = parentGroup[indexItem];
               if ((item == null) || (item.Visibility != Visibility.Visible)) continue;

               parentGroup.ParentMenu.SelectedItem = item;
               return;
            }

            // This loop has no bound of its own and ends only when the group returns null for an
            // index.
            for (int indexItem = indexThis + 1; ; indexItem++)
            {
               item = parentGroup[indexItem];
               if (item == null) return;
               if (item.Visibility != Visibility.Visible) continue;

               parentGroup.ParentMenu.SelectedItem = item;
               return;
            }
         }
      }

      public Visibility SeparatorVisibility
      {
         get { return this.separator.Visibility; }
         set { this.separator.Visibility = value; }
      }

      /// <summary>
      /// Null values are ignored. The new visibility is applied only if the item sits in a menu
      /// whose project selector isn't TypeNone and its group isn't the menu's first group. The
      /// assignment goes through the hiding Visibility property, so hiding a selected item moves
      /// the selection.
      /// </summary>
      public int[] ProjectIndices
      {
         get { return mProjects; }
         set
         {
            if (value == null) return;

            mProjects = value;

            SideMenuGroup parentGroup = ParentGroup;
            SideMenuControl parentMenu = (parentGroup == null) ? null : parentGroup.ParentMenu;
            bool makeVisible = (parentMenu != null) &&
                               (parentMenu.ProjectSelector != SideMenuControl.ProjectSelection.TypeNone) &&
                               !object.ReferenceEquals(parentGroup, parentMenu.FirstGroup);

            if (!makeVisible) return;

            this.Visibility = GetVisibilityByProjectIndex(parentMenu.ProjectIndex);
         }
      }

      /// <summary>
      /// An empty project list returns the current visibility unchanged. Otherwise the item is
      /// Visible only if projectIndex is in the list. For example, with {2, 5}, index 5 gives
      /// Visible and index 3 gives Collapsed.
      /// </summary>
      public Visibility GetVisibilityByProjectIndex(int projectIndex)
      {
         Visibility reVal = Visibility;
         if (mProjects.Length == 0) return reVal;

         int indexProject = mProjects.Length - 1;

         while (indexProject >= 0)
         {
            if (mProjects[indexProject] == projectIndex) break;
            indexProject--;
         }

         reVal = (indexProject == -1) ? Visibility.Collapsed : Visibility.Visible;

         return reVal;
      }

      /// <summary>
      /// The handler is always stored, but it is attached to MouseLeftButtonDown only if the item
      /// is enabled now. DockPanelEnabledChanged handles later attaching.
      /// </summary>
      public System.Windows.Input.MouseButtonEventHandler MenuElementClick
      {
         get { return mMenuElementClick; }
         set
         {
            mMenuElementClick = value;

            if (this.IsEnabled == false) return;

            this.MouseLeftButtonDown += value;
         }
      }

      /// <summary>
      /// A null or empty value only collapses the icon and keeps the old Source, so the getter
      /// still returns the previous path.
      /// </summary>
      public string ImagePath
      {
         get { return ((icon != null) && (icon.Source != null)) ? icon.Source.ToString() : ""; }
         set
         {
            if (String.IsNullOrEmpty(value))
               icon.Visibility = Visibility.Collapsed;
            else
            {
               icon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(value, UriKind.RelativeOrAbsolute));
               icon.Visibility = Visibility.Visible;
            }
         }
      }

      public Style ImageStyle
      {
         get { return icon.Style; }
         set { icon.Style = value; }
      }

      public string Label
      {
         get { return this.text.Text; }
         set { this.text.Text = value; }
      }

      public string SubLabel
      {
         get { return this.subText.Text; }
         set
         {
            this.subText.Text = value;
            // The sub-label container is collapsed whenever the text is empty.
            this.subLabel.Visibility = String.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
         }
      }

      public string TypeDescription
      {
         get { return mTypeDescrition; }
         set { mTypeDescrition = value; }
      }

      public System.Windows.Media.Brush TextForeground
      {
         get { return this.text.Foreground; }
         // The same brush is applied to both the label and the sub-label.
         set { this.text.Foreground = this.subText.Foreground = value; }
      }

      /// <summary>
      /// Marking the child as a sub-item before adding it switches its completed-icon style and how
      /// it shows selection.
      /// </summary>
      public void AddSubItem(SideMenuItem subItem)
      {
         subItem.IsSubItem = true;
         this.panelSubItems.Children.Add(subItem);
      }

      public PageCollection Pages { get { return mPageList; } }

      public NavDataCollection NavData { get { return mNavigationDataList; } }

      /// <summary>
      /// Disabling the item dims its panel's children to half opacity and detaches the stored click
      /// handler. Enabling it restores full opacity and reattaches the handler.
      /// </summary>
      private void DockPanelEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         bool isEnabled = (bool)e.NewValue;

         foreach (UIElement element in this.panel.Children)
            element.Opacity = isEnabled ? 1.0 : 0.5;

         if (mMenuElementClick == null) return;

         if (isEnabled)
            this.MouseLeftButtonDown += mMenuElementClick;
         else
            this.MouseLeftButtonDown -= mMenuElementClick;
      }

      /// <summary>
      /// Clicks are ignored when the item is disabled or not selectable. Otherwise the selection
      /// goes through the parent menu rather than through IsSelected directly.
      /// </summary>
      private void DockPanelMouseButtonDown(object sender, MouseButtonEventArgs e)
      {
         if ((this.IsEnabled == false) || IsSelectable == false) return;

         SideMenuControl parent = ParentMenu;

         if (parent != null)
            parent.SelectedItem = this;
      }

      protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
      {
         base.OnPropertyChanged(e);

         // Test for Label property changing (affects child elements)
         if (e.Property.Name == "Label")
         {
            // Each time this runs, the item's Name is appended again. With an item named "Home",
            // the name "text" becomes "textHome", then "textHomeHome" on the next change.
            subLabel.Name = subLabel.Name + this.Name;
            subText.Name = subText.Name + this.Name;
            label.Name = label.Name + this.Name;
            text.Name = text.Name + this.Name;
         }
      }
   }
}
