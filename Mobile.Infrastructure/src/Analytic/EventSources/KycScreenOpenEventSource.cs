/*
 * Single per-process relay: calling Raise fires Raised through the Raise extension, so KYC-screen
 * openers and listeners share one instance.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Services.Analytic.Events;

namespace Mobile.Infrastructure.Analytic.EventSources
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(IKycScreenOpenEventSource))]
    public class KycScreenOpenEventSource : IKycScreenOpenEventSource
    {
        public event Action Raised;

        public void Raise()
        {
            Raised.Raise();
        }
    }
}
