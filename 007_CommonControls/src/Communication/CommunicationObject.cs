/*
 * Relays lifecycle notifications and holds a shared payload between components. Each Notify method
 * raises its matching event only when a handler is attached, so a call with no subscribers does
 * nothing. The DataObject setter sends AssemblyResolverRequest values to AssemblyResolverObject
 * instead of the general payload. Startup mode starts as Standalone and can be read or set either
 * as the enum or as its integer value.
 */
namespace CommonControls.Communication
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using System.Windows.Forms;

    public partial class CommunicationObject 
    {
        public event NotifyLSaveHandler NotifyLSaveEvent;
        /// <summary>
        /// Uses the same NotifyLSaveHandler delegate type as NotifyLSaveEvent and is raised only by
        /// NotifyLAssemblyResolveSave.
        /// </summary>
        public event NotifyLSaveHandler NotifyLAssemblyResolveSaveEvent;
        public event NotifyLLoadHandler NotifyLLoadEvent;
        public event NotifyLCloseHandler NotifyLCloseEvent;
        public event NotifyLSavedHandler NotifyLSavedEvent;
        public event NotifyLLoadedHandler NotifyLLoadedEvent;
        private object m_lparam;
        private object m_AssemblyResolverObject;
        StartupType m_startupMode;
        public CommunicationObject()
        {
            m_startupMode = StartupType.Standalone;
        }

        public object DataObject
        {
            get { return m_lparam; }
            set
            {
                // A resolver request leaves m_lparam untouched, so the getter keeps returning the
                // previous payload.
                if (value is AssemblyResolverRequest)
                {
                    AssemblyResolverObject = value;
                    return;
                }

                m_lparam = value;
            }
        }

        public object AssemblyResolverObject
        {
            get { return m_AssemblyResolverObject; }
            set { m_AssemblyResolverObject = value; }
        }

        public void NotifyLAssemblyResolveSave()
        {
            // Invoking a delegate with no subscribers would throw NullReferenceException, hence
            // the null check here and in each Notify method.
            if (NotifyLAssemblyResolveSaveEvent != null)
                NotifyLAssemblyResolveSaveEvent();
        }

        public void NotifyLSave()
        {
            if (NotifyLSaveEvent != null)
                NotifyLSaveEvent();
        }

        public void NotifyLLoad()
        {
            if (NotifyLLoadEvent != null)
                NotifyLLoadEvent();
        }
        public void NotifyLClose()
        {
            if (NotifyLCloseEvent != null)
                NotifyLCloseEvent();
        }
        public void NotifyLSaved()
        {
            if (NotifyLSavedEvent != null)
                NotifyLSavedEvent();
            
        }
        public void NotifyLLoaded()
        {
            if (NotifyLLoadedEvent != null)
                NotifyLLoadedEvent();

        }


        public StartupType StartupMode
        {
            get
            {
                return m_startupMode;
            }

            set
            {
                m_startupMode = value;
            }
        }


        public int StartupModeInteger
        {
            get
            {
                return (int)m_startupMode;
            }

            set
            {
                // Enum.ToObject also accepts integers that match no named StartupType member,
                // storing them without error.
                m_startupMode = (StartupType)Enum.ToObject(typeof(StartupType), value);
            }
        }
    }
}
