namespace GoogleMobileAds.Api
{
    // Gender enum type.
    public enum Gender
    {
        /// <summary>
        /// Zero is Unknown, so an unset Gender defaults to it.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
