namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Implemented by ad wrappers to pass platform ad events on to the game. FireAdFailedToLoad
    /// carries the error text.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// An ad request loaded an ad.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// An ad request did not load an ad.
        /// </summary>
        /// <param name="message">Message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// The ad expanded to an overlay.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// The ad is closing the overlay.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// The ad closed the overlay.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// The user left the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
