namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Demographic gender.
    /// </summary>
    /// <remarks>
    /// See <see href="https://developers.google.com/mobile-ads-sdk/docs/admob/additional-features#demographic">Targeting Additional Features</see> for more information.
    /// </remarks>
    public enum Gender {
        /// <summary>
        /// Demographic gender unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Demographic gender male.
        /// </summary>
        Male,

        /// <summary>
        /// Demographic gender female.
        /// </summary>
        Female
    }
}  // namespace GoogleMobileAds.Api
