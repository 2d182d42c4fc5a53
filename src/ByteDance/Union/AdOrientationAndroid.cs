/*
 * Extension method mapping AdOrientation to the integer codes returned by ToAndroid (Vertical 1,
 * Horizontal 2). Any other value throws NotSupportedException naming the value.
 */
using System;

namespace ByteDance.Union
{
    static class AdOrientationAndroid
    {
        public static int ToAndroid(this AdOrientation orientation)
        {
            switch (orientation)
            {
                case AdOrientation.Vertical: return 1;
                case AdOrientation.Horizontal: return 2;
                default: throw new NotSupportedException(
                             $"Unknown {nameof(AdOrientation)}:{orientation}");
            }
        }
    }
}
