/*
 * Constant string keys for analytics events, grouped by the feature they describe; the class holds
 * no state and runs no code.
 */
using UnityEngine;

namespace Bejeweled
{
    /// <summary>
    /// Because these are const, each value is compiled into the code that reads it, so changing a
    /// string means rebuilding those callers too.
    /// </summary>
    internal static class MetricsKeys
    {
        public const string ButtonLoaded = "ButtonLoaded";
        public const string ButtonClicked = "ButtonClicked";
        public const string CloseUIEvent = "Close";
        public const string InterstitialClickThrough = "ClickThrough";
        public const string LimitedTimeOffer = "LimitedTimeOffer";
        public const string StaticOffer = "StaticOffer";
        public const string ShowAd = "ShowAd";
        public const string Map = "Map";
        /// <summary>
        /// Unlike the other keys, this value is all lowercase.
        /// </summary>
        public const string Unlimited = "unlimited";
        public const string CrossPromotionButton = "xPromoButton";

        // Product promotions
        public const string DraperInterstitial = "DraperInterstitial";

        // Videos Ads GameStart
        public const string GameStart = "GameStart";
        public const string GameStartVideoAds = "VideoAds";
        public const string VideoAdsMoves = "VideoAdsMoves";
        public const string CompletedGameStartVideoAd = "Completed";

        // Buy more moves
        public const string POLDialog = "Point of Loss Dialog";
        public const string AdditionalMoves = "Plus_5_Moves";
        public const string AdditionalTenMoves = "Plus_10_Moves";
        public const string OpenUIEvent = "Open";
        public const string BuyMovesUIEvent = "PlayOn";

        // Surprise Chicken
        public const string SurpriseChicken = "SurpriseChicken";
        /// <summary>
        /// This is the same text as GameStartVideoAds, so the string alone cannot tell the two
        /// features apart.
        /// </summary>
        public const string EggPrizeVideoAds = "VideoAds";
        public const string VideoAdsDoubleRewards = "VideoAdsDoubleRewards";
        /// <summary>
        /// This is the same text as CompletedGameStartVideoAd.
        /// </summary>
        public const string CompletedEggPrizeAd = "Completed";
    }
}
