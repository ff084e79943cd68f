/*
 * Exposes a fixed ten-millisecond interval as a read-only static TimeSpan.
 */
using System;

namespace Mobile.ViewModels.Chart.Animations
{
    public static class AnimationConstants
    {
        public static readonly TimeSpan TimerInterval = TimeSpan.FromMilliseconds(10);
    }
}
