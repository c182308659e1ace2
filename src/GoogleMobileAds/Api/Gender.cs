namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}
