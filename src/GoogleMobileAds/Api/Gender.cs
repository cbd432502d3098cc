namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A list of Gender values for ad targeting
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so a default Gender value is Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
