/*
 * Routes RulesChanged through a deferred event created with a 500 ms interval; each rule change
 * only asks that event to raise, and listeners hear RulesChanged when it fires.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Validation
{
    public class ThrottledRulesChangedViewModelValidator<TViewModel> : MobileValidatorBase<TViewModel>, IDisposable
    {
        private readonly IDeferredEvent _deferredEvent;
        public static readonly TimeSpan ThrottlingInterval = 500.Milliseconds();

        public ThrottledRulesChangedViewModelValidator(
            IDeferredEventsFactory deferredEventsFactory)
        {
            _deferredEvent = deferredEventsFactory.Create(ThrottlingInterval, 1);

            _deferredEvent.Raised += DeferredEventOnRaised;
        }

        private void DeferredEventOnRaised()
        {
            base.RaiseRulesChanged();
        }

        /// <summary>
        /// AddRule, suspend and resume in the base class all land here.
        /// </summary>
        protected override void RaiseRulesChanged()
        {
            _deferredEvent.RaiseIfNeeded();
        }

        public virtual void Dispose()
        {
            // Detached before disposal so the deferred event no longer calls back into this
            // validator.
            _deferredEvent.Raised -= DeferredEventOnRaised;
            _deferredEvent.Dispose();
        }
    }
}
