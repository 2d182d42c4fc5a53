// Stand-ins for the ad SDK's types that src/ByteDance/Union uses; only what it calls.
using UnityEngine;

namespace ByteDance.Union
{
    public enum AdOrientation { Vertical, Horizontal }

    public enum AdSlotType { Banner, InteractionAd, Splash, CachedSplash, Feed, RewardVideo, FullScreenVideo, DrawFeed }

    /// <summary>The game's listener for the dislike dialog; src calls none of its members.</summary>
    public interface IDislikeInteractionListener { }

    /// <summary>Carries the game's listener to the Java ad object.</summary>
    public sealed class DislikeInteractionCallback : AndroidJavaProxy
    {
        public readonly IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener) : base("DislikeInteractionCallback")
        {
            this.listener = listener;
        }
    }
}
