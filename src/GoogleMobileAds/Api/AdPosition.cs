namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The location on the screen where a BannerView should be placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The banner ad will appear at the top of the screen width.
        /// </summary>
        Top,

        /// <summary>
        /// The banner ad will appear at the bottom of the screen width.
        /// </summary>
        Bottom
    }
}
