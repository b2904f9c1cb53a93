namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a location on the screen where a banner may be placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions a banner at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions a banner at the bottom of the screen.
        /// </summary>
        Bottom
    }
}
