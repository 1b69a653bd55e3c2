/// <summary>
/// The preset ad size definitions for an AdMob banner view.
/// </summary>
public enum AdmobBannerSize {
    /// <summary>
    /// Explicit values fix each size's integer, so reordering keeps them.
    /// </summary>
    Banner = 0,

    MediumRectangle = 1,

    IABBanner = 2,

    Leaderboard = 3,

    SmartBanner = 4
}
