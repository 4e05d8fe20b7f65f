/*
 * Keeps a vertical stack of SideMenuGroup panels, tracks one selected SideMenuItem across all of
 * them and navigates an attached Frame to that item's page for the current project. The group at
 * position 0 can act as a project chooser: picking one of its items sets ProjectIndex and
 * ProjectType, which then re-filter the visibility of the other groups and their items. Groups at
 * positions 1 to 6 each map an item's position to a value of an enum held in their own dependency
 * property, and GroupType records which of them was last picked from. Selection reaches this
 * control through SelectedItem, InsertMenuGroup or dependency property writes, and each path that
 * moves the selection ends in NavigateToSelectedPage.
 */
using BraveRex.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BraveRex.SideMenu
{
    /// <summary>
    /// Interaction logic for SideMenuControl.xaml
    /// </summary>
    public partial class SideMenuControl : UserControl
    {
        /// <summary>
        /// Sets how the group at position 0 is treated. TypeNone makes it an ordinary group.
        /// TypeMenu lets its items change the project and raise ProjectChanging and ProjectChanged.
        /// TypePage updates the header from its items and collapses sub items, but
        /// ProcessProjectChanging leaves the project unchanged.
        /// </summary>
        public enum ProjectSelection
        {
            TypeNone = 0,
            TypePage = 1,
            TypeMenu = 2
        }

        /// <summary>
        /// ProjectIndex and ProjectType share ProjectTypeChanged, which keeps the two in step. A
        /// type write sets the matching index, and an index write runs UpdateProjectIndex, which
        /// writes the matching type back. The loop ends because WPF skips the callback when the
        /// written value equals the stored one.
        /// </summary>
        public static readonly DependencyProperty ProjectIndexProperty = DependencyProperty.Register("ProjectIndex", typeof(int), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(ProjectTypeChanged)));
        public static readonly DependencyProperty ProjectTypeProperty = DependencyProperty.Register("ProjectType", typeof(Enum), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(ProjectTypeChanged)));
        /// <summary>
        /// All seven group type properties share GroupTypeChanged. SecondGroupType to
        /// SevenGroupType each hold a value of an enum whose value order matches the items of the
        /// group at the same position. GroupType holds the AssosiatedType of the group that was
        /// last picked from.
        /// </summary>
        public static readonly DependencyProperty GroupTypeProperty = DependencyProperty.Register("GroupType", typeof(Enum), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(GroupTypeChanged)));
        public static readonly DependencyProperty SecondGroupTypeProperty = DependencyProperty.Register("SecondGroupType", typeof(Enum), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(GroupTypeChanged)));
        public static readonly DependencyProperty ThirdGroupTypeProperty = DependencyProperty.Register("ThirdGroupType", typeof(Enum), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(GroupTypeChanged)));
        public static readonly DependencyProperty FourthGroupTypeProperty = DependencyProperty.Register("FourthGroupType", typeof(Enum), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(GroupTypeChanged)));
        public static readonly DependencyProperty FifthGroupTypeProperty = DependencyProperty.Register("FifthGroupType", typeof(Enum), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(GroupTypeChanged)));
        public static readonly DependencyProperty SixGroupTypeProperty = DependencyProperty.Register("SixGroupType", typeof(Enum), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(GroupTypeChanged)));
        public static readonly DependencyProperty SevenGroupTypeProperty = DependencyProperty.Register("SevenGroupType", typeof(Enum), typeof(SideMenuControl), new PropertyMetadata(new PropertyChangedCallback(GroupTypeChanged)));

        /// <summary>
        /// Handlers can veto through SkipChanges, but this is raised only through
        /// ProcessTileChanges. Selection moves made by SelectGroupItem and UpdateProjectIndex skip
        /// it and raise only ItemChanged.
        /// </summary>
        public event EventHandler<SideMenuEventArgs> ItemChanging;
        public event EventHandler<EventArgs> ItemChanged;
        /// <summary>
        /// ProjectChanging is raised only in TypeMenu mode and can veto the switch; ProjectChanged
        /// follows a completed switch with the old and new index and type.
        /// </summary>
        public event EventHandler<ProjectTypeEventArgs> ProjectChanging;
        public event EventHandler<ProjectTypeEventArgs> ProjectChanged;
        /// <summary>
        /// Raised on every navigation attempt with an attached frame, before the new page is
        /// checked for null, so handlers can receive a null new page.
        /// </summary>
        public event EventHandler<AttachedPageEventArgs> PageChanged;

        /// <summary>
        /// selectedItem is the single selection across all groups; prevSelectedItem is the last
        /// selected item that supplied its own page, used as a fallback in NavigateToSelectedPage.
        /// </summary>
        private SideMenuItem selectedItem = null;
        private SideMenuItem prevSelectedItem = null;
        private Frame attachedFrame = null;
        public bool haveSimpleHeader = false;
        /// <summary>
        /// Starts as TypeMenu, so by default the first group's items change the project.
        /// </summary>
        ProjectSelection selector = ProjectSelection.TypeMenu;

        public bool HaveSimpleHeader
        {
            get { return haveSimpleHeader; }
            set { haveSimpleHeader = value; }
        }

        public SideMenuControl()
        {
            // The field resets repeat the initializer values after the XAML content is built.
            InitializeComponent();

            selectedItem = null;
            prevSelectedItem = null;
            attachedFrame = null;
            selector = ProjectSelection.TypeMenu;
            haveSimpleHeader = false;
        }

        /// <summary>
        /// Changing the mode makes all of the first group's sub items visible again unless the new
        /// mode is TypePage. It then replays the current ProjectIndex so that selection, header,
        /// page and group visibility follow the new mode.
        /// </summary>
        public ProjectSelection ProjectSelector
        {
            get { return selector; }
            set
            {
                selector = value;

                if (selector != ProjectSelection.TypePage)
                {
                    SideMenuGroup firstGroup = FirstGroup;

                    if (firstGroup != null)
                        firstGroup.SetSubItemsVisibility(Visibility.Visible, null, -1);
                }

                UpdateProjectIndex(ProjectIndex);
            }
        }

        public int ProjectIndex
        {
            get { return (int)GetValue(ProjectIndexProperty); }
            set { SetValue(ProjectIndexProperty, value); }
        }

        public Enum ProjectType
        {
            get { return (Enum)GetValue(ProjectTypeProperty); }
            set { SetValue(ProjectTypeProperty, value); }
        }

        /// <summary>
        /// Handles both project properties. For a type write, a value not defined in its enum gives
        /// index -1 and is ignored. Otherwise ProjectIndex is set, which re-enters this callback
        /// through the index branch. In TypePage mode, the new index and the enum's value count are
        /// then passed to the first group to collapse its sub items.
        /// </summary>
        public static void ProjectTypeChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            SideMenuControl me = element as SideMenuControl;
            if (me != null)
            {
                if (e.Property == ProjectTypeProperty)
                {
                    int typeIndex = GetEnumValueIndex((Enum)e.NewValue);
                    if (typeIndex < 0)
                        return;

                    me.ProjectIndex = typeIndex;

                    if (me.selector != ProjectSelection.TypePage)
                        return;

                    SideMenuGroup firstGroup = me.FirstGroup;
                    if (firstGroup != null)
                        firstGroup.SetSubItemsVisibility(Visibility.Collapsed, typeIndex, GetEnumValuesCount((Enum)e.NewValue));

                    // Only for the application type tested here are the second and third groups
                    // also narrowed to the new project index.
                    if (Workspace.GetApplicationType() != AppType.EC7FD)
                        return;

                    me.SecondGroup.SetSubItemsVisibilityForSecondGroup(Visibility.Collapsed, typeIndex);
                    me.ThirdGroup.SetSubItemsVisibilityForThirdGroup(Visibility.Collapsed, typeIndex);
                }
                else if (e.Property == ProjectIndexProperty)
                {
                    me.UpdateProjectIndex((int)e.NewValue);
                }
            }
        }

        public Enum GroupType
        {
            get { return (Enum)GetValue(GroupTypeProperty); }
            set { SetValue(GroupTypeProperty, value); }
        }

        public Enum SecondGroupType
        {
            get { return (Enum)GetValue(SecondGroupTypeProperty); }
            set { SetValue(SecondGroupTypeProperty, value); }
        }

        public Enum ThirdGroupType
        {
            get { return (Enum)GetValue(ThirdGroupTypeProperty); }
            set { SetValue(ThirdGroupTypeProperty, value); }
        }

        public Enum FourthGroupType
        {
            get { return (Enum)GetValue(FourthGroupTypeProperty); }
            set { SetValue(FourthGroupTypeProperty, value); }
        }

        public Enum FifthGroupType
        {
            get { return (Enum)GetValue(FifthGroupTypeProperty); }
            set { SetValue(FifthGroupTypeProperty, value); }
        }

        public Enum SixGroupType
        {
            get { return (Enum)GetValue(SixGroupTypeProperty); }
            set { SetValue(SixGroupTypeProperty, value); }
        }

        public Enum SevenGroupType
        {
            get { return (Enum)GetValue(SevenGroupTypeProperty); }
            set { SetValue(SevenGroupTypeProperty, value); }
        }

        /// <summary>
        /// Acts only while some item is selected, that item has a parent group and the new value is
        /// a non-null enum. A numbered group property write re-selects within that group only when
        /// the current selection already lies in it. A GroupType write switches to the group whose
        /// AssosiatedType equals the new value and selects the item named by that group's stored
        /// type; position 0 uses ProjectType.
        /// </summary>
        public static void GroupTypeChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            SideMenuControl me = element as SideMenuControl;
            Enum enumValue;
            SideMenuGroup parentGroup;

            if (me == null || me.selectedItem == null)
                return;

            parentGroup = me.selectedItem.ParentGroup;
            if (parentGroup == null)
                return;

            enumValue = e.NewValue as Enum;
            if (enumValue == null)
                return;

            if (e.Property == SecondGroupTypeProperty)
            {
                if (parentGroup == me.SecondGroup)
                    me.SelectGroupItem(parentGroup, enumValue);
            }
            else if (e.Property == ThirdGroupTypeProperty)
            {
                if (parentGroup == me.ThirdGroup)
                    me.SelectGroupItem(parentGroup, enumValue);
            }
            else if (e.Property == FourthGroupTypeProperty)
            {
                if (parentGroup == me.FourthGroup)
                    me.SelectGroupItem(parentGroup, enumValue);
            }
            else if (e.Property == FifthGroupTypeProperty)
            {
                if (parentGroup == me.FifthGroup)
                    me.SelectGroupItem(parentGroup, enumValue);
            }
            else if (e.Property == SixGroupTypeProperty)
            {
                if (parentGroup == me.SixGroup)
                    me.SelectGroupItem(parentGroup, enumValue);
            }
            else if (e.Property == SevenGroupTypeProperty)
            {
                if (parentGroup == me.SevenGroup)
                    me.SelectGroupItem(parentGroup, enumValue);
            }
            else if (e.Property == GroupTypeProperty)
            {
                // GroupType writes are ignored while the current selection's group has no
                // AssosiatedType.
                if (parentGroup.AssosiatedType == null)
                    return;

                if (enumValue.Equals(me.FirstGroup.AssosiatedType))
                    me.SelectGroupItem(me.FirstGroup, me.ProjectType);
                else if (enumValue.Equals(me.SecondGroup.AssosiatedType))
                    me.SelectGroupItem(me.SecondGroup, me.SecondGroupType);
                else if (enumValue.Equals(me.ThirdGroup.AssosiatedType))
                    me.SelectGroupItem(me.ThirdGroup, me.ThirdGroupType);
                else if (enumValue.Equals(me.FourthGroup.AssosiatedType))
                    me.SelectGroupItem(me.FourthGroup, me.FourthGroupType);
                else if (enumValue.Equals(me.FifthGroup.AssosiatedType))
                    me.SelectGroupItem(me.FifthGroup, me.FifthGroupType);
                else if (enumValue.Equals(me.SixGroup.AssosiatedType))
                    me.SelectGroupItem(me.SixGroup, me.SixGroupType);
                else if (enumValue.Equals(me.SevenGroup.AssosiatedType))
                    me.SelectGroupItem(me.SevenGroup, me.SevenGroupType);
            }
        }

        /// <summary>
        /// Selects the item at the enum value's position in Enum.GetValues order; for example, a
        /// value at index 2 selects the group's third item. Returns false with no event for a null
        /// group, an undefined value or an item already selected. It raises no ItemChanging, so
        /// handlers cannot veto this move.
        /// </summary>
        private bool SelectGroupItem(SideMenuGroup sourceGroup, Enum sourceGroupType)
        {
            int groupIndex;
            SideMenuItem item;

            if (sourceGroup == null)
                return false;

            groupIndex = GetEnumValueIndex(sourceGroupType);
            if (groupIndex < 0)
                return false;

            item = sourceGroup[groupIndex];
            if (item == selectedItem)
                return false;

            if (selectedItem != null)
                selectedItem.IsSelected = false;

            selectedItem = item;
            selectedItem.IsSelected = true;

            if (ItemChanged != null)
                ItemChanged(this, new EventArgs());

            NavigateToSelectedPage();

            return true;
        }

        /// <summary>
        /// The outgoing frame's content is cleared before the switch. The new frame is then
        /// navigated to the current selection's page, and a null frame makes later navigation do
        /// nothing.
        /// </summary>
        public Frame TargetFrame
        {
            get { return attachedFrame; }
            set
            {
                if (attachedFrame != null)
                    attachedFrame.Content = null;

                attachedFrame = value;

                NavigateToSelectedPage();
            }
        }

        public Page AttachedPage
        {
            get { return attachedFrame == null ? null : attachedFrame.Content as Page; }
        }

        /// <summary>
        /// Items whose ParentMenu is another control are ignored. Accepted items go through
        /// ProcessTileChanges, so ItemChanging can veto them and a first group item may switch the
        /// project.
        /// </summary>
        public SideMenuItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value.ParentMenu != this)
                    return;

                ProcessTileChanges(value);
            }
        }

        public object Title
        {
            get { return title.Content; }
            set { title.Content = value; }
        }

        /// <summary>
        /// Appends a group and names it. With the name "Foo" the group becomes "menuGroupFoo";
        /// otherwise it takes its position, and the header always does. For example, an unnamed
        /// third group becomes "menuGroup2" with header "menuGroupHeader2". Unnamed items get the
        /// group name plus "Item" and their position.
        /// </summary>
        public void InsertMenuGroup(SideMenuGroup menuGroup, string menuGroupName = null)
        {
            if (menuGroup == null)
                return;

            // Read before the group is added, so the first group sees a count of 0 and hides its
            // separator.
            bool isFirstGroup = mainControlStack.Children.Count == 0;

            if (isFirstGroup)
                menuGroup.SeparatorVisibility = Visibility.Collapsed;

            if (menuGroupName != null)
                menuGroup.Name = "menuGroup" + menuGroupName;
            else
                menuGroup.Name = "menuGroup" + mainControlStack.Children.Count;

            menuGroup.Header.Name = "menuGroupHeader" + mainControlStack.Children.Count;

            int itemIndex = 0;
            SideMenuItem menuItem = menuGroup[itemIndex];

            // The loop stops at the first position for which the group's indexer returns null.
            while (menuItem != null)
            {
                if (string.IsNullOrEmpty(menuItem.Name))
                    menuItem.Name = menuGroup.Name + "Item" + itemIndex;

                menuItem = menuGroup[++itemIndex];
            }

            mainControlStack.Children.Add(menuGroup);

            // In project mode, the chooser group at position 0 is not filtered. Every other group,
            // and the first one under TypeNone, takes its own visibility and its items' visibility
            // from the current ProjectIndex.
            if (ProjectSelector == ProjectSelection.TypeNone || !isFirstGroup)
            {
                menuGroup.Visibility = menuGroup.GetVisibilityByProjectIndex(ProjectIndex);

                foreach (UIElement element in menuGroup.panel.Children)
                {
                    SideMenuItem innerMenuItem;
                    innerMenuItem = element as SideMenuItem;
                    if (innerMenuItem != null)
                    {
                        innerMenuItem.Visibility = innerMenuItem.GetVisibilityByProjectIndex(ProjectIndex);
                    }
                }
            }

            // A group that arrives with a selection sends it through the normal selection path, so
            // ItemChanging and a possible project change follow.
            SideMenuItem groupSelection = menuGroup.SelectedItem;
            if (groupSelection != null)
                ProcessTileChanges(groupSelection);
        }

        /// <summary>
        /// Compares the string form of each group's AssosiatedType with groupName and returns the
        /// first match. It returns null when no group matches, and skips groups without an
        /// AssosiatedType.
        /// </summary>
        private SideMenuGroup GroupByType(string groupName)
        {
            if (mainControlStack != null)
            {
                foreach (object control in mainControlStack.Children)
                {
                    SideMenuGroup result = control as SideMenuGroup;

                    if (result != null && result.AssosiatedType != null)
                    {
                        if (result.AssosiatedType.ToString() == groupName)
                            return result;
                    }
                }
            }

            return null;
        }

        private Visibility GetVisibility(bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Shows or hides the group found by GroupByType; a name with no matching group does
        /// nothing.
        /// </summary>
        public void SideMenuGroupVisibilite(string groupAsosiatedType, bool isVisibilite)
        {
            SideMenuGroup sideMenuGroup = GroupByType(groupAsosiatedType);
            if (sideMenuGroup == null)
                return;

            sideMenuGroup.Visibility = GetVisibility(isVisibilite);
        }

        /// <summary>
        /// Indexes are positions in the group's panel, so children that are not items still count.
        /// Negative or too large indexes and non-item children are skipped, and a null or empty
        /// array does nothing. For example, with four children, {1, 7} changes only child 1.
        /// </summary>
        public void SideMenuItemVisibilite(string groupAsosiatedType, int[] sideMenuItemIndex, bool isVisibilite)
        {
            SideMenuGroup sideMenuGroup = GroupByType(groupAsosiatedType);
            if (sideMenuGroup == null)
                return;

            int length = sideMenuGroup.panel.Children.Count;
            if (sideMenuItemIndex == null || sideMenuItemIndex.Length <= 0)
                return;

            int tempIndex;

            for (int i = 0; i < sideMenuItemIndex.Length; i++)
            {
                tempIndex = sideMenuItemIndex[i];
                if (tempIndex < 0 || tempIndex >= length)
                    continue;

                SideMenuItem sideMenuItem = sideMenuGroup.panel.Children[tempIndex] as SideMenuItem;

                if (sideMenuItem != null)
                    sideMenuItem.Visibility = GetVisibility(isVisibilite);
            }
        }

        /// <summary>
        /// Offers the change to ItemChanging handlers with the old and new selection. If
        /// SkipChanges is set when they return, the change is dropped and false returned; otherwise
        /// ProcessMenuChanges decides the result.
        /// </summary>
        private bool ProcessTileChanges(SideMenuItem newSelection)
        {
            SideMenuEventArgs args;
            bool skipChanges;

            if (ItemChanging != null)
            {
                args = new SideMenuEventArgs(selectedItem, newSelection);
                ItemChanging(this, args);
                skipChanges = args.SkipChanges;
            }
            else
            {
                skipChanges = false;
            }

            return skipChanges ? false : ProcessMenuChanges(newSelection);
        }

        /// <summary>
        /// Applies a selection in three steps. A first group item may change the project; an item
        /// in groups 2 to 7 writes its enum value and sets GroupType; then the selection moves and
        /// the page is shown. Returns false only when a project change is vetoed, and true with
        /// nothing done for a null selection.
        /// </summary>
        private bool ProcessMenuChanges(SideMenuItem newSelection)
        {
            SideMenuGroup sideMenuGroup;
            int groupIndex;
            int valuesCount;
            Enum groupValue;

            if (newSelection == null)
                return true;

            sideMenuGroup = newSelection.ParentGroup;

            if (selector != ProjectSelection.TypeNone && sideMenuGroup == FirstGroup)
            {
                groupIndex = sideMenuGroup[newSelection];
                valuesCount = GetEnumValuesCount(ProjectType);

                // Only first group items whose position lies inside the ProjectType enum count as
                // projects. With a three-value enum and five items, items 0 to 2 go through
                // ProcessProjectChanging and items 3 and 4 skip it. A count of -1 (ProjectType
                // null or undefined) lets every item through.
                if (valuesCount < 0 || groupIndex < valuesCount)
                {
                    if (!ProcessProjectChanging(groupIndex))
                        return false;

                    // When ChangeProject has already moved the selection through the ProjectIndex
                    // callback, UpdateProjectIndex has also refreshed the header. The header is
                    // therefore refreshed here only while the selection has not moved yet.
                    if (newSelection != selectedItem)
                        UpdateProjectHeader(groupIndex);
                }
            }

            // For groups 2 to 7, the item's position picks a value of the same enum type as the
            // group's current property value. Nothing is written when that value is null or
            // undefined, or when the position is past the enum's end. These writes fire
            // GroupTypeChanged, which may already select newSelection.
            if (sideMenuGroup == SecondGroup)
            {
                groupIndex = sideMenuGroup[newSelection];
                groupValue = GetEnumTypeValueByIndex(groupIndex, SecondGroupType);

                if (groupValue != null)
                {
                    SecondGroupType = groupValue;

                    if (sideMenuGroup.AssosiatedType != null)
                        GroupType = sideMenuGroup.AssosiatedType;
                }
            }
            else if (sideMenuGroup == ThirdGroup)
            {
                groupIndex = sideMenuGroup[newSelection];
                groupValue = GetEnumTypeValueByIndex(groupIndex, ThirdGroupType);

                if (groupValue != null)
                {
                    ThirdGroupType = groupValue;

                    if (sideMenuGroup.AssosiatedType != null)
                        GroupType = sideMenuGroup.AssosiatedType;
                }
            }
            else if (sideMenuGroup == FourthGroup)
            {
                groupIndex = sideMenuGroup[newSelection];
                groupValue = GetEnumTypeValueByIndex(groupIndex, FourthGroupType);

                if (groupValue != null)
                {
                    FourthGroupType = groupValue;

                    if (sideMenuGroup.AssosiatedType != null)
                        GroupType = sideMenuGroup.AssosiatedType;
                }
            }
            else if (sideMenuGroup == FifthGroup)
            {
                groupIndex = sideMenuGroup[newSelection];
                groupValue = GetEnumTypeValueByIndex(groupIndex, FifthGroupType);

                if (groupValue != null)
                {
                    FifthGroupType = groupValue;

                    if (sideMenuGroup.AssosiatedType != null)
                        GroupType = sideMenuGroup.AssosiatedType;
                }
            }
            else if (sideMenuGroup == SixGroup)
            {
                groupIndex = sideMenuGroup[newSelection];
                groupValue = GetEnumTypeValueByIndex(groupIndex, SixGroupType);

                if (groupValue != null)
                {
                    SixGroupType = groupValue;

                    if (sideMenuGroup.AssosiatedType != null)
                        GroupType = sideMenuGroup.AssosiatedType;
                }
            }
            else if (sideMenuGroup == SevenGroup)
            {
                groupIndex = sideMenuGroup[newSelection];
                groupValue = GetEnumTypeValueByIndex(groupIndex, SevenGroupType);

                if (groupValue != null)
                {
                    SevenGroupType = groupValue;

                    if (sideMenuGroup.AssosiatedType != null)
                        GroupType = sideMenuGroup.AssosiatedType;
                }
            }

            // Reached with newSelection already selected when GroupTypeChanged or the project
            // callback selected it during the writes above, or when it was selected before. In
            // that case no second ItemChanged is raised and no extra navigation happens.
            if (newSelection == selectedItem)
                return true;

            if (selectedItem != null)
                selectedItem.IsSelected = false;

            selectedItem = newSelection;
            selectedItem.IsSelected = true;

            if (ItemChanged != null)
                ItemChanged(this, new EventArgs());

            NavigateToSelectedPage();

            return true;
        }

        /// <summary>
        /// Only TypeMenu mode changes the project; TypePage returns true so the caller goes on with
        /// header and selection while the project stays. ProjectChanging handlers get the old and
        /// new index and enum values, and setting SkipChanges makes this return false.
        /// </summary>
        private bool ProcessProjectChanging(int newProjectIndex)
        {
            if (selector != ProjectSelection.TypeMenu)
                return true;

            if (ProjectChanging != null)
            {
                Enum oldProjectType = GetEnumTypeValueByIndex(ProjectIndex, ProjectType);
                Enum newProjectType = GetEnumTypeValueByIndex(newProjectIndex, ProjectType);
                ProjectTypeEventArgs projectArgs = new ProjectTypeEventArgs(ProjectIndex, newProjectIndex, oldProjectType, newProjectType);

                ProjectChanging(this, projectArgs);

                if (projectArgs.SkipChanges)
                    return false;
            }

            return ChangeProject(newProjectIndex);
        }

        private bool ChangeProject(int newProjectIndex)
        {
            int oldProjectIndex = ProjectIndex;
            // Read before the index write, whose callback syncs ProjectType to the new index.
            Enum oldProjectType = ProjectType;
            // This write runs UpdateProjectIndex through the callback before the lines below. That
            // call may move the selection, navigate and sync ProjectType to the new index.
            ProjectIndex = newProjectIndex;

            // Usually ProjectType already matches after the callback, and then this write changes
            // nothing.
            Enum newProjectType = GetEnumTypeValueByIndex(ProjectIndex, ProjectType);

            if (newProjectType != null)
                ProjectType = newProjectType;

            if (ProjectChanged != null)
                ProjectChanged(this, new ProjectTypeEventArgs(oldProjectIndex, ProjectIndex, oldProjectType, ProjectType));

            return true;
        }

        /// <summary>
        /// Returns false in TypeNone mode, when there is no first group or when the index has no
        /// item there. Otherwise, unless HaveSimpleHeader is set, the header shows the item's
        /// TypeDescription, or its Label when that is empty, together with the item's image.
        /// </summary>
        private bool UpdateProjectHeader(int projectIndex)
        {
            if (selector == ProjectSelection.TypeNone)
                return false;

            SideMenuGroup firstGroup = FirstGroup;
            if (firstGroup == null)
                return false;

            SideMenuItem item = firstGroup[projectIndex];
            if (item == null)
                return false;

            if (selector == ProjectSelection.TypePage)
                firstGroup.SetSubItemsVisibility(Visibility.Collapsed, item, GetEnumValuesCount(ProjectType));

            if (!HaveSimpleHeader)
            {
                firstGroup.Header.SubLabel = string.IsNullOrEmpty(item.TypeDescription) ? item.Label : item.TypeDescription;
                firstGroup.Header.ImagePath = item.ImagePath;
            }

            return true;
        }

        /// <summary>
        /// Reapplies a project index. In project mode with the selection in the first group, the
        /// selection moves to that group's item at the index without ItemChanging. Then the page is
        /// navigated again and the header and ProjectType are synced. In project mode, every other
        /// group and its items are also shown or hidden for the index.
        /// </summary>
        private void UpdateProjectIndex(int projectIndex)
        {
            SideMenuGroup sideMenuGroup;
            if (selectedItem != null)
                sideMenuGroup = selectedItem.ParentGroup;
            else
                sideMenuGroup = null;

            if (selector != ProjectSelection.TypeNone && sideMenuGroup == FirstGroup)
            {
                SideMenuItem newSelection = sideMenuGroup == null ? null : sideMenuGroup[projectIndex];

                if (newSelection != selectedItem)
                {
                    if (selectedItem != null)
                        selectedItem.IsSelected = false;

                    selectedItem = newSelection;
                    selectedItem.IsSelected = true;

                    if (ItemChanged != null)
                        ItemChanged(this, new EventArgs());
                }
            }

            NavigateToSelectedPage();
            UpdateProjectHeader(projectIndex);

            // Reads the ProjectIndex property rather than the argument; both callers pass that
            // same value. The type write re-enters ProjectTypeChanged only when the value differs.
            Enum projectType = GetEnumTypeValueByIndex(ProjectIndex, ProjectType);
            if (projectType != null)
                ProjectType = projectType;

            if (ProjectSelector == ProjectSelection.TypeNone)
                return;

            foreach (UIElement element in mainControlStack.Children)
            {
                SideMenuGroup group = element as SideMenuGroup;

                if (group != null && group != FirstGroup)
                {
                    group.Visibility = group.GetVisibilityByProjectIndex(projectIndex);

                    foreach (UIElement innerElement in group.panel.Children)
                    {
                        SideMenuItem innerMenuItem;
                        innerMenuItem = innerElement as SideMenuItem;
                        if (innerMenuItem != null)
                        {
                            innerMenuItem.Visibility = innerMenuItem.GetVisibilityByProjectIndex(projectIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the selected item's page for the current ProjectIndex in the attached frame, or
        /// falls back to the previous item's page. For example, selecting an item with no page for
        /// project 1 keeps the previous item's project 1 page. Before navigating, a public method
        /// named by the item's NavData is looked up on the page by reflection and called with that
        /// NavData as its only argument.
        /// </summary>
        private void NavigateToSelectedPage()
        {
            Page currentPage;
            Page itemPage;
            Page page;
            NavigationBaseData navData;
            System.Reflection.MethodInfo method;
            object[] parameters;

            if (attachedFrame == null)
                return;

            currentPage = attachedFrame.Content as Page;
            itemPage = selectedItem == null ? null : selectedItem.Pages[ProjectIndex];
            page = itemPage;

            if (page == null && prevSelectedItem != null)
                page = prevSelectedItem.Pages[ProjectIndex];

            if (PageChanged != null)
            {
                AttachedPageEventArgs args = new AttachedPageEventArgs(currentPage, page);
                PageChanged(this, args);
            }

            if (page == null)
                return;

            // prevSelectedItem only advances to items that supplied their own page, so the
            // fallback always refers to an item that had one.
            if (itemPage != null)
                prevSelectedItem = selectedItem;

            // NavData comes from the selected item even when the page came from the fallback item.
            if (selectedItem != null)
            {
                navData = selectedItem.NavData[ProjectIndex];
            }
            else
            {
                navData = null;
            }

            if (navData != null && !string.IsNullOrEmpty(navData.NavigationMethod))
            {
                method = page.GetType().GetMethod(navData.NavigationMethod);

                if (method != null)
                {
                    parameters = new object[1];
                    parameters[0] = navData;

                    method.Invoke(page, parameters);
                }
            }

            attachedFrame.Navigate(page);

            // After navigation the selected item is handed to FocusedControl.FocusedElement.
            FocusedControl.FocusedElement = SelectedItem;
        }

        /// <summary>
        /// Groups are addressed by their position in the stack, so insertion order decides which
        /// group is the project chooser and which enum property each group uses.
        /// </summary>
        public SideMenuGroup FirstGroup
        {
            get { return GetGroupByIndex(0); }
        }

        public SideMenuGroup SecondGroup
        {
            get { return GetGroupByIndex(1); }
        }

        public SideMenuGroup ThirdGroup
        {
            get { return GetGroupByIndex(2); }
        }

        public SideMenuGroup FourthGroup
        {
            get { return GetGroupByIndex(3); }
        }

        public SideMenuGroup FifthGroup
        {
            get { return GetGroupByIndex(4); }
        }

        public SideMenuGroup SixGroup
        {
            get { return GetGroupByIndex(5); }
        }

        public SideMenuGroup SevenGroup
        {
            get { return GetGroupByIndex(6); }
        }

        /// <summary>
        /// Returns null for positions outside the stack and for children that are not groups.
        /// </summary>
        public SideMenuGroup GetGroupByIndex(int index)
        {
            if (index >= 0 && index < mainControlStack.Children.Count)
                return mainControlStack.Children[index] as SideMenuGroup;

            return null;
        }

        /// <summary>
        /// Returns the value at the given position in Enum.GetValues order of enumValue's type;
        /// enumValue only supplies the type and must itself be defined. For example, index 1 with
        /// any defined ProjectSelection value returns TypePage. A negative index, a null or
        /// undefined value, or an index past the last value returns null.
        /// </summary>
        private static Enum GetEnumTypeValueByIndex(int index, Enum enumValue)
        {
            if (index >= 0 && enumValue != null)
            {
                Type groupType = enumValue.GetType();

                if (Enum.IsDefined(groupType, enumValue))
                {
                    Array values = Enum.GetValues(groupType);

                    if (index < values.Length)
                        return values.GetValue(index) as Enum;
                }
            }

            return null;
        }

        /// <summary>
        /// Inverse of GetEnumTypeValueByIndex; TypeMenu gives 2. Null values and values not defined
        /// in their enum give -1.
        /// </summary>
        private static int GetEnumValueIndex(Enum groupValue)
        {
            Int32 result = -1;
            Type groupType;

            if (groupValue != null)
            {
                groupType = groupValue.GetType();

                if (Enum.IsDefined(groupType, groupValue))
                    result = Array.IndexOf(Enum.GetValues(groupValue.GetType()), groupValue);
            }

            return result;
        }

        /// <summary>
        /// Counts the members of the value's enum, for example 3 for any defined ProjectSelection
        /// value. Null or undefined values give -1, which callers treat as "no limit".
        /// </summary>
        private static int GetEnumValuesCount(Enum groupValue)
        {
            Array values;
            Type groupType;
            int result = -1;

            if (groupValue != null)
            {
                groupType = groupValue.GetType();

                if (Enum.IsDefined(groupType, groupValue))
                {
                    values = Enum.GetValues(groupValue.GetType());
                    result = values.Length;
                }
            }

            return result;
        }
    }
}
