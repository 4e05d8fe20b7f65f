/*
 * Shows a contact form as one reusable window. Both public overloads forward through
 * ShowContactWindow, which casts its loosely typed arguments and calls ShowContactForm. That
 * method keeps one WPFHost in a static field. It builds and shows a new host when none exists or
 * the last one was disposed, and otherwise raises the existing window. Each small internal wrapper
 * performs one property set or call by casting an object argument, and the static constructor runs
 * a public key token comparison before any member is used.
 */
using CommonControls.Configuration;
using CommonControls.Containers;
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CommunicationComponents
{
    /// <summary>
    /// Provides helper methods for displaying the contact form.
    /// </summary>
    public partial class ContactHelper
    {
        /// <summary>
        /// Shared by every call in the process; closing the window leaves a disposed instance here,
        /// which ShowContactForm detects and replaces.
        /// </summary>
        private static WPFHost<ContactControl> contactHost;

        /// <summary>
        /// Displays the contact form with the default application icon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowContactControl(IWin32Window owner, ICommonAppSettings settings)
        {
            // A null icon is handed on unchanged to the WPFHost constructor.
            ShowContactWindow(owner, settings, null);
        }

        /// <summary>
        /// Displays the contact form with the specified icon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowContactControl(IWin32Window owner, ICommonAppSettings settings, Icon ico)
        {
            ShowContactWindow(owner, settings, ico);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowContactForm(IWin32Window owner, ICommonAppSettings settings, Icon icon)
        {
            // The null test must come first because IsControlDisposed casts and dereferences its
            // argument.
            if (contactHost == null || IsControlDisposed(contactHost))
            {
                // Settings and icon are consumed only here; when the window already exists, the
                // values passed by later calls are ignored.
                ContactControl ctl = new ContactControl(settings);
                contactHost = new WPFHost<ContactControl>(ctl, (string)GetFormTitle(), icon);
                // Size is set in pixels through Control.Width and Control.Height, giving an 800 by
                // 440 window.
                SetWidth(contactHost, 800);
                SetHeight(contactHost, 440);
                SetStartPosition(contactHost, FormStartPosition.CenterScreen);
                SetPadding(contactHost, new Padding(0));
                // Form.Show is modeless, so this returns while the window stays open; passing
                // owner keeps it above the calling window.
                ShowWithOwner(contactHost, owner);
            }
            else
            {
                // Reached while an undisposed window exists, so a repeated request raises it
                // instead of opening a second one.
                BringToFront2(contactHost);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContactHelper()
        {
            // StartupHost.Initialize runs before InitializeInstance on every new instance.
            RunStartupCheck();
            InitializeInstance(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ContactHelper()
        {
            // Resolves a type from the given metadata token and takes the public key token of its
            // declaring assembly. It base64-encodes that token, passes the text with a fixed
            // string to GuardHelper, and compares the result with a second fixed string.
            if (IsDifferent(EqualsText(EncodeBase64(GetPublicKeyToken2(ToType(ResolveTypeHandle(33554444)).Assembly.GetName())), "eVvHXoqWI"), "SANlKs56x8gdK3lcgetROjm9OXLQCWhL39wlEvNhw7s="))
            {
                // The loop has no exit condition; control leaves it only if HaltExecution does not
                // return normally, so type initialization cannot finish on a mismatch.
                while (true)
                {
                    HaltExecution();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowContactWindow(object b, object e, object f)
        {
            // Each cast throws InvalidCastException for a non-null argument of another type, while
            // null passes through as null.
            ShowContactForm((IWin32Window)b, (ICommonAppSettings)e, (Icon)f);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlDisposed(object b)
        {
            // This and the following wrappers require the host to be a Control, and a Form where
            // Form members are used.
            return ((Control)b).IsDisposed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormTitle()
        {
            return global::CommunicationComponents.Properties.Resources.ContactFormTitle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidth(object b, int e)
        {
            ((Control)b).Width = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeight(object b, int e)
        {
            ((Control)b).Height = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object b, FormStartPosition e)
        {
            ((Form)b).StartPosition = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPadding(object b, Padding e)
        {
            ((Control)b).Padding = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowWithOwner(object b, object e)
        {
            ((Form)b).Show((IWin32Window)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringToFront2(object b)
        {
            ((Control)b).BringToFront();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunStartupCheck()
        {
            global::Core.Bootstrap.StartupHost.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return global::Core.Metadata.MetadataResolver.ResolveTypeHandle(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static global::System.Type ToType(RuntimeTypeHandle b)
        {
            return global::System.Type.GetTypeFromHandle(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicKeyToken2(object b)
        {
            return ((AssemblyName)b).GetPublicKeyToken();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeBase64(object b)
        {
            return global::System.Convert.ToBase64String((byte[])b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EqualsText(object b, object e)
        {
            return global::Localization.GuardHelper.INJKCDKKNDMOFPELMNMAPNKJGMPPMNEOBPPO((string)b, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDifferent(object b, object e)
        {
            // String inequality compares values ordinally, and two nulls count as equal.
            return (string)b != (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HaltExecution()
        {
            global::Localization.GuardHelper.ce4DmfsmSrOT856tDgfrkMb();
        }
    }
}
