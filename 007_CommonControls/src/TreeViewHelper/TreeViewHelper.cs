/*
 * Expands every node of a WPF tree view, or finds and selects the node holding a given data item,
 * by walking item containers level by level. Both public methods hand off to recursive helpers
 * typed on ItemsControl so they can recurse into TreeViewItem children. When a node's child
 * containers are already generated the helper recurses at once. Otherwise it attaches a
 * StatusChanged handler that continues the walk and removes itself once generation finishes, so
 * deeper levels may be handled after the public call returns.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace CommonControls.TreeViewHelper
{
    public static class TreeViewHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExpandAllInternal(this ItemsControl treeView)
        {
            foreach (var residentItem in treeView.Items)
            {
                var currentContainer =
                    treeView.ItemContainerGenerator.ContainerFromItem(residentItem) as TreeViewItem;
                // Items with no generated container are skipped, so they and their subtrees stay
                // collapsed.
                if (currentContainer is null) continue;
                if (currentContainer.Items.Count <= 0) continue;

                // The node is expanded before the status check, and that check decides whether to
                // recurse now or wait for StatusChanged.
                currentContainer.IsExpanded = true;
                if (currentContainer.ItemContainerGenerator.Status ==
                    System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                {
                    ExpandAllInternal(currentContainer);
                    continue;
                }

                // This local function captures this iteration's container, so each waiting node
                // gets its own handler. It detaches only after ContainersGenerated, so it stays
                // attached through any earlier status changes.
                void ExpandHandler(object? _, EventArgs __)
                {
                    if (currentContainer.ItemContainerGenerator.Status ==
                        System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        ExpandAllInternal(currentContainer);
                        currentContainer.ItemContainerGenerator.StatusChanged -= ExpandHandler;
                    }
                }

                currentContainer.ItemContainerGenerator.StatusChanged += ExpandHandler;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExpandAll(this TreeView treeView)
        {
            treeView.ExpandAllInternal();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SelectItemInternal(this ItemsControl treeView, object? item)
        {
            // The first pass checks only this level, so a direct match is selected before any node
            // is expanded.
            foreach (var residentItem in treeView.Items)
            {
                // The == here is reference equality on object, so an equal but distinct instance
                // does not match.
                if (residentItem == item)
                {
                    var currentContainer =
                        treeView.ItemContainerGenerator.ContainerFromItem(residentItem) as TreeViewItem;
                    if (currentContainer is null) continue;
                    currentContainer.IsSelected = true;
                    currentContainer.BringIntoView();
                    currentContainer.Focus();
                    return true;
                }
            }

            foreach (var residentItem in treeView.Items)
            {
                var currentContainer =
                    treeView.ItemContainerGenerator.ContainerFromItem(residentItem) as TreeViewItem;
                if (currentContainer is null) continue;
                if (currentContainer.Items.Count <= 0) continue;

                // The previous state is saved so a branch that turns out not to hold the item can
                // be collapsed back.
                var isExpanded = currentContainer.IsExpanded;
                currentContainer.IsExpanded = true;

                if (currentContainer.ItemContainerGenerator.Status ==
                    System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                {
                    if (currentContainer.SelectItemInternal(item))
                    {
                        return true;
                    }

                    currentContainer.IsExpanded = isExpanded;
                    continue;
                }

                void SelectHandler(object? _, EventArgs __)
                {
                    if (currentContainer.ItemContainerGenerator.Status ==
                        System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        // A deferred search cannot report back to the caller. On failure it sets
                        // the node collapsed rather than restoring the saved state.
                        if (!SelectItemInternal(currentContainer, item))
                        {
                            currentContainer.IsExpanded = false;
                        }

                        currentContainer.ItemContainerGenerator.StatusChanged -= SelectHandler;
                    }
                }

                currentContainer.ItemContainerGenerator.StatusChanged += SelectHandler;
            }

            // A false result also covers searches still waiting in handlers, which may select the
            // item later.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SelectItem(this TreeView treeView, object item)
        {
            // The result is discarded, so callers cannot tell whether the item was selected.
            treeView.SelectItemInternal(item);
        }
    }
}
