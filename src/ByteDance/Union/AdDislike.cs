/*
 * Wraps an Android ad object and forwards calls to its Java methods: showing the dislike dialog,
 * and registering a callback built from a C# listener.
 */
using UnityEngine;

namespace ByteDance.Union
{
    public sealed class AdDislike
    {
        readonly AndroidJavaObject ad;

        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        public void ShowDislikeDialog()
        {
            ad.Call("showDislikeDialog");
        }

        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            var c = new DislikeInteractionCallback(listener);
            ad.Call("setDislikeInteractionCallback", c);
        }
    }
}
