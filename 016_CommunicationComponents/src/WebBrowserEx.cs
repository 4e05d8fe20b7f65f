/*
 * WebBrowserEx adds navigation, error, download and refresh events to the WinForms browser
 * control, fed by the COM DWebBrowserEvents2 interface. When the control builds its event sink, it
 * also creates a private WebBrowserEventSink and connects it to the ActiveX instance's connection
 * point. From then on the browser calls the sink, the sink forwards each call to the owner's
 * matching On method, and that method invokes whatever delegates are stored in the handler fields.
 * Subscribing and unsubscribing replace those fields with a lock-free compare-exchange loop.
 * Cancel decisions flow back the other way: handlers set Cancel on the args, and the On method
 * copies it into the out parameter that becomes the COM caller's ref bool.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using CommonControls;

namespace CommunicationComponents
{
    public class WebBrowserEx : WebBrowser
    {

        #region Private

        //EventHandlers
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Receives the COM event calls; this field keeps a reference to the object passed to the
        /// connection point for the control's lifetime.
        /// </summary>
        private WebBrowserEventSink sink = null;

        #endregion
        #region GC-Protects

        /// <summary>
        /// Each of these fields holds the combined invocation list for one event, and null means no
        /// subscribers. The add and remove accessors swap them atomically, and the On methods read
        /// each one once into a local.
        /// </summary>
        private WebBrowserNavigateErrorEventHandler navigateErrorHandler;
        private WebBrowserDownloadCompleteEventHandler downloadCompleteHandler;
        private WebBrowserRefreshEventHandler refreshHandler;
        private WebBrowserRefresh2EventHandler refresh2Handler;
        private EventHandler<WebBrowserExtendedNavigatingEventArgs> beforeNavigateHandler;
        private EventHandler<WebBrowserExtendedNavigatingEventArgs> beforeNewWindowHandler;

        #endregion

        /// <summary>
        /// Under code access security, LinkDemand requires the immediate caller to have full trust,
        /// checked when the call is linked rather than by a stack walk.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void CreateSink()
        {
            // The base setup runs before the extra sink is attached, so the control's own event
            // wiring is in place first.
            base.CreateSink();
            sink = new WebBrowserEventSink(this);
            // Creating the cookie subscribes the sink to DWebBrowserEvents2 on the underlying
            // browser, so browser events start arriving on the sink's methods.
            cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ActiveXInstance, sink, typeof(DWebBrowserEvents2));
        }
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void DetachSink()
        {
            // The null check makes repeated DetachSink calls harmless, and clearing the field
            // prevents a second Disconnect on the same cookie. Disconnecting happens before the
            // base detach so no more calls reach the sink afterward.
            if (cookie != null) { cookie.Disconnect(); cookie = null; }
            base.DetachSink();
        }
        public event WebBrowserNavigateErrorEventHandler NavigateError
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            add
            {
                WebBrowserNavigateErrorEventHandler previousHandler;
                // This loop reads the field, builds a combined delegate, and stores it only if the
                // field still holds what was read. If another thread changed it first,
                // CompareExchange returns the newer value and the loop retries. For example, the
                // field is A and this thread adds B while another thread stores A+C: the exchange
                // fails and returns A+C, and the retry stores A+C+B, so neither subscription is
                // lost.
                WebBrowserNavigateErrorEventHandler currentHandler = this.navigateErrorHandler;
                do
                {
                    previousHandler = currentHandler;
                    WebBrowserNavigateErrorEventHandler newHandler = (WebBrowserNavigateErrorEventHandler)Delegate.Combine(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.navigateErrorHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            remove
            {
                WebBrowserNavigateErrorEventHandler previousHandler;
                WebBrowserNavigateErrorEventHandler currentHandler = this.navigateErrorHandler;
                do
                {
                    previousHandler = currentHandler;
                    // Delegate.Remove drops the last occurrence of value. If value was never
                    // added, the result equals previousHandler, the exchange succeeds and nothing
                    // changes. Removing the only handler yields null.
                    WebBrowserNavigateErrorEventHandler newHandler = (WebBrowserNavigateErrorEventHandler)Delegate.Remove(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.navigateErrorHandler, newHandler, previousHandler);

                } while (currentHandler != previousHandler);
            }
        }
        public event WebBrowserDownloadCompleteEventHandler DownloadComplete
        {
            // Same compare-exchange pattern as NavigateError, applied to the download-complete
            // field.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            add
            {
                WebBrowserDownloadCompleteEventHandler previousHandler;
                WebBrowserDownloadCompleteEventHandler currentHandler = this.downloadCompleteHandler;
                do
                {
                    previousHandler = currentHandler;
                    WebBrowserDownloadCompleteEventHandler newHandler = (WebBrowserDownloadCompleteEventHandler)Delegate.Combine(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.downloadCompleteHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            remove
            {
                WebBrowserDownloadCompleteEventHandler previousHandler;
                WebBrowserDownloadCompleteEventHandler currentHandler = this.downloadCompleteHandler;
                do
                {
                    previousHandler = currentHandler;
                    WebBrowserDownloadCompleteEventHandler newHandler = (WebBrowserDownloadCompleteEventHandler)Delegate.Remove(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.downloadCompleteHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
        }
        public event WebBrowserRefreshEventHandler Refresh
        {
            // Same compare-exchange pattern, applied to the refresh field.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            add
            {
                WebBrowserRefreshEventHandler previousHandler;
                WebBrowserRefreshEventHandler currentHandler = this.refreshHandler;
                do
                {
                    previousHandler = currentHandler;
                    WebBrowserRefreshEventHandler newHandler = (WebBrowserRefreshEventHandler)Delegate.Combine(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.refreshHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            remove
            {
                WebBrowserRefreshEventHandler previousHandler;
                WebBrowserRefreshEventHandler currentHandler = this.refreshHandler;
                do
                {
                    previousHandler = currentHandler;
                    WebBrowserRefreshEventHandler newHandler = (WebBrowserRefreshEventHandler)Delegate.Remove(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.refreshHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
        }
        public event WebBrowserRefresh2EventHandler Refresh2
        {
            // Same compare-exchange pattern, applied to the refresh2 field.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            add
            {
                WebBrowserRefresh2EventHandler previousHandler;
                WebBrowserRefresh2EventHandler currentHandler = this.refresh2Handler;
                do
                {
                    previousHandler = currentHandler;
                    WebBrowserRefresh2EventHandler newHandler = (WebBrowserRefresh2EventHandler)Delegate.Combine(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.refresh2Handler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            remove
            {
                WebBrowserRefresh2EventHandler previousHandler;
                WebBrowserRefresh2EventHandler currentHandler = this.refresh2Handler;
                do
                {
                    previousHandler = currentHandler;
                    WebBrowserRefresh2EventHandler newHandler = (WebBrowserRefresh2EventHandler)Delegate.Remove(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.refresh2Handler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
        }
        public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNavigate
        {
            // Same compare-exchange pattern, applied to the before-navigate field.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler<WebBrowserExtendedNavigatingEventArgs> previousHandler;
                EventHandler<WebBrowserExtendedNavigatingEventArgs> currentHandler = this.beforeNavigateHandler;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<WebBrowserExtendedNavigatingEventArgs> newHandler = (EventHandler<WebBrowserExtendedNavigatingEventArgs>)Delegate.Combine(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.beforeNavigateHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler<WebBrowserExtendedNavigatingEventArgs> previousHandler;
                EventHandler<WebBrowserExtendedNavigatingEventArgs> currentHandler = this.beforeNavigateHandler;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<WebBrowserExtendedNavigatingEventArgs> newHandler = (EventHandler<WebBrowserExtendedNavigatingEventArgs>)Delegate.Remove(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.beforeNavigateHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
        }
        public event EventHandler<WebBrowserExtendedNavigatingEventArgs> BeforeNewWindow
        {
            // Same compare-exchange pattern, applied to the new-window field.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler<WebBrowserExtendedNavigatingEventArgs> previousHandler;
                EventHandler<WebBrowserExtendedNavigatingEventArgs> currentHandler = this.beforeNewWindowHandler;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<WebBrowserExtendedNavigatingEventArgs> newHandler = (EventHandler<WebBrowserExtendedNavigatingEventArgs>)Delegate.Combine(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.beforeNewWindowHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler<WebBrowserExtendedNavigatingEventArgs> previousHandler;
                EventHandler<WebBrowserExtendedNavigatingEventArgs> currentHandler = this.beforeNewWindowHandler;
                do
                {
                    previousHandler = currentHandler;
                    EventHandler<WebBrowserExtendedNavigatingEventArgs> newHandler = (EventHandler<WebBrowserExtendedNavigatingEventArgs>)Delegate.Remove(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref this.beforeNewWindowHandler, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
        }

        /// <summary>
        /// Called by the sink when the browser is about to open a new window; the value written to
        /// cancel is returned to the browser.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void OnBeforeNewWindow(String url, out bool cancel)
        {
            EventHandler<WebBrowserExtendedNavigatingEventArgs> evt;
            WebBrowserExtendedNavigatingEventArgs args;

            // Reading the field once means a concurrent removal that sets it to null cannot make
            // the invocation below fail after the null check.
            evt = beforeNewWindowHandler;
            // With no subscribers the new window is never cancelled.
            if (evt == null) { cancel = false; return; }

            // A new-window request carries no target frame here, so the frame argument is null.
            args = new WebBrowserExtendedNavigatingEventArgs(url, null);
            evt(this, args);
            // All handlers share one args object, so each one sees the Cancel value left by the
            // previous handler, and the final value is what the last one set.
            cancel = args.Cancel;
        }
        /// <summary>
        /// Called by the sink before each navigation; url and frame come from the browser, and the
        /// cancel result is handed back to it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void OnBeforeNavigate(String url, String frame, out bool cancel)
        {
            EventHandler<WebBrowserExtendedNavigatingEventArgs> evt;
            WebBrowserExtendedNavigatingEventArgs args;

            evt = beforeNavigateHandler;
            if (evt == null) { cancel = false; return; }

            // The frame name is passed through as received, so it may be null or empty depending
            // on what the browser supplied.
            args = new WebBrowserExtendedNavigatingEventArgs(url, frame);
            evt(this, args);
            cancel = args.Cancel;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void OnDownloadComplete()
        {
            // The handler takes no arguments, so subscribers get neither sender nor event data.
            WebBrowserDownloadCompleteEventHandler handler = downloadCompleteHandler;
            if (handler != null) { handler(); }
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            WebBrowserNavigateErrorEventHandler handler = navigateErrorHandler;
            if (handler != null) { handler(this, e); }
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual void OnRefresh()
        {
            WebBrowserRefreshEventHandler handler = refreshHandler;
            if (handler != null) { handler(); }
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual void OnRefresh2(ref object level)
        {
            WebBrowserRefresh2EventHandler handler = refresh2Handler;
            if (handler != null) { handler(ref level); }
        }

        #region class WebBrowserEventSink

        /// <summary>
        /// StandardOleMarshalObject makes COM use standard marshaling for this object, so browser
        /// calls are delivered through the apartment that created it rather than directly on
        /// arbitrary threads.
        /// </summary>
        private class WebBrowserEventSink : System.Runtime.InteropServices.StandardOleMarshalObject, DWebBrowserEvents2
        {
            /// <summary>
            /// Back-reference used by every sink method to reach the control's On methods.
            /// </summary>
            private WebBrowserEx owner;

            public WebBrowserEventSink(WebBrowserEx owner)
            {
                this.owner = owner;
            }

            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {
                // The COM variants are cast directly, so a url or frame that is not a string, or a
                // status code that is not an int, throws InvalidCastException here.
                owner.OnNavigateError(new WebBrowserNavigateErrorEventArgs((string)url, (string)frame, (int)statusCode, cancel));
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public void BeforeNavigate2(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
            {
                // The out argument writes straight into the browser's ref cancel, so a handler
                // setting Cancel stops the navigation.
                owner.OnBeforeNavigate((String)url, (String)targetFrameName, out cancel);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public void DownloadComplete()
            {
                owner.OnDownloadComplete();
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public void NewWindow3(ref object pDisp, ref bool cancel, uint flags, string urlContext, string url)
            {
                // Only the target url is forwarded; flags, urlContext and pDisp are not passed on
                // to subscribers.
                owner.OnBeforeNewWindow(url, out cancel);
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public void Refresh()
            {
                owner.OnRefresh();
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            public void Refresh2(ref object level)
            {
                // Passing level by ref lets any change made by a handler return to the browser.
                owner.OnRefresh2(ref level);
            }
        }

		#endregion

    }
}
