/*
 * Eases progress quadratically, starting slow and speeding up: progress 0.5 yields 0.25.
 */
using System;

namespace Mobile.ViewModels.Chart.Animations
{
    public class SharpStopAnimation : ValueAnimation
    {
        protected override double AdjustProgress(double progress)
        {
            return Math.Pow(progress, 2);
        }
    }
}
