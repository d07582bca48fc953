namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unkonwn gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// User identifies as male.
        /// </summary>
        Male,

        /// <summary>
        /// User identifies as female.
        /// </summary>
        Female
    }
}
