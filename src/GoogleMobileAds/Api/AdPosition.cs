namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position of a Google Mobile Ads banner on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The ad view is positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// The ad view is positioned at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// The ad view is position on the top-left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The ad view is position on the top-right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// The ad view is position on the bottom-left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The ad view is position on the bottom-right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// The ad view is centered on the screen.
        /// </summary>
        Center
    }
}
