/*
 * Three event-argument classes, each carrying the before and after values of a change: a side-menu
 * item, an attached page, or a project type with its index. Every value is fixed by the
 * constructor and exposed read-only. The one exception is SkipChanges on the menu-item and
 * project-type classes, which starts false and can be set by whoever receives the arguments.
 */
#region Using Directives

using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

#endregion

namespace BraveRex.SideMenu
{
    /// <summary>
    /// Carries the outgoing and incoming menu items; SkipChanges is its only member that can change
    /// after construction.
    /// </summary>
    public class SideMenuEventArgs : EventArgs
    {
        private SideMenuItem previousItem;
        private SideMenuItem nextItem;
        /// <summary>
        /// Set to false in the constructor, so it becomes true only if a receiver assigns it.
        /// </summary>
        private bool skipChanges;

        public SideMenuItem PreviousItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return previousItem;
            }
        }
        public SideMenuItem NextItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nextItem;
            }
        }
        public bool SkipChanges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return skipChanges;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                skipChanges = value;
            }
        }

        /// <summary>
        /// Stores both items exactly as passed with no null check, so either property can read back
        /// as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SideMenuEventArgs(SideMenuItem previousItem, SideMenuItem nextItem)
        {
            this.skipChanges = false;
            this.nextItem = nextItem;
            this.previousItem = previousItem;
        }
    }

    /// <summary>
    /// Unlike the other two classes, this one has no writable member, so receivers can only read
    /// the page pair.
    /// </summary>
    public class AttachedPageEventArgs : EventArgs
    {
        private Page previousPage;
        private Page nextPage;

        public Page PreviousPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return previousPage;
            }
        }
        public Page NextPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nextPage;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AttachedPageEventArgs(Page previousPage, Page nextPage)
        {
            this.nextPage = nextPage;
            this.previousPage = previousPage;
        }
    }

    /// <summary>
    /// Each side pairs an int index with a value typed as the base Enum, so any enum type can be
    /// passed in boxed form.
    /// </summary>
    public class ProjectTypeEventArgs : EventArgs
    {
        private int previousIndex;
        private int nextIndex;
        private Enum previousType;
        private Enum nextType;
        private bool skipChanges;

        public int PreviousIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return previousIndex;
            }
        }
        public int NextIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nextIndex;
            }
        }
        public Enum PreviousType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return previousType;
            }
        }
        public Enum NextType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nextType;
            }
        }
        public bool SkipChanges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return skipChanges;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                skipChanges = value;
            }
        }

        /// <summary>
        /// Stores all four values as given; it does not check that an index matches its Enum value
        /// or that it is non-negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectTypeEventArgs(int previousIndex, int nextIndex, Enum previousType, Enum nextType)
        {
            this.skipChanges = false;
            this.previousIndex = previousIndex;
            this.nextIndex = nextIndex;
            this.previousType = previousType;
            this.nextType = nextType;
        }
    }
}
