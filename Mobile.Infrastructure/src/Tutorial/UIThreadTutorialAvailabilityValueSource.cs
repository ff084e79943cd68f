/*
 * Exposes the tutorial availability flag to UI-thread consumers. It reads a UI-thread value source
 * that it obtains from a factory once the resolver is initialized.
 */
using Core.Container.Attributes;
using Core.Tools.Application;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(typeof(IUIThreadTutorialAvailabilityValueSource))]
    public class UIThreadTutorialAvailabilityValueSource : UIThreadValueSourceBase<bool>, IUIThreadTutorialAvailabilityValueSource
    {
        private readonly PrivateCancellationToken _privateCancellationToken;

        [CanBeNull] private IUIThreadValueSource<bool> _uiThreadValueSource;

        public UIThreadTutorialAvailabilityValueSource(IUIThreadValueSourceFactory uiThreadValueSourceFactory)
        {
            // Must be constructed on the UI thread.
            ThreadAssert.IsUI();
            _privateCancellationToken = new PrivateCancellationToken();
            // The inner source is created later, on the main thread, once the resolver is
            // initialized; until then _uiThreadValueSource stays null.
            Resolver.Instance.ExecuteInMainThreadWhenInitialized(() => { _uiThreadValueSource = uiThreadValueSourceFactory.GetTutorialAvailabilityValueSource(); }, _privateCancellationToken.PublicToken);
        }

        protected override bool CalculateValue()
        {
            // Reports false as long as the inner source has not been created.
            return _uiThreadValueSource != null && _uiThreadValueSource.Value;
        }
    }
}
