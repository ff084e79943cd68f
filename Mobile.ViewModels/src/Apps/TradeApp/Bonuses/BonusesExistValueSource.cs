/*
 * Publishes a UI-thread boolean that is true when bonus transactions are loaded and present. It
 * reads the bonus transaction repository on demand and calls Invalidate whenever the repository's
 * ready or loading state changes or its item collection changes. Dispose detaches all three
 * subscriptions.
 */
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [Export(default(InstanceKind), typeof(IBonusesExistValueSource))]
    public class BonusesExistValueSource : AbstractValueSource<bool>, IBonusesExistValueSource, Mobile.Domain.Repositories.Collections.IRepositoryItemsChangedEventListener
    {
        private readonly IBonusTransactionRepository _bonusTransactionRepository;

        public BonusesExistValueSource(IBonusTransactionRepository bonusTransactionRepository) : base(ThreadKind.Ui)
        {
            _bonusTransactionRepository = bonusTransactionRepository;
            _bonusTransactionRepository.IsReadyChanged += Invalidate;
            _bonusTransactionRepository.IsLoadingChanged += Invalidate;
            _bonusTransactionRepository.Items.ChangedEvent.AddListener(this, true);
        }

        /// <summary>
        /// True only when the repository reports ready and holds at least one item. An empty but
        /// ready repository yields false, and the items are not inspected while the repository is
        /// not ready.
        /// </summary>
        public override bool Value =>
            _bonusTransactionRepository.IsReady &&
            _bonusTransactionRepository.Items.Any();

        /// <summary>
        /// Called through the repository items' changed event, which this instance registers for in
        /// the constructor.
        /// </summary>
        public void OnCollectionChanged()
        {
            Invalidate();
        }

        public void Dispose()
        {
            _bonusTransactionRepository.IsReadyChanged -= Invalidate;
            _bonusTransactionRepository.IsLoadingChanged -= Invalidate;
            _bonusTransactionRepository.Items.ChangedEvent.RemoveListener(this);
        }
    }
}
