namespace Facebook.Unity
{
    /// <summary>
    /// Share dialog mode.
        /// NATIVE - The control between native or web dialog mode is controlled by the native
        ///          dialogs. Regardless of what the user chooses, the callback will come back
        ///          as a web URL.
        /// WEB - Attempts to open in WEB mode.
        /// FEED - Attempts to open in WEB mode with the FEED shp quert String that will show
        ///        a simpler dialog.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// The automatic mode. Lets FB App decide the dialog mode.
        /// </summary>
        AUTOMATIC,

        /// <summary>
        /// The native mode.
        /// </summary>
        NATIVE,

        /// <summary>
        /// The web mode.
        /// </summary>
        WEB,

        /// <summary>
        /// The feed mode.
        /// </summary>
        FEED
    }
}
