namespace CommonControls.Communication
{
    /// <summary>
    /// How the program was started: on its own, or by a host program through CommunicationObject.
    /// </summary>
    public enum StartupType
    {
        Standalone = 0
    }

    public delegate void NotifyLSaveHandler();

    public delegate void NotifyLLoadHandler();

    public delegate void NotifyLCloseHandler();

    public delegate void NotifyLSavedHandler();

    public delegate void NotifyLLoadedHandler();
}
