/*
 * Helpers around the element that holds keyboard focus: they read or move focus, push its bound
 * values back to their sources, and nudge an element's size up and back. UpdateBindingSource and
 * the parameterless Refresh both go through FocusedElement, so they act on nothing unless the
 * focused input element is a FrameworkElement. A static switch shared by the whole process can
 * turn the binding push off.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace BraveRex
{
    /// <summary>
    /// Picks which dimension Refresh nudges; Both changes height and width together.
    /// </summary>
    public enum RefreshDirection
    {
        Vertical,
        Horizontal,
        Both
    }
    public static class FocusedControl
    {
        public static FrameworkElement FocusedElement
        {
            get
            {
                IInputElement element = Keyboard.FocusedElement;

                // The loop runs at most once: it returns the focused element if that is a
                // FrameworkElement, and otherwise clears element so the getter gives null.
                while (element != null)
                {
                    FrameworkElement frameworkElement = element as FrameworkElement;

                    if (frameworkElement != null)
                    {
                        return frameworkElement;
                    }
                    element = null;
                }
                return null;
            }
            set
            {
                IInputElement element = value;

                Keyboard.Focus(element);
            }
        }

        /// <summary>
        /// Read only by UpdateBindingSource; starts on.
        /// </summary>
        static bool m_enableDataContextSwiching = true;

        public static bool EnableDataContextSwiching
        {
            get { return m_enableDataContextSwiching; }
            set { m_enableDataContextSwiching = value; }
        }
        /// <summary>
        /// Writes the current target value of each data-bound local property of the focused element
        /// back to its source and returns how many it pushed, for example 2 for a focused box whose
        /// text and tag are both bound. Returns 0 when the switch is off or no FrameworkElement has
        /// focus.
        /// </summary>
        public static int UpdateBindingSource()
        {
            int count = 0;

            if (!EnableDataContextSwiching)
            {
                return count;
            }
            FrameworkElement element = FocusedElement;

            if (element != null)
            {
                // Bindings set directly on the element are stored as local values, so walking the
                // local values reaches each of them.
                LocalValueEnumerator lve = element.GetLocalValueEnumerator();

                while (lve.MoveNext())
                {
                    LocalValueEntry current = lve.Current;

                    if (!BindingOperations.IsDataBound(element, current.Property))
                    {
                        continue;
                    }
                    BindingExpression be = element.GetBindingExpression(current.Property);

                    if (be != null)
                    {
                        count++;
                        be.UpdateSource();

                        continue;
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// Applies the overload below to the focused element and returns false when no
        /// FrameworkElement has focus.
        /// </summary>
        public static bool Refresh(RefreshDirection direction = RefreshDirection.Vertical, double step = 0.5)
        {
            return Refresh(FocusedElement, direction, step);
        }
        /// <summary>
        /// Adds step to the chosen dimension and then subtracts it, so each dimension is written
        /// twice; with Height 100 and step 0.5 it goes to 100.5 and then back to 100. Returns true
        /// for any non-null element and false for null.
        /// </summary>
        public static bool Refresh(FrameworkElement element, RefreshDirection direction = RefreshDirection.Vertical, double step = 0.5)
        {
            bool ret = false;

            if (element != null)
            {
                switch (direction)
                {
                    case RefreshDirection.Vertical:

                        element.Height = element.Height + step;
                        element.Height = element.Height - step;

                        break;

                    case RefreshDirection.Horizontal:

                        element.Width = element.Width + step;
                        element.Width = element.Width - step;

                        break;

                    case RefreshDirection.Both:

                        // Both grows height and width before shrinking either, so the element
                        // briefly holds the size that is larger in both dimensions.
                        element.Height = element.Height + step;
                        element.Width = element.Width + step;

                        element.Height = element.Height - step;
                        element.Width = element.Width - step;

                        break;
                }
                ret = true;
            }
            return ret;
        }
    }
}
