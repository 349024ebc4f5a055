namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions used when creating a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions the ad banner at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions the ad banner at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions the ad banner at the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions the ad banner at the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions the ad banner at the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions the ad banner at the bottom right of the screen.
        /// </summary>
        BottomRight
    }
}  // namespace GoogleMobileAds.Api
