/*
 * Extension method mapping each AdSlotType to a fixed integer for the Android side. An enum value
 * without a case throws NotSupportedException that names the value, so a new member needs a case
 * added here.
 */
using System;

namespace ByteDance.Union
{
    static class AdSlotTypeAndroid
    {
        public static int ToAndroid(this AdSlotType type)
        {
            switch (type)
            {
                case AdSlotType.Banner: return 1;
                case AdSlotType.InteractionAd: return 2;
                case AdSlotType.Splash: return 3;
                case AdSlotType.CachedSplash: return 4;
                case AdSlotType.Feed: return 5;
                // The codes are not contiguous: 6 is never returned, and RewardVideo maps to 7.
                case AdSlotType.RewardVideo: return 7;
                case AdSlotType.FullScreenVideo: return 8;
                case AdSlotType.DrawFeed: return 9;
                default: throw new NotSupportedException(
                             $"Unknown {nameof(AdSlotType)}: {type}");
            }
        }
    }
}
